/*
 * Turns a swipe into a physics kick and runs the stage flow around it. Update is a state machine:
 * WaitForKick starts sampling on press, and ReadTouch records each frame's pointer offset. On
 * release the swipe is either dropped or passed to FinishTouchRead, which derives the sideways
 * direction, speed and curl, pushes the ball and switches to Kick. Kick curls the ball and turns
 * the camera. After 2.5 seconds, End uses GoalCollider to choose between retrying, advancing or
 * finishing, and LoadStage respawns the ball, target, keeper and guards.
 */
using System.Collections;
using System.Collections.Generic;
using MyFunctions;
using UnityEngine;

public class KickBall : MonoBehaviour {

	public static KickBall instance;
	
	public Transform ball;
	public Transform target;
	public Transform Goal;
	public Transform ShootCamera;

	public Transform ballPrefab;
	public Transform targetPrefab;
	
	public SpriteText NextStageAnimation;
	
	public Vector3 forces = new Vector3(200, 400, 100);
	
	float MaxOdchylenie;
	
	public float MinKickTime = 0.2f;
	public float MaxKickTime = 2.0f;
	
	public float MaxOdchylenieInScreenSize = 0.5f;
	public float PodkrecenieTime = 0.5f;
	
	public float DirectionReadDelay = 3.0f;
	
	public float OdchylenieForce = 200.0f;
	
	public float PodkrecenieDelay = 0.1f;
	
	public KickState kickState;
	
	public List<Vector3> TouchVectors;
	public List<float> TouchVectorsTime;
	
	float TouchReadStartTime;
	float KickStartTime;
	
	float DistanceToGoal;
	float odchylenie;
	
	float ForceMin = 1.0f;
	float ForceMax = 3.0f;
	float ForceMultiplier = 0.33f;
	
	Vector3 Multiplier = new Vector3();
	
	Vector3 RightVector;
	
	public Stage CurrentStage;
	
	bool showSetup;
	
	bool animationSkip;
	
	/// <summary>
	/// Only the listed iPhone and iPad types get these tuned values, including a weaker global
	/// gravity; any other device keeps the inspector values. MinKickTime works out to 0.25 seconds.
	/// </summary>
	public void SetParameters(){
		
		switch(DeviceDetector.instance.deviceType)
		{
			
			case DeviceType.iPhone3GS:
			case DeviceType.iPhone4:
				
				//Sily
				forces = new Vector3(55, 30, 70);
			
				Physics.gravity = new Vector3(0.0f, -2f, 0.0f);
				
				MinKickTime = 0.10f/0.4f;
				MaxKickTime = 1.50f;
				
				PodkrecenieTime = 0.45f;
				
				MaxOdchylenieInScreenSize = 0.5f;
				
				DirectionReadDelay = 0.1f;
				
				OdchylenieForce = 140f;
				
				PodkrecenieDelay = 0.1f;
				
				ForceMin = 1.0f;
				ForceMax = 3.0f;
				ForceMultiplier = 0.33f;
				
				break;
				
			case DeviceType.iPad1:
			case DeviceType.iPad2:
			case DeviceType.iPad3:	
				
				//Sily
				forces = new Vector3(55, 30, 70);
			
				Physics.gravity = new Vector3(0.0f, -2f, 0.0f);
				
				MinKickTime = 0.10f/0.4f;
				MaxKickTime = 1.50f;
				
				PodkrecenieTime = 0.45f;
				
				MaxOdchylenieInScreenSize = 0.5f;
				
				DirectionReadDelay = 0.1f;
				
				OdchylenieForce = 140f;
				
				PodkrecenieDelay = 0.1f;
				
				ForceMin = 1.0f;
				ForceMax = 3.0f;
				ForceMultiplier = 0.33f;
				
				break;
		}			
	
	}
	
	void StartTouchRead()
	{
		TouchReadStartTime = Time.time;
		
		TouchVectors.Clear();
		TouchVectorsTime.Clear();
		
		kickState = KickState.ReadTouch;
	}
	
