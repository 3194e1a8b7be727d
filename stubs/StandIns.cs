// Resets every stand-in in this folder, for a host that loads a new scene (the tests).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]
[assembly: InternalsVisibleTo("Example")]

public static class StandIns
{
	public static void Reset()
	{
		UnityEngine.Engine.Reset();
		UnityEngine.PlayerPrefs.DeleteAll();
		Gree.Authorizer.signedIn = null;
		EtceteraAndroid.alertOpen = false;
		EtceteraAndroidManager.alertButtonClickedEvent = null;
		EtceteraAndroidManager.alertCancelledEvent = null;
		EtceteraAndroidManager.mailFinishedEvent = null;
		AdvertisementHandler.enabled = AdvertisementHandler.shown = false;
		Store.purchases.Clear();
	}
}
