// Stand-in for the Prime31 Etcetera plug-in for Android (the members the game calls): an alert
// prints its title, message and buttons (the host's "alert BUTTON" answers it through the
// manager's Raise method), notifications are not scheduled, the review page does not open, and the
// mail composer only logs.
using System;
using UnityEngine;

public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton) { showAlert(title, message, positiveButton, null); }
	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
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

	public static void RaiseAlertButtonClicked(string positiveButton) { if (alertButtonClickedEvent != null) alertButtonClickedEvent(positiveButton); }
	public static void RaiseAlertCancelled() { if (alertCancelledEvent != null) alertCancelledEvent(); }
}
