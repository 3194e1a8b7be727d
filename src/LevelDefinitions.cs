/*
 * Builds the ordered stage list and tracks the player's position in it. Start sets instance first
 * because each Stage constructor looks up transforms through LevelDefinitions.instance. The list
 * holds 25 fixed stages in groups of five, then 1000 random stages and one closing stage. KickBall
 * treats that last index as the end of the game.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelDefinitions : MonoBehaviour {

	public static LevelDefinitions instance;
	
	public List<Transform> targets;
	public List<Transform> cameraPositions;
	public List<Transform> guardsPositions;
	public List<Transform> goalKeeperPositions;
	
	public List<Stage> stages; 
	
	public int currentStage;
	
	public Stage TutorialStage; 
	
	void Start () {
		instance = this;
		
		stages = new List<Stage>();
		
		// The arguments are camera index, target index, guard count and whether a goalkeeper
		// appears. The first five stages have no keeper and no guards.
		stages.Add(new Stage(0,7,0, false));
		stages.Add(new Stage(0,1,0, false));
		stages.Add(new Stage(0,3,0, false));
		stages.Add(new Stage(0,14,0, false));
		stages.Add(new Stage(0,9,0, false));
		
		stages.Add(new Stage(0,6,0, true));
		stages.Add(new Stage(0,8,0, true));
		stages.Add(new Stage(0,9,0, true));
		stages.Add(new Stage(0,1,0, true));
		stages.Add(new Stage(0,13,0, true));
		
		stages.Add(new Stage(0,11,1, true));
		stages.Add(new Stage(1,1,1, true));
		stages.Add(new Stage(0,4,1, true));
		stages.Add(new Stage(2,3,1, true));
		stages.Add(new Stage(0,10,1, true));
		
		stages.Add(new Stage(2,2,2, true));
		stages.Add(new Stage(0,0,2, true));
		stages.Add(new Stage(1,8,2, true));
		stages.Add(new Stage(0,2,2, true));
		stages.Add(new Stage(2,5,2, true));
		
		stages.Add(new Stage(1,6,3, true));
		stages.Add(new Stage(2,9,3, true));
		stages.Add(new Stage(2,6,3, true));
		stages.Add(new Stage(1,3,3, true));
		stages.Add(new Stage(2,4,3, true));		
		
		//reszta
		for(int i = 0; i < 1000; i++){
			// Random.Range with int arguments excludes the upper bound, giving camera indices 0..2
			// and target indices 0..14. So the three camera-indexed lists need three entries each
			// and targets needs fifteen.
			stages.Add(new Stage(Random.Range(0,3),Random.Range(0,15),3, true));
		}
		
		stages.Add(new Stage(2,4,3, true));
		
		TutorialStage = new Stage(0, 0, 0, false, StageType.Tutorial);
	}
	
	/// <summary>
	/// Returns null once currentStage passes the end of the list.
	/// </summary>
	public Stage GetCurrentStage(){
	
		if(currentStage < stages.Count)
			return stages[currentStage];
		else 
		{
			return null;	
		}
		
	}
	
	/// <summary>
	/// Advances the index and shows the new value through UI.instance.SetStage.
	/// </summary>
	public void NextStage(){
		
		currentStage++;
		
		UI.instance.SetStage(currentStage);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}


/// <summary>
/// Holds the layout of one stage. The camera index also selects the guard and goalkeeper anchors
/// from their own lists, so those lists need an entry for every camera index used. Positions and
/// rotation are copied from the transforms when the stage is constructed.
/// </summary>
public class Stage
{
	public Vector3 CameraPosition;
	public Transform GuardsPosition;
	public Quaternion CameraRotation;
	public Vector3 TargetPosition;
	public int guardsAmount;
	public bool GoalKeeper;
	public Transform GoalKeeperPosition;
	public StageType stageType;
	
	public Stage(int CameraPosition, int TargetPosition, int guardsAmount, bool GoalKeeper)
	{
		this.CameraPosition = LevelDefinitions.instance.cameraPositions[CameraPosition].position;
		CameraRotation = LevelDefinitions.instance.cameraPositions[CameraPosition].rotation;
		this.TargetPosition = LevelDefinitions.instance.targets[TargetPosition].position;
		this.guardsAmount = guardsAmount;
		GuardsPosition = LevelDefinitions.instance.guardsPositions[CameraPosition];
		GoalKeeperPosition = LevelDefinitions.instance.goalKeeperPositions[CameraPosition];
		this.GoalKeeper = GoalKeeper;
		stageType = StageType.Normal;
	}
	
	public Stage(int CameraPosition, int TargetPosition, int guardsAmount, bool GoalKeeper, StageType stageType)
	{
		this.CameraPosition = LevelDefinitions.instance.cameraPositions[CameraPosition].position;
		CameraRotation = LevelDefinitions.instance.cameraPositions[CameraPosition].rotation;
		this.TargetPosition = LevelDefinitions.instance.targets[TargetPosition].position;
		this.guardsAmount = guardsAmount;
		GuardsPosition = LevelDefinitions.instance.guardsPositions[CameraPosition];
		GoalKeeperPosition = LevelDefinitions.instance.goalKeeperPositions[CameraPosition];
		this.GoalKeeper = GoalKeeper;
		this.stageType = stageType;
	}
}
