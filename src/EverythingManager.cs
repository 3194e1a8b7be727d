/*
 * Positions the title and settings objects according to whether an ad banner is showing, and ties
 * the rate-this-app popup to banner locking. Start subscribes to the plugin manager's rate,
 * banner-enable and banner-disable events, the mail-finished event and the popup's close event. It
 * also shrinks the popup boards on two phone types, publishes the static instance and moves title
 * and settings up when ads are off. Pausing hides the red cross off screen. Resuming restores it
 * if it was flagged shown, and shows the banner again after a one-second delay. LOCK_BANNER is set
 * when the popup opens and cleared when it closes with restore or when mail finishes.
 */
using UnityEngine;
using System.Collections;

public class EverythingManager : MonoBehaviour
{
	
	public GameObject title;
	public GameObject settings;
	
	/// <summary>
	/// Local y targets: the DOWN pair is used while a banner is showing and the UP pair when it is
	/// not. SetHeight writes only y, so x and z keep their scene values.
	/// </summary>
	private static float TITLE_DOWN_Y= -0.566952f;
	private static float TITLE_UP_Y= -0.3499855f;
	
	private static float SETTINGS_DOWN_Y= 0.6909629f;
	private static float SETTINGS_UP_Y= 0.897081f;
	
	/// <summary>
	/// Assigned in Start rather than Awake, so other scripts see null here until this object's
	/// Start has run.
	/// </summary>
	public static EverythingManager instance;
	
	
	void Awake()
	{
		Debug.Log("AWKA") ;
	}
	
	void Start ()
	{
		PluginManagerScript.Instance.RateThisApp += new PluginManagerScript.RateThisAppEventHandler(rateThisAppEvent);
		RateThisApp.Instance.closeRateAppEvent += new CloseRateThisApp(closeRateThisApp);
		
		// Only the two phone types get boards scaled to 0.9 in x and y with z left at 1. The iPad
		// branches and any other device type leave the boards at their scene scale.
		if( PluginManagerScript.Instance.actDeviceType == PluginManagerScript.DeviceType.IPAD3 ) {
			
		} else if ( PluginManagerScript.Instance.actDeviceType == PluginManagerScript.DeviceType.IPAD ) {
			
		} else if ( PluginManagerScript.Instance.actDeviceType == PluginManagerScript.DeviceType.IPHONE3GS ) {
			RateThisApp.Instance.thankYouBoard.transform.localScale= new Vector3(0.9f,0.9f,1);  	
			RateThisApp.Instance.independentDeveloperBoard.transform.localScale= new Vector3(0.9f,0.9f,1);
			RateThisApp.Instance.doYouLikeBoard.transform.localScale= new Vector3(0.9f,0.9f,1);
			
		} else if ( PluginManagerScript.Instance.actDeviceType == PluginManagerScript.DeviceType.IPHONE4 ) {
			RateThisApp.Instance.thankYouBoard.transform.localScale= new Vector3(0.9f,0.9f,1);  	
			RateThisApp.Instance.independentDeveloperBoard.transform.localScale= new Vector3(0.9f,0.9f,1);
			RateThisApp.Instance.doYouLikeBoard.transform.localScale= new Vector3(0.9f,0.9f,1);
		}
		
		
		PluginManagerScript.Instance.EnableAdBanner += new PluginManagerScript.EnableAdBannerEventHandler (EnableMobclix);
		PluginManagerScript.Instance.DisableAdBanner += new PluginManagerScript.DisableAdBannerEventHandler (DisableMobclix);
		EtceteraAndroidManager.mailFinishedEvent += MailFinished;

		
		instance=this;
		
		// IF its no ads move the title and settings up
		if( PlayerPrefs.GetInt("NOADS",0) == 1 || ! PluginManagerScript.Instance.pluginsConfigDict[PluginManagerScript.PluginsConfig.MOBCLIX_SDK_ON] ) {	
			moveTitleSettingsToUp();
                        
		}	
	}
	
