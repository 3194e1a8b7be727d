/*
 * Draws a small immediate-mode GUI box with four buttons, each forwarding a click to a static
 * AdvertisementHandler call that enables, disables, hides or shows ads.
 */
using UnityEngine;

public class AdvertisementManager : MonoBehaviour 
{
	
    void OnGUI1() {
	
		GUI.Box(new Rect(10, 10, 100, 90), "Loader Menu");
        // GUI.Button returns true only on the frame it is clicked, so each handler call fires once
        // per click.
        if(GUI.Button(new Rect(20, 40, 80, 20), "Enable"))
		{
            AdvertisementHandler.EnableAds();
        }
		if(GUI.Button(new Rect(20, 60, 80, 20), "Disable"))
		{
            AdvertisementHandler.DisableAds();
        }
		if(GUI.Button(new Rect(20, 80, 80, 20), "Hide"))
		{
            AdvertisementHandler.HideAds();
        }
		if(GUI.Button(new Rect(20, 100, 80, 20), "Show"))
		{
            AdvertisementHandler.ShowAds();
        }
		
		
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
}
