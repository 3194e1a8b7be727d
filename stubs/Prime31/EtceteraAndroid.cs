// Stand-in for the EtceteraAndroid native dialogs and mail plug-in: the dialog and the mail are
// printed; the user's answer comes from the host through Answer or Cancel, and a composed mail
// counts as sent at once.
using System;

public static class EtceteraAndroid
{
	internal static bool alertOpen;

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		alertOpen = true;
		Console.WriteLine("[Dialog] " + title + message + " [" + positiveButton + "] [" + negativeButton + "]");
	}

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Console.WriteLine("[Mail] to " + toAddress + ", subject: " + subject + "\n" + text);
		if (EtceteraAndroidManager.mailFinishedEvent != null)
		{
			EtceteraAndroidManager.mailFinishedEvent("sent");
		}
	}

	/// <summary>The host: the user pressed the button with this label. False when no dialog is open.</summary>
	public static bool Answer(string label)
	{
		if (!alertOpen)
		{
			return false;
		}
		alertOpen = false;
		if (EtceteraAndroidManager.alertButtonClickedEvent != null)
		{
			EtceteraAndroidManager.alertButtonClickedEvent(label);
		}
		return true;
	}

	/// <summary>The host: the user dismissed the dialog.</summary>
	public static bool Cancel()
	{
		if (!alertOpen)
		{
			return false;
		}
		alertOpen = false;
		if (EtceteraAndroidManager.alertCancelledEvent != null)
		{
			EtceteraAndroidManager.alertCancelledEvent();
		}
		return true;
	}
}

public static class EtceteraAndroidManager
{
	public static Action<string> alertButtonClickedEvent;
	public static Action alertCancelledEvent;
	public static Action<string> mailFinishedEvent;
}
