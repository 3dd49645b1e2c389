// Stand-in for the Unity player's Java side (com.unity3d.player.UnityPlayer) as the Android SDK
// stand-ins use it: the current activity, and UnitySendMessage, by which the SDKs answer the game.
// As on the device, the message reaches the named object's method on a later frame, not inside the
// call that asked for it; an object that is not found gets nothing.
using System.Collections;
using UnityEngine;

public static class UnityPlayer
{
	public static readonly AndroidJavaObject currentActivity = new AndroidJavaObject("android.app.Activity");

	public static void UnitySendMessage(string gameObjectName, string methodName, string message)
	{
		GameObject go = GameObject.Find(gameObjectName);
		MonoBehaviour runner = go != null ? go.GetComponent<MonoBehaviour>() : null;
		if (runner != null) runner.StartCoroutine(Deliver(go, methodName, message));
	}

	static IEnumerator Deliver(GameObject go, string methodName, string message)
	{
		yield return null;
		if (go != null) go.SendMessage(methodName, message, SendMessageOptions.DontRequireReceiver);
	}
}
