// Stand-in for the native plug-in manager of the ad and rate services: it raises RateThisApp,
// EnableAdBanner and DisableAdBanner when the host says that the rate prompt is due or that the
// banner came or went. While LOCK_BANNER is set the banner does not change.
using System.Collections.Generic;
using UnityEngine;

public class PluginManagerScript : MonoBehaviour
{
	public enum DeviceType { IPHONE3GS, IPHONE4, IPAD, IPAD3 }
	public enum PluginsConfig { MOBCLIX_SDK_ON }

	public delegate void RateThisAppEventHandler();
	public delegate void EnableAdBannerEventHandler();
	public delegate void DisableAdBannerEventHandler();

	public static PluginManagerScript Instance;

	public event RateThisAppEventHandler RateThisApp;
	public event EnableAdBannerEventHandler EnableAdBanner;
	public event DisableAdBannerEventHandler DisableAdBanner;

	public DeviceType actDeviceType;
	public Dictionary<PluginsConfig, bool> pluginsConfigDict = new Dictionary<PluginsConfig, bool>();
	public bool LOCK_BANNER;

	void Awake()
	{
		Instance = this;
		pluginsConfigDict[PluginsConfig.MOBCLIX_SDK_ON] = true;
		float side = Mathf.Min(Screen.width, Screen.height);
		actDeviceType = side <= 320 ? DeviceType.IPHONE3GS : side <= 640 ? DeviceType.IPHONE4 : side <= 768 ? DeviceType.IPAD : DeviceType.IPAD3;
	}

	/// <summary>The host: the rate prompt is due. Nothing once the game has turned the popup off for good.</summary>
	public void RatePromptDue()
	{
		if (PlayerPrefs.GetInt("PERMANENTLY_DISABLE_RATE_APP_POP_UP", 0) == 1)
		{
			Debug.Log("[Plugins] rate prompt is off for good");
			return;
		}
		if (RateThisApp != null)
		{
			RateThisApp();
		}
	}

	/// <summary>The host: the ad banner came (true) or went (false).</summary>
	public void BannerChanged(bool came)
	{
		if (LOCK_BANNER)
		{
			Debug.Log("[Plugins] banner locked");
			return;
		}
		if (came && EnableAdBanner != null)
		{
			EnableAdBanner();
		}
		else if (!came && DisableAdBanner != null)
		{
			DisableAdBanner();
		}
	}
}