	void OnApplicationPause ( bool pause ) {
		// With no red cross in the scene, both the pause and resume branches are skipped.
		if( RedCross.instance == null ) return;
			
		if ( pause ) {
			Debug.Log("OnPause Everything Manager");
			Vector3 pos = RedCross.instance.transform.position;
		    // Setting x to -1000 puts the cross off screen while keeping y and z; DisableMobclix
		    // and closeRateThisApp hide it the same way.
		    pos.x = -1000;			
		    RedCross.instance.transform.position = pos;
			} else {
			
			// ADD_SHOWED carries across the pause, so a cross that was visible before pausing is
			// shown again on resume.
			if ( RedCross.instance.ADD_SHOWED ) {
				RedCross.instance.AddIsDisplayed();
			}
				
			if( PlayerPrefs.GetInt ("NOADS" , 0 )!=1 &&  PluginManagerScript.Instance.pluginsConfigDict[PluginManagerScript.PluginsConfig.MOBCLIX_SDK_ON] ) {	
				Debug.Log("ON PAUSE FALSE , Show Banner In good rotation");
				
				// The coroutine waits one second and then shows ads; Unity stops it if this object
				// is deactivated or destroyed before then.
				StartCoroutine(WaitForShowBannerAgain());	
			}
			
			
		}
	}
	
	IEnumerator WaitForShowBannerAgain () {
		
	     yield return new WaitForSeconds(1.0f);
		   
		AdvertisementHandler.ShowAds();
	}
	
	
	public void EnableMobclix ()
	{
		
		if( PlayerPrefs.GetInt ("NOADS" , 0 )!=1 &&  PluginManagerScript.Instance.pluginsConfigDict[PluginManagerScript.PluginsConfig.MOBCLIX_SDK_ON] ) {	
			moveTitleSettingsToDown();
			
			
			Debug.Log("ENABLE MOBCLIX");
			
		}
	}
	
	/// <summary>
	/// RedCross.instance is dereferenced without a check here, so it must exist when the
	/// banner-disable event fires.
	/// </summary>
	public void DisableMobclix()
	{
		Vector3 pos = RedCross.instance.transform.position;
		pos.x = -1000;			
		RedCross.instance.transform.position = pos;
		moveTitleSettingsToUp();
		RedCross.instance.ADD_SHOWED = false;
		
		Debug.Log("DISABLE MOBCLIX");
	}
	
	
	
	public void moveTitleSettingsToUp ()
	{
		SetHeight(title, TITLE_UP_Y);
		SetHeight(settings, SETTINGS_UP_Y);
	}
	
	public void moveTitleSettingsToDown ()
	{
		SetHeight(title, TITLE_DOWN_Y);
		SetHeight(settings, SETTINGS_DOWN_Y);
	}
	
	void SetHeight (GameObject target, float y)
	{
		Vector3 pos = target.transform.localPosition;
		pos.y = y;
		target.transform.localPosition = pos;
	}
	

	/// <summary>
	/// Clears the banner lock that rateThisAppEvent set, once the problem-report mail composer
	/// reports back.
	/// </summary>
	private void MailFinished (string text)
	{
		PluginManagerScript.Instance.LOCK_BANNER=false;
	}
	
	/// <summary>
	/// false comes from the problem-report path: the cross is hidden and its flag cleared, and the
	/// banner stays locked until MailFinished. true comes from rating or closing and unlocks the
	/// banner straight away.
	/// </summary>
	private void closeRateThisApp(bool restoreAdd) {
		 if	( !restoreAdd )  {	
			Debug.Log("CloseRateThisApp HIDE cROSS");
			RedCross.instance.ADD_SHOWED = false;
			Vector3 pos = RedCross.instance.transform.position;
		    pos.x = -1000;			
		    RedCross.instance.transform.position = pos;
			
		} else {
			PluginManagerScript.Instance.LOCK_BANNER=false;
		}
			
		
	}

	
	private void rateThisAppEvent() {
		Debug.Log("!!!!!!@######ACHTUNG ACHTUNG ACHTUNG SHOW RATe THISS APP @@@@@@@@@@@@@@@@@@@@");
		// The lock is set before the popup slides in, so the banner is held back for the whole
		// time the popup is open.
		PluginManagerScript.Instance.LOCK_BANNER=true;
		RateThisApp.Instance.ShowRateThisApp();
	}
	
	
	
	void Update ()
	{
	}
}
