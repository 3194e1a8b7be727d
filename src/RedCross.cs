using UnityEngine;

/// <summary>
/// The cross over the ad banner. It waits off screen (x = -1000) until the banner comes.
/// </summary>
public class RedCross : MonoBehaviour
{
	public static RedCross instance;
	public bool ADD_SHOWED;
	Vector3 placeOnScreen;

	void Awake()
	{
		instance = this;
		placeOnScreen = transform.position;
		Vector3 pos = placeOnScreen;
		pos.x = -1000;
		transform.position = pos;
	}

	void Start()
	{
		PluginManagerScript.Instance.EnableAdBanner += new PluginManagerScript.EnableAdBannerEventHandler(AddIsDisplayed);
	}

	public void AddIsDisplayed()
	{
		transform.position = placeOnScreen;
		ADD_SHOWED = true;
	}
}
