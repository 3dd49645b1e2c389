// Stand-in for the Android pay SDK (Java class buycom.zalvalor.BuyZalvaLor) that Adunion4Unity
// reaches through AndroidJavaClass. Every charge answers unpaid: "0" to the handler object's
// handleResult (AdPayCallback, whose fail callback then runs), through UnityPlayer.UnitySendMessage
// as the SDK does. It never answers paid.
using UnityEngine;

public static class BuyZalvaLor
{
	// Until setHandleName names it, the object the game makes for the answers.
	static string s_handleName = "PayCallback";

	public static void onCreate(AndroidJavaObject activity) { }
	public static void setHandleName(string name) { s_handleName = name; }
	public static void doCharge(int id) { Unpaid(); }
	public static void doCharge(int id, string sku, string position) { Unpaid(); }

	static void Unpaid() { UnityPlayer.UnitySendMessage(s_handleName, "handleResult", "0"); }
}
