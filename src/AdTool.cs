/*
 * Routes ad and rewarded-video requests to a native ad layer picked by runtime platform, through
 * one lazily created singleton that persists across scene loads. On iPhone it calls SwiftSDK and
 * registers callbacks on AdVedioCallBack. The Windows editor runs the success callback straight
 * away. Android calls Adunion4Unity. A pause timer, shared between startPauseAdTimer,
 * stopPauseAdTimer and Update, shows a pause ad after three seconds without a click. Helpers
 * credit video rewards, show a toast and report time spent between pages.
 */
using System;
using System.Collections;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
//导入命名空间

/// <summary>
/// 这是对应各平台广告在Untiy的接口定义
/// </summary>
public sealed class AdTool : MonoBehaviour
{
	private AudioListener audioListener;

	//ShowPos渠道号，type对应后台广告类型，两者一起决定你要显示的广告
	public enum AdShowType{
		/// <summary>
		/// Values reach the SDK as ints, and Android gets them as decimal strings, so PauseAd is
		/// sent as "11".
		/// </summary>
		FullAdMain =10, //进入主界面全屏大图告
		PauseAd = 11, //跳页暂停广告，中插/原生告
		MissionOver =12, //关卡结束全屏大图告
		OverDoubleVideo=21,//关卡结束2倍现金视讯
		OverX5Video=22,//关卡失败5倍奖励视讯
		UnlockMapVideo=23,//解锁关卡视讯
		LackCashVideo=24,//现金不足视讯
		LackGoldVideo=25,//奖励金币不足视讯
		UpgradeMoneyVideo=26,//升级弹出金钱不足观看视讯
		GiftM27Video=27,//每日礼物ｍ27视讯9999%
		Result2MainVideo=28,//结算之后回主菜单视讯
	}

	private static AdTool _instance;
	public static AdTool Instance
	{
		get
		{
			// On first access this builds a GameObject and adds this component, which runs Awake.
			// DontDestroyOnLoad keeps that one instance alive across scene changes.
			if (_instance == null)
			{
				GameObject go = new GameObject ();
				go.name = "[AdTool]";
				_instance =  go.AddComponent<AdTool>();
				DontDestroyOnLoad(go);
			}
			return _instance;
		}
	}


	//是否要展示的是开始界面信息，如果坚挺显示的是跳转的插屏，在跳转的界面上面，需要调用一遍init方法
	public bool isFromGameUI=false;

	void Awake ()
	{
		//创建收到结果的单例对象
		if (FindObjectOfType<AdVedioCallBack>() == null)
		{
			var go = new GameObject ();
			go.name = "AdVedioCallBack";
			go.AddComponent<AdVedioCallBack>();
		}
		if (FindObjectOfType<AdPayCallback>() == null)
		{
			var go = new GameObject ();
			go.name = "PayCallback";

			go.AddComponent<AdPayCallback>();
		}
		// LogData runs at once and then every 10 seconds.
		InvokeRepeating("LogData", 0f, 10f);
	}




