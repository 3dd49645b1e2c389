/*
 * Receives rewarded-video results from the Android side as an integer string, where 1 means
 * success, and runs the matching registered action. The action that runs is then cleared, so each
 * registration fires at most once.
 */
using System;
using UnityEngine;

/// <summary>
/// ad返回结果的回调
/// </summary>
public class AdVedioCallBack : MonoBehaviour
{
    private Action callback;//视频广告结果回调
	private Action callbackFail;
    private static AdVedioCallBack mInstance;//视频广告结果的单例回调
    //是否是视屏广告
	public static int isvideo;

    public static AdVedioCallBack Instance
    {
        get {
            return mInstance; }
    }
    //初始化回调对象
    void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }
    //视频广告结果返回（0：失败，1：成功
    public void handleResult(string result)
    {
        Debug.Log("+++AdVedioCallBack handleResult: "+result);
		if(!string.IsNullOrEmpty(result))
		{
			// int.Parse throws on text that is not a number.
			var k = int.Parse(result);
			if(k==1)//播放视频
			{
				Debug.Log("+++AdVedioCallBack");
				if (callback != null)
				{
					callback();
					callback = null;
				}
			}else{
				Debug.Log("+++AdVedioFail");
				if (callbackFail != null)
				{
					callbackFail();
				}
				callbackFail=null;

			}
			// Reset after any non-empty result, whether it succeeded or failed.
			isvideo=0;
		}
    }
    //设置视频广告播放完成回调
    public void SetCallback(Action action)
    {
        callback = action;
    }
	public void SetFailCallback(Action action)
	{
		callbackFail = action;
	}

}
