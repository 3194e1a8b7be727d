// Stand-in for the ad banner service: each call is printed and the banner's state is kept.
using System;

public static class AdvertisementHandler
{
	public static bool enabled;
	public static bool shown;

	public static void EnableAds() { enabled = true; Console.WriteLine("[Ads] enabled"); }
	public static void DisableAds() { enabled = false; Console.WriteLine("[Ads] disabled"); }
	public static void ShowAds() { shown = true; Console.WriteLine("[Ads] banner shown"); }
	public static void HideAds() { shown = false; Console.WriteLine("[Ads] banner hidden"); }
}