	/// <summary>
	/// The first sample is the absolute pointer position, and every later sample is stored as an
	/// offset from it. Each sample is paired with the seconds elapsed since the press.
	/// </summary>
	void ReadTouch()
	{
		if(TouchVectors.Count > 0)
		{
			TouchVectors.Add(Input.mousePosition - TouchVectors[0]);
			TouchVectorsTime.Add(Time.time - TouchReadStartTime);
		}
		else 
		{
			TouchVectors.Add(Input.mousePosition);
			TouchVectorsTime.Add(Time.time - TouchReadStartTime);	
		}
	}
	
	/// <summary>
	/// Runs once on release of a swipe longer than 50 pixels, after that frame's ReadTouch has
	/// added the final sample.
	/// </summary>
	void FinishTouchRead()
	{
		RightVector = ShootCamera.right;
		
		KickStartTime = Time.time;
		
		// Swipes with fewer than three samples are dropped, and the ball stays held on its spot.
		if(TouchVectors.Count < 3)
		{
			kickState = KickState.WaitForKick;
			
			TouchVectors.Clear();
			TouchVectorsTime.Clear();
			
			return;
		}
		
		ball.rigidbody.constraints = RigidbodyConstraints.None;
		MaxOdchylenie = MaxOdchylenieInScreenSize * Screen.width;

		
		// Making the first sample the origin turns every entry into an offset, which the curl and
		// direction maths below rely on.
		TouchVectors[0] = Vector3.zero;
		
		//Count odchylenie
		
		odchylenie = CountMaxOdchylenie();
		
		odchylenie = Mathf.Min(odchylenie, MaxOdchylenie);
		odchylenie = Mathf.Max(odchylenie, -MaxOdchylenie);

		// Normalizes the curl to the range -1..1. With a 640-pixel-wide screen and a factor of 0.5
		// the limit is 320, so a deviation of 400 is clamped to 320 and gives 1.
		odchylenie = odchylenie / MaxOdchylenie;
		
		kickState = KickState.Kick;
		
		
		Multiplier.y = CountSpeed();
		
		// Direction comes from the first sample after DirectionReadDelay seconds. If none
		// qualifies, the read is repeated with -1, which every sample time passes, so only the
		// distance test remains.
		Multiplier.x = CountXForce(DirectionReadDelay);		
		
		if(Multiplier.x == 0)
		{
			Multiplier.x = CountXForce(-1);	
		}
		
		
		// The forward force is fixed, the sideways force scales with the unit direction x in
		// -1..1, and the upward force scales with the speed factor of 1 to 3.
		ball.rigidbody.AddForce(forces.z*ShootCamera.forward + forces.x*Multiplier.x*ShootCamera.right + forces.y*Multiplier.y*ShootCamera.up);
			
		ball.constantForce.force = RightVector*OdchylenieForce*odchylenie*Time.deltaTime/10;
		
		GoalKeeperController.instance.Defend(Multiplier);
		
		GuardsController.instance.Deffend();
		
		Sounds.instance.PlayStrzalSound();
		
		ball.rigidbody.AddTorque(new Vector3(0,0,Random.Range(5.0f, 20.0f)));
	
		if(GameController.instance.nextButton1.gameObject.active) 
		{
			GameController.instance.nextButton1.Play("ArrowAnimation");
		}
		
	}
	