	//延时显示广告
	public IEnumerator ShowAdAndVideoDelay(AdShowType position,float delayTime,Action sucessCallback = null, Action failCallback = null)
	{
		// The method is a coroutine and must be started with StartCoroutine, as
		// showFullScreenAdDelay does.
		yield return new WaitForSeconds(delayTime);

		// A no_ads value other than 0 skips everything, callbacks included.
		if (PlayerPrefs.GetInt("no_ads",0) == 0) {
			Debug.Log ("+++ ShowAdAndVideoDelay : " + position+" "+delayTime);
			if (Application.platform == RuntimePlatform.IPhonePlayer) {
				if(!ControllerTool.Instance.isIOSDebug)
				{
					SwiftSDK.newShowU3dAd ((int)position, 9999);
					AdVedioCallBack.Instance.SetCallback (sucessCallback);
				}else{
					if (sucessCallback != null) {
						sucessCallback();
					}
				}
			} else if (Application.platform == RuntimePlatform.WindowsEditor) {
				if (sucessCallback != null) {
					sucessCallback();
				}
			}
			else if (Application.platform == RuntimePlatform.Android) {
				Adunion4Unity.Instance.ShowFullScreenAd(((int)position).ToString());
			}
		}

	}
	//显示广告
	public void ShowAdAndVideo(AdShowType position, int level, Action sucessCallback = null, Action failCallback = null)
	{
		Debug.Log ("+++ShowAdAndVideo: "+position);
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			//这里可能会有多种广告类型，切换显示方式
			if(ControllerTool.Instance.isIOSDebug)
			{
				if (sucessCallback != null) {
					sucessCallback();
				}
				return;
			}
			SwiftSDK.newShowU3dAd((int)position,level);
			MuteWhenShowAd();
			// Combining the delegates runs the caller's callback and then unmutes. If
			// sucessCallback is null, the combination is just UnMuteWhenFinish.
			AdVedioCallBack.Instance.SetCallback(sucessCallback+UnMuteWhenFinish);
			AdVedioCallBack.Instance.SetFailCallback(UnMuteWhenFinish);
			AdVedioCallBack.isvideo = 1;
		} else if (Application.platform == RuntimePlatform.WindowsEditor) {
			MuteWhenShowAd();
			if (sucessCallback != null) {
				sucessCallback ();
			}
		} else if (Application.platform == RuntimePlatform.Android) {
			// On Android the pause ad is a full-screen ad with no callback registered. Every other
			// type plays a video and registers the success callback.
			if (position == AdShowType.PauseAd) {
				Adunion4Unity.Instance.ShowFullScreenAd (((int)position).ToString ());
			} else {
				Adunion4Unity.Instance.ShowVideoAd (((int)position).ToString ());
				AdVedioCallBack.Instance.SetCallback (sucessCallback);
			}
		}

	}

	public void showFullScreenAdDelay(AdTool.AdShowType pos, float delay)
	{
		// This extraHearts check happens before the coroutine, which then checks no_ads
		// separately.
		if( PlayerPrefs.GetInt("extraHearts",0) == 1){
			Debug.Log("+++ IAP AD FREE,type== "+pos.ToString());
		}else{
			StartCoroutine(ShowAdAndVideoDelay(pos, delay));
		}
	}

	void MuteWhenShowAd()
	{
        Debug.LogError("+++ MuteWhenShowAd");
        if (FindObjectOfType<MusicVolume>())
			FindObjectOfType<MusicVolume>().muteMusic();
        
    }
	
    void UnMuteWhenFinish()
	{
        Debug.LogError("+++ UnMuteWhenFinish");
        if (FindObjectOfType<MusicVolume>())
			FindObjectOfType<MusicVolume>().unMuteMusic();

    }



	float timeAtPauseStart;
	bool isPause;
	float delayPauseAd = 3.0f;

	float timerPageToPage;
	public void startPauseAdTimer()
	{
		Debug.Log ("+++ PauseAd Timer Started!");
		timeAtPauseStart = Time.realtimeSinceStartup;//float to sec
		isPause = true;
	}

	public void stopPauseAdTimer()
	{
		Debug.Log ("+++ PauseAd Timer Stoped!");
		isPause = false;
	}

	void Update ()
	{
		// realtimeSinceStartup ignores timeScale, so the countdown runs even while the game is
		// frozen. Started at 100.0 with no clicks, the first frame after 103.0 shows PauseAd.
		// isPause is cleared first, so the ad fires once per start.
		if (isPause && (Time.realtimeSinceStartup-timeAtPauseStart) > delayPauseAd) {
			isPause = false;
			ShowAdAndVideo(AdShowType.PauseAd, 9999);
		}

		// A left click while armed restarts the three-second countdown.
		if (isPause && Input.GetKeyDown(KeyCode.Mouse0)) {
			Debug.Log("+++ PauseAd Timer Restarted!");
			timeAtPauseStart = Time.realtimeSinceStartup;
		}
	}


	public string RewardMessageText = "You got video reward!";

	public void addMoneyInAdtoolVideo(int moneyCount)
	{
		showRewardMessage ("YOU GOT "+moneyCount.ToString()+" CASH FROM VIDEO");
		// With no controller in the scene, the saved value is updated directly: stored money 500
		// plus a 200 reward saves 700.
		moneycontrol moneyController = FindObjectOfType<moneycontrol> ();
		if (moneyController != null) {
			moneyController.sumacoins (moneyCount, true);
		} else {
			int csh = SaveLoadData.loadInt ("money", 0);
			csh = csh + moneyCount;
			SaveLoadData.saveInt ("money", csh, true);
		}
	}

	public void addGoldInAdtoolVideo(int goldCount)
	{
		showRewardMessage ("YOU GOT "+goldCount.ToString()+" GOLD FROM VIDEO");
		goldcontrol goldController = FindObjectOfType<goldcontrol> ();
		if (goldController != null) {
			goldController.sumacoins (goldCount, true);
		} else {
			int gld = SaveLoadData.loadInt ("gold", 0);
			gld = gld + goldCount;
			SaveLoadData.saveInt ("gold", gld, true);
		}
	}

	public long getSystemTime_Seconds()
	{
		System.DateTime date1 = new System.DateTime (1970, 1, 1);//获得指定时间对象
		// Ticks are 100 ns, so dividing by 10000 gives milliseconds and then by 1000 gives
		// seconds: 10,000,000 ticks yields 1.
		return (System.DateTime.Now.Ticks - date1.Ticks)/10000/1000;
	}
	public void setPageTimerStart()
	{
		timerPageToPage = Time.realtimeSinceStartup;
	}

	public void commitTimeAfterEnd(string targetPageName, string nextPageName)
	{
		// Elapsed time counts from the last setPageTimerStart, or from startup if that was never
		// called. The reset afterwards makes each call measure only its own page segment.
		SwiftSDK.pageU3dToPage(targetPageName, nextPageName, (Time.realtimeSinceStartup-timerPageToPage).ToString());
		Debug.Log(targetPageName+" ==> "+nextPageName + " Time== "+(Time.realtimeSinceStartup-timerPageToPage).ToString());
		setPageTimerStart ();
	}

	public void showRewardMessage(string messageContent)
	{
		// The uppercased text is stored on this object before the toast prefab is loaded from
		// Resources. Nothing is passed to the new instance directly.
		RewardMessageText = messageContent.ToUpper ();
		UnityEngine.Object temp = Resources.Load("Prefabs/ui_Toast_text");
		GameObject Texto_aviso = (GameObject)GameObject.Instantiate(temp);
		Texto_aviso.name = "Reward Message";
	}	

	public void LogData()
	{
	}
}
