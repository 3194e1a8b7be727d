/*
 * Runs a three-board rating popup as a small state machine. ShowRateThisApp enters
 * DoYouLikeThisApp and slides in the first board. Each touch-up handler acts only in one state,
 * moving forward, back or to None and sliding boards to match. The rate and problem-report exits
 * set a permanent-disable pref, and together with the close button they raise closeRateAppEvent
 * with true (rate, close) or false (problem report). Every button also forwards touch down and up
 * to its GuiButton for visual feedback.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateThisApp : MonoBehaviour {

	public enum RateThisAppState {
		DoYouLikeThisApp,
		ThankYou,
		ThereIsAProblem,
		/// <summary>
		/// None means the popup is not showing, and every touch-up handler ignores input in this
		/// state.
		/// </summary>
		None
	}

	/// <summary>
	/// Plain delegate field, null-checked before each call; the bool tells the listener whether the
	/// ad may come back.
	/// </summary>
	public CloseRateThisApp closeRateAppEvent;
	private static RateThisApp instance;
	
	private RateThisAppState actualState;
	
	public BoardsSlider doYouLikeBoard;
	public BoardsSlider independentDeveloperBoard;
	public BoardsSlider thankYouBoard;

	
	public Vector3 invisibleLocalPosition;
	public Vector3 visibleLocalPosition;
	
	public ButtonObserver iLikeThisApp;
	public ButtonObserver thereIsAProblem;
	public ButtonObserver closeRateThisApp;
	public ButtonObserver iUnderstand;
	public ButtonObserver independentDevBack;
	public ButtonObserver thankYouBack;
	public ButtonObserver rateApp;

	private List<ButtonObserver> buttons = new List<ButtonObserver> ();
	
	private string emailBody = "Description of the problem:\n\n\n Please write your comments here.\n";

	/// <summary>
	/// Looks the component up once and caches it. If none is in the scene it logs an error and
	/// returns null, so callers that dereference the result will throw.
	/// </summary>
	public static RateThisApp Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType (typeof(RateThisApp)) as RateThisApp;
				if (instance == null) {
					Debug.LogError ("[RateThisApp] not found.");
					return null;
				}
			}
			return instance;
		}
	}

	
	private string emailSubject {
		get { 
			// Dalnorio.instance must exist when this is read, or the subject line throws.
			return "Report about \"" + Dalnorio.instance.GetRTASMailTittle () + "\"";
		}
	}

	void Start() {
		
		// Starts hidden; only ShowRateThisApp opens the popup.
		actualState = RateThisAppState.None;

		//Add buttons to the List
		buttons.Add (iLikeThisApp);
		buttons.Add (thereIsAProblem);
		buttons.Add (closeRateThisApp);
		buttons.Add (iUnderstand);
		buttons.Add (independentDevBack);
		buttons.Add (thankYouBack);
		buttons.Add (rateApp);

		//Add events for the buttons
		foreach (ButtonObserver bo in buttons) {
			// Every button, including the state buttons, forwards down and up to the GuiButton on
			// the touched collider, which must carry that component.
			bo.TouchDown += new ButtonObserver.TouchEventHandler (HandleTouchDown);
			bo.TouchUp += new ButtonObserver.TouchEventHandler (HandleTouchUp);
		}
		
		// These are added after the generic handlers, so each button's visual TouchUp runs before
		// its state change, following C# multicast invocation order.
		iLikeThisApp.TouchUp += new ButtonObserver.TouchEventHandler (HandleILikeThisAppTouchUp);
		thereIsAProblem.TouchUp += new ButtonObserver.TouchEventHandler (HandleThereIsAProblemTouchUp);
		independentDevBack.TouchUp += new ButtonObserver.TouchEventHandler (HandleIndependentDevBackTouchUp);
		closeRateThisApp.TouchUp += new ButtonObserver.TouchEventHandler (HandleCloseRateThisAppTouchUp);
		iUnderstand.TouchUp += new ButtonObserver.TouchEventHandler (HandleIUnderstandTouchUp);
		thankYouBack.TouchUp += new ButtonObserver.TouchEventHandler (HandleThankYouBackTouchUp);
		rateApp.TouchUp += new ButtonObserver.TouchEventHandler (HandleRateAppTouchUp);
	}
	

	//******** EVENTS ********//
	
	#region RateThisApp Events //*************************************************************************
	
	//Yes Button
	void HandleILikeThisAppTouchUp (TouchInfo source)
	{
		// The state guard makes presses arriving while a different board is active do nothing.
		if (actualState == RateThisAppState.DoYouLikeThisApp)
		{
			actualState = RateThisAppState.ThankYou;
			thankYouBoard.SlideIn();
		}
	}
	
	void HandleRateAppTouchUp (TouchInfo source)
	{
		if (actualState == RateThisAppState.ThankYou)
		{
			actualState = RateThisAppState.None;
			// The pref is written before the store link opens, and both boards slide out so none
			// is left on screen.
			PlayerPrefs.SetInt("PERMANENTLY_DISABLE_RATE_APP_POP_UP", 1);
			Application.OpenURL(ApplicationData.Instance.appStoreLink);
			doYouLikeBoard.SlideOut();
			thankYouBoard.SlideOut();
			if ( closeRateAppEvent != null ) {
				    closeRateAppEvent( true );
			}
		}
	}
	
	void HandleThankYouBackTouchUp (TouchInfo source)
	{
		if (actualState == RateThisAppState.ThankYou)
		{
			actualState = RateThisAppState.DoYouLikeThisApp;
			// The first board was never slid out on the way here, so returning to DoYouLikeThisApp
			// leaves it showing.
			thankYouBoard.SlideOut();
		}
	}
	
	//No Button
	void HandleIUnderstandTouchUp (TouchInfo source)
	{
		if (actualState == RateThisAppState.ThereIsAProblem)
		{
			actualState = RateThisAppState.None;
			PlayerPrefs.SetInt("PERMANENTLY_DISABLE_RATE_APP_POP_UP", 1);
			// The composer gets the subject built through Dalnorio, plus the body followed by a
			// newline and the application's email data.
			EtceteraAndroid.showEmailComposer( "support@studio.example", emailSubject, emailBody+"\n" + ApplicationData.Instance.emailData, false );
			doYouLikeBoard.SlideOut();
			independentDeveloperBoard.SlideOut();
			
			if ( closeRateAppEvent != null ) {
				// false tells EverythingManager to hide the cross and keep the banner locked until
				// the mail finishes.
				closeRateAppEvent(false);
			}
		}
	}
	
	//Close (X) Button
	void HandleCloseRateThisAppTouchUp (TouchInfo source)
	{
		// The X is honoured only on the first board; on the thank-you or problem boards it is
		// ignored.
		if (actualState == RateThisAppState.DoYouLikeThisApp)
		{
			actualState = RateThisAppState.None;
			doYouLikeBoard.SlideOut();
			
			if ( closeRateAppEvent != null ) {
				closeRateAppEvent(true);
			}
		} 
	}
	
	//Back Button -> Independent Dev board
	void HandleIndependentDevBackTouchUp (TouchInfo source)
	{
		if (actualState == RateThisAppState.ThereIsAProblem)
		{
			actualState = RateThisAppState.DoYouLikeThisApp;
			independentDeveloperBoard.SlideOut();
		}
	}
	
	//No Button Branch
	void HandleThereIsAProblemTouchUp (TouchInfo source)
	{
		if (actualState == RateThisAppState.DoYouLikeThisApp)
		{
			actualState = RateThisAppState.ThereIsAProblem;
			independentDeveloperBoard.SlideIn();
		}
	}
	
	#endregion //*****************************************************************************************************
	
	#region Button Events //******************************************************************************************
	
	void HandleTouchDown (TouchInfo source)
	{
		// touchCollider is the collider TouchObserver stored via SetInfo for this touch.
		source.touchCollider.GetComponent<GuiButton>().TouchDown();
	}

	void HandleTouchUp (TouchInfo source)
	{
		source.touchCollider.GetComponent<GuiButton>().TouchUp();
	}
	
	#endregion //*********************************************************************************************************

	public void ShowRateThisApp ()
	{

		// Sets the state unconditionally, so a call while another board is up returns to the first
		// step without sliding that board out.
		actualState = RateThisAppState.DoYouLikeThisApp;
		doYouLikeBoard.SlideIn ();
		
	}
	
	
}
