/*
 * Provides a self-creating, persistent singleton whose Awake starts the Android ad and pay wrapper
 * and SwiftSDK, unless a debug flag is set.
 */
using UnityEngine;

/// <summary>
/// 这是对应各平台广告在Untiy的接口定义
/// </summary>
public class ControllerTool : MonoBehaviour
{
	public bool isIOSDebug;
	public bool isAndroidDebug;

	private static ControllerTool mInstance; //单例

	[HideInInspector]
	public bool CanClick = true;//显示广告的间隔保持在一定的时间以上

	public static ControllerTool Instance {
		get {
			// AddComponent runs Awake immediately, and Awake assigns mInstance, so the return
			// below is not null.
			if (mInstance == null) {
				var go = new GameObject ();
				go.name = "[ControllerTool]";
				go.AddComponent<ControllerTool> ();
				DontDestroyOnLoad (go);
			}
			return mInstance;
		}
	}

	//初始化支付，并设置AD渠道代码，包名
	private void Awake()
	{
		mInstance = this;
		// Adunion4Unity.Instance triggers its Init here, since AdandPayInit itself is empty. The
		// debug flags are false on an object made through Instance.
		if(!isIOSDebug&&!isAndroidDebug)
		{
			Adunion4Unity.Instance.AdandPayInit();
			SwiftSDK.initU3dSdk();
		}

	}
}
