// Stand-in for the publisher's unlock, analytics, ad and payment SDK (the iOS side). The unlock
// check always answers locked (0): no key, flag or setting passes it. Analytics calls only log; an
// ad shows nothing and answers "watched" ("1") to AdVedioCallBack; a charge answers unpaid ("0")
// to the PayCallback object, on a later frame, as the SDK does.
using UnityEngine;

public static class SwiftSDK
{
	public static int gameU3dLock()
	{
		return 0;
	}

	public static void initU3dSdk() { Debug.Log("SwiftSDK init"); }
	public static void pageU3dClick(string page) { Debug.Log("SwiftSDK page click " + page); }
	public static void pageU3dToPage(string from, string to, string duration) { Debug.Log("SwiftSDK page " + from + " -> " + to + " " + duration); }
	public static void btnU3dClick(string button, string page) { Debug.Log("SwiftSDK button " + button + " on " + page); }

	public static void newShowU3dAd(int position, int level)
	{
		UnityPlayer.UnitySendMessage("AdVedioCallBack", "handleResult", "1");
	}

	public static void newU3dDoCharge(string payname, int position, int level)
	{
		UnityPlayer.UnitySendMessage("PayCallback", "handleResult", "0");
	}
}
