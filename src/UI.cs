/*
 * Keeps the score, stage and lives display and is reached through the static instance set in
 * Start. RestartLives builds five Live objects in a row under livesParent, LoseLive takes them
 * from the end and reports when a normal game runs out, and bonus markers placed on remaining
 * lives are tracked so restart and hide can destroy them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI : MonoBehaviour 
{
	public static UI instance;
	public Transform livesPrefab;
	public Transform livesParent;
	public Panel UIParent;
	public Panel Tutorial;
	public SpriteText Points;
	public SpriteText Level;
	public SpriteText Stage;
	public int PointsValue;
	public Transform BonusBallPointsPrefab;
	public Transform LostLivesAnimation;
	public List<Live> lives;
	List<Transform> AditionalPoints;
	public int LivesValue;
	// Use this for initialization
	void Start () 
	{
		instance = this;
		lives = new List<Live>();
		AditionalPoints = new List<Transform>();
	}
	
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Old markers and lives are destroyed first, so repeated calls don't stack duplicates.
	/// </summary>
	public void RestartLives()
	{
		foreach(Transform t in AditionalPoints)
		{
			Destroy(t.gameObject);
		}
		
		AditionalPoints.Clear();
		
		foreach(Live en in lives)
		{
			Destroy(en.gameObject);
		}
		
		lives.Clear();
		LivesValue = 5;
		for(int n = 0; n < 5; n++)
		{
			Transform live = Instantiate(livesPrefab, Vector3.zero, Quaternion.identity) as Transform;
	
			lives.Add(live.GetComponent<Live>());
			live.parent = livesParent;
			// Lives sit one unit apart, at local x 0 to 4.
			live.localPosition = new Vector3(n, 0, 0);
		}
		
		// Puts the marker just in front of the last life, index 4, offset -0.6 on z.
		if(LostLivesAnimation.gameObject.active)
			LostLivesAnimation.transform.position = lives[LivesValue - 1].transform.position + new Vector3(0, 0, -0.6f);
	}
	
	public void HideLives()
	{
		foreach(Live en in lives)
		{
			Destroy(en.gameObject);
		}
		
		lives.Clear();
		
		foreach(Transform t in AditionalPoints)
		{
			Destroy(t.gameObject);
		}
		
		AditionalPoints.Clear();
	}
	
	public void ShowBonusPoints()
	{
		// One marker at each live left, for the 500 points it was worth.
		for(int n = 0; n < LivesValue; n++)
		{
			AditionalPoints.Add(Instantiate(BonusBallPointsPrefab, lives[n].transform.position, Quaternion.identity) as Transform);
		}
	}
	
	/// <summary>
	/// Returns true only when a Normal stage reaches zero lives, after scores are updated; a
	/// Tutorial stage refills its lives at zero and returns false.
	/// </summary>
	public bool LoseLive()
	{
		if(LivesValue > 0)
		{
			if(KickBall.instance.CurrentStage.stageType == StageType.Normal && LivesValue == 0)
			{
				RestartLives();
			}
			LivesValue--;
			
			// The life at the new count animates: going from 5 to 4 animates lives[4].
			lives[LivesValue].LoseAnimation();
			
			if(LostLivesAnimation.gameObject.active)
				LostLivesAnimation.transform.position = lives[LivesValue].transform.position + new Vector3(0, 0, -0.6f);
		}
		
		
		if(LivesValue == 0)
		{
			switch(KickBall.instance.CurrentStage.stageType)
			{
				case StageType.Normal:
					GameController.instance.UpdateScores();
					return true;
				case StageType.Tutorial:
					RestartLives();
					break;
			}
		}
		return false;
	}
	
	public void RestartUI(StageType type)
	{
		switch(type)
		{
			case StageType.Normal:
				UIParent.Show();
				SetStage(0);
				SetPoints(0);
				break;
			case StageType.Tutorial:
				UIParent.Hide();
				Tutorial.Show();
				break;
		}
	}
	
	public void AddPoints(int value)
	{
		SetPoints(PointsValue + value);
	}
	
	public void SetPoints(int value)
	{
		Points.Text = Localization.instance.GetString(Text.Points) + ": " + value.ToString();
		PointsValue = value;
	}
	
	public void SetStage(int value)
	{
		// Stages run five per level: value 7 gives level 2, stage 3/5.
		int level = value/5 + 1;
		int stage = value % 5 + 1;
		Level.Text = Localization.instance.GetString(Text.Level) + ": " + level.ToString();
		Stage.Text = Localization.instance.GetString(Text.Stage) + ": " + stage.ToString() + "/5";
	}
	
}