	/// <summary>
	/// Measures how far the swipe bows away from the straight line through the origin and the last
	/// sample. Each interior sample is projected onto that line along the perpendicular slope B,
	/// where y = Bx + C meets y = Ax at x = C/(A-B). The largest distance is kept, signed by the
	/// side of the line the sample lies on, and the result is negated.
	/// </summary>
	float CountMaxOdchylenie()
	{
		Vector3 Last = MyFunctions.MyFunctions.GetLastElementList(TouchVectors); 
		
		
		float A = 1;
		
		// The line from the origin to the last swipe point has slope A, and B is the perpendicular
		// slope. A last point exactly on an axis is moved off it a little, so that neither slope
		// is infinite.
		if(Last.x == 0) Last.x = 0.001f;
		if(Last.y == 0) Last.y = 0.001f;
		A = Last.y/Last.x;
		
		float B = 1;
		
		B = -1f/A;
		
		float MaxOdchylenie = 0;
		
		
		
		for(int i = 1; i < TouchVectors.Count-1; i++)
		{
			float C = TouchVectors[i].y  - TouchVectors[i].x * B; 
			
			Vector2 CrossPoints;
			
			// Wyliczamy punkt przeciecia z osia przechodzaca przez punkt startowy
			
			CrossPoints = new Vector2(C/(A-B), A*(C/(A-B)));
			
			float Distance = Vector2.Distance(CrossPoints, TouchVectors[i]);
			
			
			
			if(Mathf.Abs(Distance) > Mathf.Abs(MaxOdchylenie))
			{
				MaxOdchylenie = Distance;
				
				if(A > 0)
				{
					if(TouchVectors[i].y < A*TouchVectors[i].x)
						MaxOdchylenie = -MaxOdchylenie;
				}
				
				else
				{
					if(TouchVectors[i].y > A*TouchVectors[i].x)
						MaxOdchylenie = -MaxOdchylenie;
				}
				
			}
			
		}
		
		// A bow of 50 pixels or more plays the arrow animation on nextButton2 when that button is
		// active.
		if(MaxOdchylenie >= 50 && GameController.instance.nextButton2.gameObject.active) 
		{
			GameController.instance.nextButton2.Play("ArrowAnimation");
		}
		
		return -MaxOdchylenie;
	}
	
	/// <summary>
	/// Computes a speed factor from swipe length per second, measured in screen heights and timed
	/// from press to now, with the time clamped to MinKickTime..MaxKickTime. For example, a
	/// 480-pixel swipe on a 960-pixel-high screen in 0.5 s gives 1, so 1 + 1 × 0.33 = 1.33, which
	/// is then kept within ForceMin..ForceMax.
	/// </summary>
	float CountSpeed()
	{
		float LastDistance;
		float SwipeTime;
		
		
		SwipeTime = Time.time - TouchReadStartTime;
		
		SwipeTime = Mathf.Max(MinKickTime, Mathf.Min(MaxKickTime, SwipeTime));
		
		LastDistance = Vector3.Distance(Vector3.zero, MyFunctions.MyFunctions.GetLastElementList(TouchVectors));
		
		LastDistance = (LastDistance / Screen.height)/SwipeTime;
		
		float speed = Mathf.Min(Mathf.Max(ForceMin,(ForceMin+LastDistance*ForceMultiplier)),ForceMax);

		return speed;
	}
	
	/// <summary>
	/// Returns the x of the unit direction of the first sample past the given time, once the
	/// running sum of sample distances from the origin exceeds 5% of the screen width. Returns 0
	/// when no sample qualifies.
	/// </summary>
	float CountXForce(float CurrentDirectionReadDelay)
	{
		float DistanceSum = 0;
		
		float XForce = 0;			
		
		
		
		for(int i = 0; i < TouchVectors.Count; i++)
		{
			DistanceSum += TouchVectors[i].magnitude;
			
			if(TouchVectorsTime[i] > CurrentDirectionReadDelay && DistanceSum/Screen.width > 0.05f)
			{	
				XForce = TouchVectors[i].normalized.x;
				
				break;
			}
		}
		
		return XForce;
	}
	
	void WaitForKick()
	{
		
	}
	
	public void EndKick()
	{
		kickState = KickState.Off;
		
		//Czyszczenie 
		if(ball != null)
		{
			Destroy(ball.gameObject);
		}
		
		ClearGame();	
	}
	
