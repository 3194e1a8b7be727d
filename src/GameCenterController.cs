/*
 * Reports scores to a leaderboard and opens its dashboard, both only while the user is authorized,
 * and asks for confirmation before quitting when Escape is pressed. Start allows landscape
 * autorotation only, hooks both buttons' press-end events to ShowLeaderBoard and publishes the
 * instance. The leaderboard id is fetched again on every use. Escape attaches two alert handlers;
 * either handler detaches both, so one answer to the alert ends the exchange.
 */
using UnityEngine;
using System.Collections;


public class GameCenterController : MonoBehaviour
{
	
	/// <summary>
	/// Read on every access, so Dalnorio.instance must exist whenever a score is reported or the
	/// board is shown.
	/// </summary>
	private string LeaderBoardID {
		get{ 
			return Dalnorio.instance.GetGameCenterLeaderBoardID();
		}
	}
	
	public static GameCenterController instance;
	
	#region GAMECENTER
	
	private string _result;
	private Gree.Leaderboard _lb;
	private Gree.Score _score;

	#endregion GAMECENTER
	
	public Button ShowGameCenter;
	public Button ShowGameCenter2;
	
	
	void Start() {
		
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.orientation = ScreenOrientation.AutoRotation;
		ShowGameCenter.EOnPressEnd+=ShowLeaderBoard;
		ShowGameCenter2.EOnPressEnd+=ShowLeaderBoard;
		
		instance=this;
	}
	
	/// <summary>
	/// The cast to long truncates toward zero (12.9 reports 12). _result is emptied first and later
	/// holds the callback's outcome; nothing happens when unauthorized.
	/// </summary>
	public void ReportScore ( float score ) {
		
		if ( Gree.Authorizer.IsAuthorized() ){
			_result = string.Empty;
			Gree.Score score2 = new Gree.Score(
			LeaderBoardID , 
			(long)score );
		score2.ReportScore(success =>	{
				_result = "ReportScore(seconds) = " + success;
		});
		}
		
	
	}
	
	
	public void ShowLeaderBoard (Camera dummyCamera)
	{
		if(Gree.Authorizer.IsAuthorized())	{
			System.Collections.Hashtable options = new System.Collections.Hashtable ();
			options.Add("app_id", "YOUR_APP_ID");
			options.Add("user_id", Gree.Platform.GetLocalUser().id);
			options.Add("leaderboard_id", LeaderBoardID);
			options.Add("KeyMode", "2");
			Gree.Dashboard.Launch(options);
		}

		
	}
	
	public void HideLeaderBoard ()
	{
	}
	

	void Update ()
	{
		if ( Input.GetKeyDown(KeyCode.Escape)) {
			EtceteraAndroidManager.alertButtonClickedEvent+= HandleEtceteraAndroidManageralertButtonClickedEvent;
			EtceteraAndroidManager.alertCancelledEvent+= HandleEtceteraAndroidManageralertCancelledEvent;
			EtceteraAndroid.showAlert(string.Empty," Do you really want to quit the game?","Yes", "No");
		}
	}
	
	
	void HandleEtceteraAndroidManageralertCancelledEvent ()
	{
	
			EtceteraAndroidManager.alertCancelledEvent-= HandleEtceteraAndroidManageralertCancelledEvent;
			EtceteraAndroidManager.alertButtonClickedEvent-= HandleEtceteraAndroidManageralertButtonClickedEvent;
	}
	
	/// <summary>
	/// Both handlers are removed before the label is checked, and the game quits only when the
	/// clicked label contains "Yes".
	/// </summary>
	void HandleEtceteraAndroidManageralertButtonClickedEvent (string obj)
	{
					EtceteraAndroidManager.alertCancelledEvent-= HandleEtceteraAndroidManageralertCancelledEvent;
			EtceteraAndroidManager.alertButtonClickedEvent-= HandleEtceteraAndroidManageralertButtonClickedEvent;
		if ( obj.Contains ("Yes" ) ) {
			Application.Quit();
		}
	}
}
