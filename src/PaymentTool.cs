/*
 * Sends a purchase down the payment path for the running platform and returns the result through
 * callbacks held by AdPayCallback.
 */
using System;
using UnityEngine;

public sealed class PaymentTool
{
	public PaymentTool()
	{
	}

	/// <summary>
	/// The id is first mapped to its new form. On iOS with the debug flag set, success fires at
	/// once with the new id; otherwise iOS and Android register the callbacks for the SDK reply.
	/// The editor calls success at once with the old id.
	/// </summary>
	public static void PurchaseProduct(string payname, int position, int level, Action<string> sucessCallback, Action failCallback = null)
	{
		payname = AdPayCallback.Instance.GetNewIDByOldId(payname);
		UnityEngine.Debug.Log("+++ pay id== " + payname);
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (ControllerTool.Instance.isIOSDebug)
			{
				sucessCallback(payname);
				return;
			}
			UnityEngine.Debug.Log("+++ pay id== " + payname);
			AdPayCallback.Instance.showWaitting();
			SwiftSDK.newU3dDoCharge(payname, position, level);
			AdPayCallback.Instance.SetCallback(sucessCallback, failCallback);
		}
		else if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			UnityEngine.Debug.Log(string.Concat("+++ Pay index== ", payname.Remove(0, "com.zombiesurvival.fpssnipergame.cash".Length)));
			AdPayCallback.Instance.showWaitting();
			AdPayCallback.Instance.hideWaitting();
			if (sucessCallback != null)
			{
				sucessCallback(AdPayCallback.Instance.GetOldIDByNewID(payname));
			}
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			// The id suffix after the fixed prefix becomes a zero-based index: a suffix of 3 gives
			// 2.
			Adunion4Unity.Instance.Pay((int.Parse(payname.Remove(0, "com.zombiesurvival.fpssnipergame.cash".Length)) - 1), payname);
			AdPayCallback.Instance.SetCallback(sucessCallback, failCallback);
		}
	}

	public static void Restore()
	{
		UnityEngine.Debug.Log("+++ Restore");
	}
}
