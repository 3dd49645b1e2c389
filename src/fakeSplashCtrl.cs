/*
 * Runs the splash. Awake shows or hides a notice image by platform and language and starts a
 * coroutine that loads the next scene after healthGameStayTime seconds. While the IS_UNLOCKED
 * preference is 0, it also polls SwiftSDK.gameU3dLock every 0.1 seconds. The scene chosen when the
 * wait ends depends on whether the preference has been set by then.
 */
using UnityEngine;
using System.Collections;

public class fakeSplashCtrl : MonoBehaviour
{
	private bool isOnline;
	public GameObject ImageHealthGameObj;
	private int countCheck=0;
	public float healthGameStayTime=3f;
	
	void Awake ()
	{
		checkIsInChina();
		StartCoroutine("startLoadingNextScene");
		Debug.Log("IS_Unlock== "+PlayerPrefs.GetInt("IS_UNLOCKED",0));
		if(PlayerPrefs.GetInt("IS_UNLOCKED",0)==0){
			InvokeRepeating("checkIsOnline",0f,0.1f);
		}
		Invoke("debugOnline",1.2f);

	}
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void checkIsOnline()
	{
		Debug.Log("+++ checking IsOnline,"+countCheck+" time(s)");
		countCheck++;
		// A result of 1 stores IS_UNLOCKED as 1; polling keeps going either way, and with the
		// default 3 second wait about 30 checks run.
		isOnline=(SwiftSDK.gameU3dLock() ==1);
		if(isOnline){
			Debug.Log("+++ Set isOnline");
			PlayerPrefs.SetInt("IS_UNLOCKED",1);
			PlayerPrefs.Save();
		}
	}

	void debugOnline()
	{
	}

	void checkIsInChina()
	{
		Debug.Log("+++ checking IsInChina,Language== "+Application.systemLanguage);
		// The image is shown only on an iPhone player or in the Windows editor when the system
		// language is Chinese.
		if((Application.platform==RuntimePlatform.IPhonePlayer||Application.platform==RuntimePlatform.WindowsEditor) && Application.systemLanguage==SystemLanguage.Chinese)
		{
			ImageHealthGameObj.SetActive(true);
		}
		else
		{
			ImageHealthGameObj.SetActive(false);
		}
	}

	IEnumerator startLoadingNextScene(){

		yield return new WaitForSeconds(healthGameStayTime);
		Debug.Log("LoadNextScene");
		LoadNextSceneImmi();

	}

	void LoadNextSceneImmi()
	{
		// Reads the preference at load time, so a poll that succeeded during the wait sends the
		// player to intro0 instead of fakeLoading.
		if(PlayerPrefs.GetInt("IS_UNLOCKED",0)==0){
			Application.LoadLevel("fakeLoading");
		}else{
			Application.LoadLevel("intro0");

		}
	}
}
