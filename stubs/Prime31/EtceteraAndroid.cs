// Stand-in for the Prime31 Etcetera plug-in for Android (the members the game calls): an alert
// prints its title, message and buttons and stays open until the host's "alert BUTTON" answers it or
// the Back key cancels it (through the manager's Raise methods), notifications are not scheduled, the
// review page does not open, and the mail composer only logs.
using System;
using UnityEngine;

public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton) { showAlert(title, message, positiveButton, null); }
	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		EtceteraAndroidManager.alertOpen = true;
		Debug.Log("alert: " + title + ": " + message + " [" + positiveButton + "]" + (negativeButton != null ? " [" + negativeButton + "]" : ""));
	}
	public static void cancelAllNotifications() { }
	public static void scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData) { }
	public static void openReviewPageInPlayStore(bool openedFromAppStore) { }

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Debug.Log("EtceteraAndroid.showEmailComposer to \"" + toAddress + "\": " + subject);
	}
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;
	public static event Action alertCancelledEvent;
	// a system dialog is open: it takes the Back key (which cancels it) and the answer
	public static bool alertOpen;

	public static void RaiseAlertButtonClicked(string positiveButton) { alertOpen = false; if (alertButtonClickedEvent != null) alertButtonClickedEvent(positiveButton); }
	public static void RaiseAlertCancelled() { alertOpen = false; if (alertCancelledEvent != null) alertCancelledEvent(); }
}