	/// <summary>
	/// Runs each frame while the ball flies. After 0.25 s the camera eases toward the ball. Within
	/// PodkrecenieTime the curl force is reduced along its starting direction, first scaled over
	/// the delay window and afterwards by deltaTime, so it crosses zero early and keeps growing the
	/// other way. After that window the force is zeroed, and End runs once 2.5 s have passed.
	/// </summary>
	void Kick()
	{
		if(Time.time - KickStartTime > 0.25f)
		{
			ShootCamera.transform.rotation = Quaternion.Lerp(ShootCamera.transform.rotation, Quaternion.LookRotation(ball.position - ShootCamera.transform.position),Time.deltaTime);
		}
		
		if(Time.time - KickStartTime < PodkrecenieTime)
		{
			if(Time.time - KickStartTime > PodkrecenieDelay)
				ball.constantForce.force += RightVector*OdchylenieForce*-odchylenie*Time.deltaTime/10;
			else 
			{
				ball.constantForce.force -= RightVector*OdchylenieForce*odchylenie*(Time.deltaTime/PodkrecenieDelay)/10;
			}
		}
		else 
		{
			ball.constantForce.force = Vector3.zero; 
		}
		
		if(Time.time - KickStartTime > 2.5f)
		{
			End ();
		}
		
	}
	
	public void PlayShowOffAnimation()
	{
		Debug.Log ("SHOW ANIMATION!!!!");
		UI.instance.HideLives();
		
		instance.kickState = KickState.Off;
		
		ShootCamera.animation.Play("ShowOffAnimation");
		
		NextStageAnimation.gameObject.active = true;
		NextStageAnimation.SendMessage("ShowPanel", SendMessageOptions.DontRequireReceiver);
		NextStageAnimation.animation.Play("NextLevelAnimation");
		
		PanelManager.instance.HideCurrent();
	} 
	
	/// <summary>
	/// Rewind, Sample and Stop together return the camera to the clip's first pose and halt it.
	/// </summary>
	public void BreakShowOffAnimation()
	{
		ShootCamera.animation.Rewind("ShowOffAnimation");
               ShootCamera.animation.Sample();
               ShootCamera.animation.Stop("ShowOffAnimation");
	}
	
	public void ShowUIPanel()
	{
		
		UI.instance.RestartUI(StageType.Normal);
		GameController.instance.UIPanel.Show();
	}
	
	/// <summary>
	/// On a miss, shows the arrow hint, plays the boo sound and retries the same stage unless
	/// UI.instance.LoseLive returns true. On a goal in a Normal stage, the stage index advances.
	/// When (currentStage + 1) % 5 == 1, for example on moving from index 4 to 5, the show-off
	/// sequence plays before the next stage, except when that stage is the last. Tutorial goals
	/// replay the tutorial.
	/// </summary>
	void End()
	{
		if(!GoalCollider.instance.goal)
		{
			if(GameController.instance.nextButton3.gameObject.active) 
			{
				GameController.instance.nextButton3.Play("ArrowAnimation");
			}
			
			Sounds.instance.PlayBuSound();
			
			if(UI.instance.LoseLive())
				return;
				
			LoadStage(CurrentStage);
		}
		else 
		{
			switch(CurrentStage.stageType)
			{
				case StageType.Normal :
					
					LevelDefinitions.instance.NextStage();
			
					if((LevelDefinitions.instance.currentStage+1) % 5 == 1){
						
						if(LevelDefinitions.instance.currentStage != LevelDefinitions.instance.stages.Count-1)
						{
							ShootCamera.animation.Play("ShowOffAnimation");
							
							NextStageAnimation.gameObject.active = true;
							NextStageAnimation.SendMessage("ShowPanel", SendMessageOptions.DontRequireReceiver);
							NextStageAnimation.animation.Play("NextLevelAnimation");
						
							StartCoroutine(LoadNewStageCoroutine());
						}
						else 
						{
							LoadNewStage();
						}
						
						EndKick();
					}
					else 
					{
						LoadStage(LevelDefinitions.instance.GetCurrentStage());
					}
					
				
					break;
					
				case StageType.Tutorial :
					LoadStage(CurrentStage);
					break;
			}
		}
	}
	
	void LoadNewStage()
	{
		
		LoadStage(LevelDefinitions.instance.GetCurrentStage());
	}
	
