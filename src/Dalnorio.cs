using UnityEngine;

/// <summary>
/// Settings of the leaderboard and the support mail, set in the scene.
/// </summary>
public class Dalnorio : MonoBehaviour
{
	public static Dalnorio instance;
	public string GameCenterLeaderBoardID;
	public string RTASMailTittle;

	void Awake()
	{
		instance = this;
	}

	public string GetGameCenterLeaderBoardID()
	{
		return GameCenterLeaderBoardID;
	}

	public string GetRTASMailTittle()
	{
		return RTASMailTittle;
	}
}
