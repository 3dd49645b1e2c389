/*
 * A rating prompt that flags a UI window as open while it exists; rating also stores ispressReview
 * and opens the Play Store review page.
 */
using UnityEngine;

public class ReviewUI : MonoBehaviour 
{

	
	void Start () 
	{
		DeadHunter.is_ui_window_opened = true;
	}
	
	void Update () 
	{
	
	}

	
	void RateNow () 
	{
		DeadHunter.is_ui_window_opened = false;
		PlayerPrefs.SetInt("ispressReview", 1);
		EtceteraAndroid.openReviewPageInPlayStore( false );
		Destroy( gameObject );	
	}
	
	void RemindLater () 
	{
		DeadHunter.is_ui_window_opened = false;
		Destroy( gameObject );

	}

}