	public void SkipAnimation(){
		
		animationSkip = true;
		KickBall.instance.BreakShowOffAnimation();
			
	}

	
	/// <summary>
	/// Waits up to 5.2 seconds for the next-level animation, then loads the current stage. The wait
	/// ends early when the mouse is held or SkipAnimation sets the flag.
	/// </summary>
	IEnumerator LoadNewStageCoroutine(){
		
		animationSkip = false;	
			
		float StartTime = Time.time;
		float AnimDuration = 5.2f;
		
		while(StartTime + AnimDuration > Time.time && !animationSkip)
		{
			
			if(Input.GetMouseButton(0))
			{
				SkipAnimation();	
			}
			
			yield return new WaitForEndOfFrame();
		}
		
		animationSkip = false;
		
		LoadStage(LevelDefinitions.instance.GetCurrentStage());
	}
	
	public void GoalAquired()
	{
		UI.instance.AddPoints(50);	
	}
	
	public void StartGame()
	{
		LoadStage(LevelDefinitions.instance.GetCurrentStage());
	}
	
	public void StartGame(Stage stage)
	{
		LoadStage(stage);
	}
	
	/// <summary>
	/// On reaching the last entry of the stage list, updates the scores and ends the run instead of
	/// loading. Otherwise it replaces the old target and ball, places the camera from the stage and
	/// spawns the ball 0.36 units in front of it. The keeper, guards and goal detection then
	/// restart.
	/// </summary>
	void LoadStage(Stage stage){
		
		if(LevelDefinitions.instance.currentStage == LevelDefinitions.instance.stages.Count-1)
		{
			GameController.instance.UpdateScores();
	
			EndKick();
			
			return;	
		}
		
		CurrentStage = stage;
		
		if(stage.GoalKeeper)
			GoalKeeperController.instance.goalKeeper.gameObject.SetActiveRecursively(true);
		else 
			GoalKeeperController.instance.goalKeeper.gameObject.SetActiveRecursively(false);
		
		if(target != null)
		{
			Destroy(target.gameObject);
			
		}
			
		target = Instantiate(targetPrefab, stage.TargetPosition, targetPrefab.rotation) as Transform;
			
		ShootCamera.transform.position = stage.CameraPosition;
		ShootCamera.transform.rotation = stage.CameraRotation;
		
		kickState = KickState.WaitForKick;
		
		if(ball != null)
		{	
			Destroy(ball.gameObject);
		}
		
		Vector3 StartPosition = ShootCamera.transform.position + ShootCamera.transform.forward * 0.36f;
		
		ball = Instantiate(ballPrefab, StartPosition, Quaternion.identity) as Transform;
		
		GoalKeeperController.instance.Restart(stage);
		
		GuardsController.instance.Restart(stage.guardsAmount, stage.GuardsPosition);
		
		GoalCollider.instance.Restart();
		
	}
	
	/// <summary>
	/// Puts the keeper and guards away and returns the camera to the first stage's view.
	/// </summary>
	void ClearGame()
	{
		GoalKeeperController.instance.Restart(false);
		
		GuardsController.instance.Restart(0, this.transform);
		
		ShootCamera.transform.position = LevelDefinitions.instance.stages[0].CameraPosition;
		ShootCamera.transform.rotation = LevelDefinitions.instance.stages[0].CameraRotation;
		
		if(target != null)
		{
			Destroy(target.gameObject);
		}
	}
	
	void Start () {
	
		instance = this;
		
		TouchVectors = new List<Vector3>();
		
		SetParameters();
	}
	
	// Update is called once per frame
	void Update () {
		
		switch(kickState)
		{
			case KickState.WaitForKick : 
				
				if(Input.GetMouseButtonDown(0))
				{
					StartTouchRead();	
				}
				
				
			break;
			
			case KickState.ReadTouch :
				ReadTouch();
			
				if(Input.GetMouseButtonUp(0))
				{
					// A release whose last offset is under 50 pixels counts as a tap and returns
					// to waiting.
					if(Vector3.Distance(Vector3.zero, MyFunctions.MyFunctions.GetLastElementList(TouchVectors)) < 50)
					{
						kickState = KickState.WaitForKick;
					}
					else 
					{
						FinishTouchRead();
					}
				}
			break;
			
			case KickState.Kick : 
				Kick ();
			break;
		}
		
	}
}
