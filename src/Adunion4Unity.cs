/*
 * Wraps the native Android ad, analytics and payment classes behind a lazily created singleton and
 * calls their static methods through Unity's Java bridge. The first access to Instance builds the
 * object and runs Init. Init loads the Java classes, fetches the current activity, initializes
 * both SDKs and creates the AdVedioCallBack and PayCallback GameObjects, registering their names
 * with the native side so results can reach them. Later calls such as ShowVideoAd or Pay pass the
 * stored activity and depend on Init having run.
 */
using System;
using UnityEngine;

/// <summary>
/// Android平台封装类
/// </summary>
public class Adunion4Unity
{
	private static Adunion4Unity mInstance;
	private AndroidJavaClass mAndroidAdClass;
	private AndroidJavaClass mAndroidLogClass;
	private AndroidJavaClass mAndroidPayClass;
    private AndroidJavaObject mAdnroidGameObj;
	private AndroidJavaObject mActivity;
	private readonly string AdndroidAdPackageName;
	private readonly string UnityPlayerName;
    private readonly string AndroidPayClassName;
    public Adunion4Unity(){
		// Fully qualified Java class names, which Init hands to AndroidJavaClass.
		AdndroidAdPackageName =  "com.zalvalor.ZalvaLor";
		UnityPlayerName = "com.unity3d.player.UnityPlayer";
		AndroidPayClassName = "buycom.zalvalor.BuyZalvaLor";
    }

    public static Adunion4Unity Instance
    {
        get
        {
            // Init runs once, on the first access. AndroidJavaClass needs the Android runtime, so
            // this path works only in an Android player.
            if (mInstance == null)
            {
                mInstance = new Adunion4Unity();
                mInstance.Init();
            }
            return mInstance;
        }
    }
    //初始化广告类j，以及设置消息处理类的名字
	private void Init()
	{

		if (mAndroidAdClass == null)
			mAndroidAdClass = new AndroidJavaClass(AdndroidAdPackageName);
		if (mAndroidPayClass == null)
			mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);
		if (mActivity == null)
		{
			// The using block disposes only the UnityPlayer class wrapper; the activity reference
			// stays in mActivity.
			using (var jc = new AndroidJavaClass(UnityPlayerName))
			{
				mActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			}
		}
		if (mAndroidAdClass != null && mActivity != null) {
			mAndroidAdClass.CallStatic ("init", mActivity);
		}
		//设置游戏消息处理对象，以接收广告，购买结果的回调信息
		if (mAndroidPayClass != null && mActivity != null) {
			mAndroidPayClass.CallStatic ("onCreate", mActivity);
		}
		// The callback objects are created only if none exist yet. The name is registered before
		// AddComponent, and AddComponent runs Awake right away, which sets
		// AdVedioCallBack.Instance.
		if (UnityEngine.Object.FindObjectOfType<AdVedioCallBack>() == null)
		{
			var go = new GameObject ();
			go.name = "AdVedioCallBack";
			SetHandleName (go.name);
			go.AddComponent<AdVedioCallBack>();
		}
		if (UnityEngine.Object.FindObjectOfType<AdPayCallback>() == null)
		{
			var go = new GameObject ();
			go.name = "PayCallback";
			if (mAndroidPayClass != null) {
				// The pay handler's name goes to the pay class, while the video handler's name
				// goes to the ad class through SetHandleName.
				mAndroidPayClass.CallStatic ("setHandleName",go.name);
			}
			go.AddComponent<AdPayCallback>();
		}

	}
	//初始化支付sdk
	public void AdandPayInit()
	{
	}

    private void SetHandleName(string name)
    {
		mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
    }
	//banner弹窗广告
	public void ShowBanner(string position)
	{
		Debug.Log ("+++ ShowBanner: " + position);
		mAndroidAdClass.CallStatic ("showBanner", mActivity, position);
	}
	//关闭banner弹窗广告
	public void CloseBanner()
	{
		Debug.Log ("+++ CloseBanner");
		mAndroidAdClass.CallStatic ("closeBannerAd", mActivity);
	}
	//全屏大图广告
	public void ShowFullScreenAd(string type)
	{
		Debug.Log ("+++ ShowFullScreenAd: " + type);
		mAndroidAdClass.CallStatic("showFullAd", mActivity, type);
	}
	//显示视频广告
	public void ShowVideoAd(string type)
	{
		Debug.Log ("+++ ShowVideoAd: " + type);
		mAndroidAdClass.CallStatic ("showVideo", mActivity, type);
	}
	//跳转到更多游戏
	public void MoreGame()
	{
		mAndroidAdClass.CallStatic("MoreGame", mActivity,"moregame");
	}

	//显示退出对话框
	public void ExitGame()
	{
		if (mAndroidAdClass != null) {
			Debug.Log ("+++ ExitGame: ");
			mAndroidAdClass.CallStatic ("showExitDialog", mActivity, "Are you sure exit game?");
		}
	}
	//显示Toast
	public void Toast(string msg)
	{
		Debug.Log ("+++ Show Toast:" + msg);
		// This is the only ad call here that passes no activity.
		mAndroidAdClass.CallStatic ("toast", msg);
	}
    //购买
	public void Pay(int id)
	{
		Debug.Log("+++ pay id: " + id);
		if (mAndroidPayClass != null)
		{
			// _id is recorded before the charge call so that code outside this class can read the
			// last requested id.
			AdPayCallback._id = id;
			mAndroidPayClass.CallStatic("doCharge", id);
		}
	}
	public void Pay(int id, string position)
	{
		Debug.Log("+++ pay id: " + id);
		if (mAndroidPayClass != null)
		{
			AdPayCallback._id = id;
			// This overload calls the same native method with an empty string and the position as
			// two extra arguments.
			mAndroidPayClass.CallStatic("doCharge", id, "", position);
		}
	}
	public void fakeInit()
	{
		Debug.Log("fakeInit completed");
	}
	public void StartGameLevelLog(int levelId, int gameLevel)
	{
		Debug.Log("+++ StartGameLevelLog : "+levelId);
		// The analytics log methods skip the call without any error when the ad class did not
		// load.
		if (mAndroidAdClass != null)
			mAndroidAdClass.CallStatic("startGameLevels",levelId, gameLevel);
	}
	
	public void EndGameLevelLog(int levelId)
	{
		Debug.Log("+++ EndGameLevelLog : "+levelId);
		if (mAndroidAdClass != null)
			mAndroidAdClass.CallStatic("endGameLevels",levelId);
	}
	
	public void ConsumeGoodLog(string goodsName,int amount,string position)
	{
		Debug.Log(string.Format("+++ ConsumeGoodLog : {0},{1},{2}",goodsName,amount,position));
		if (mAndroidAdClass != null)
			mAndroidAdClass.CallStatic("consumeGoods",goodsName,amount,position);
	}
	
	public void BuyGoodLog(string goodsName,int amount,string position)
	{
		Debug.Log(string.Format("+++ BuyGoodLog : {0},{1},{2}",goodsName,amount,position));
		if (mAndroidAdClass != null)
			mAndroidAdClass.CallStatic("buyGoods",goodsName,amount,position);
	}
	
	public void HomePageLog()
	{
		Debug.Log("+++ HomePageLog ");
		if (mAndroidAdClass != null)
			mAndroidAdClass.CallStatic("homePage");
	}
}
