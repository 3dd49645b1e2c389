/*
 * Fakes a loading screen. Update raises a progress value by random amounts each frame and shows it
 * on a tk2d progress bar with staged text. Once the value reaches 1, the first left mouse button
 * press moves on to name selection, then head selection, then an asynchronous load of intro0. Each
 * step reports its time to AdTool with a from and to label, with timing begun in Start, and the
 * final step sets the IS_UNLOCKED preference that fakeSplashCtrl reads.
 */
using UnityEngine;

public class fakeLoadingControl : MonoBehaviour
{
	public tk2dUIProgressBar pBar;
	public GameObject TouchStart;
	public GameObject LoadingTextObj;
	public tk2dTextMesh loadingString;
	public tk2dTextMesh loadingPercentString;
	public GameObject LoadingUIObj;
	public GameObject SelectNameUIObj;
	public GameObject SelectHeadUIObj;
	public float loadSpeed=2;
	private float loadProgress=0;
	
	private bool alreadyShowSelectName=false;

	
	public void Start ()
	{
		alreadyShowSelectName=false;

		//Commit Page Timer
		AdTool.Instance.setPageTimerStart();	
	}
	
	void Update ()
	{
		if(loadProgress<1.0f)
		{
			loadProgress+=getRandomAddValue(loadSpeed);
			pBar.Value=loadProgress;
			
			changeLoadingText(loadProgress,"Loading: Scene Resources","Loading: Model Resources","Loading: Sound Resources","Loading: Configuration Resources");
			loadingPercentString.text=loadProgress.ToString("P");

		}
		else if(alreadyShowSelectName==false && Input.GetKeyDown (KeyCode.Mouse0))
		{
			// Input is only checked once loading is done, and the flag makes the switch to name
			// selection happen once.
			EnterSelectName();

			alreadyShowSelectName=true;
	
		}
		
		if(loadProgress>=1.0f)
		{
			// The last increment can overshoot, to 1.003 for example, so the text is pinned to the
			// formatted value of 1.
			if(loadingPercentString.text!=1.0f.ToString("P")) loadingPercentString.text=1.0f.ToString("P");
				
		}
	}
	
	void loadingComplete()
	{
		TouchStart.SetActive(true);
		LoadingTextObj.SetActive(false);
		loadingPercentString.text=1.0f.ToString("P");
	}
	
	float getRandomAddValue(float cursor)
	{
		// Random.Range picks from -0.5c to c and negatives become 0, so about a third of frames
		// add nothing. With loadSpeed 2 the average gain is 0.05 times 2/3 per second, near 0.033,
		// so the bar fills in about 30 seconds.
		float returnValue=0.05f * Time.deltaTime * Random.Range(-0.5f*cursor,cursor);
		if(returnValue>0) return returnValue;
		else return 0.0f;
		
	}
	
	void changeLoadingText(float progress,string stage1Text,string stage2Text,string stage3Text,string stage4Text)
	{
		// Writes and commits only when the stage changes, which avoids a tk2d mesh rebuild every
		// frame; 0.6 gives the third text, and values of 1 or more leave the fourth text in place.
		if(progress>=0.0f&& progress<0.25 &&loadingString.text!=stage1Text)
		{
			loadingString.text=stage1Text;
			loadingString.Commit();
		}
		else if(progress >=0.25 && progress <0.5 &&loadingString.text!=stage2Text)
		{
			loadingString.text=stage2Text;
			loadingString.Commit();
		}
		else if(progress>=0.50&& progress<0.75&&loadingString.text!=stage3Text)
		{
			loadingString.text=stage3Text;
			loadingString.Commit();
		}
		else if(progress >=0.75 && progress<1.0 && loadingString.text!=stage4Text)
		{
			loadingString.text=stage4Text;
			loadingString.Commit();
		}
		
	}

	void EnterSelectName()
	{
		//Commit Loading Time
		AdTool.Instance.commitTimeAfterEnd("JiaZai","QuMingZi");
		
		LoadingUIObj.SetActive(false);
		SelectNameUIObj.SetActive(true);

	}

	public void EnterSelectHead()
	{
		//Commit NaiMingZi Time
		AdTool.Instance.commitTimeAfterEnd("QuMingZi","XuanTouXiang");

		SelectNameUIObj.SetActive(false);
		SelectHeadUIObj.SetActive(true);
	}

	public void OkBtnLoadGame()
	{
		//Commit Select Head
		AdTool.Instance.commitTimeAfterEnd("XuanTouXiang","YuanYouXiLiuCheng");
		
		PlayerPrefs.SetInt("IS_UNLOCKED",1);
		PlayerPrefs.Save();
		Debug.Log("+++ Load Game");
		Application.LoadLevelAsync("intro0");


	}
}
