// Stand-in for the Android ad and analytics SDK (Java class com.zalvalor.ZalvaLor) that
// Adunion4Unity reaches through AndroidJavaClass. Init succeeds; banners, full-screen ads, the
// exit dialog, more-games and toasts show nothing; the level and goods logs record nothing. A
// rewarded video answers "1" (watched) to the handler object's handleResult (AdVedioCallBack),
// through UnityPlayer.UnitySendMessage as the SDK does.
using UnityEngine;

public static class ZalvaLor
{
	// Until setHandleName names it, the object the game makes for the answers.
	static string s_handleName = "AdVedioCallBack";

	public static void init(AndroidJavaObject activity) { }
	public static void setHandleName(AndroidJavaObject activity, string name) { s_handleName = name; }
	public static void showBanner(AndroidJavaObject activity, string position) { }
	public static void closeBannerAd(AndroidJavaObject activity) { }
	public static void showFullAd(AndroidJavaObject activity, string type) { }
	public static void showVideo(AndroidJavaObject activity, string type) { UnityPlayer.UnitySendMessage(s_handleName, "handleResult", "1"); }
	public static void MoreGame(AndroidJavaObject activity, string type) { }
	public static void showExitDialog(AndroidJavaObject activity, string message) { }
	public static void toast(string message) { }
	public static void startGameLevels(int levelId, int gameLevel) { }
	public static void endGameLevels(int levelId) { }
	public static void consumeGoods(string goodsName, int amount, string position) { }
	public static void buyGoods(string goodsName, int amount, string position) { }
	public static void homePage() { }
}
