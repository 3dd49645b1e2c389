/*
 * Popup shown when the player lacks cash or gold. Showing and hiding it also sets the shared
 * open-window flag. The video handlers ask AdTool to play an ad and pass a callback that adds 1000
 * cash or 5 gold.
 */
using UnityEngine;

public class ui_lackMoney_Events : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void showLackMoneyPopup()
	{
		DeadHunter.is_ui_window_opened = true;
		this.gameObject.SetActive(true);
	}

	void hideLackMoneyPopup()
	{
		DeadHunter.is_ui_window_opened = false;
		this.gameObject.SetActive(false);
	}

	void showAdd1000CashVideo()
	{
		AdTool.Instance.ShowAdAndVideo(AdTool.AdShowType.LackCashVideo, 999, add1000Cash, null);
	}
	void add1000Cash()
	{
		AdTool.Instance.addMoneyInAdtoolVideo(1000);
	}

	void showAdd5GoldVideo()
	{
				AdTool.Instance.ShowAdAndVideo(AdTool.AdShowType.LackGoldVideo, 999, add5Gold, null);
	}
	void add5Gold()
	{
		AdTool.Instance.addGoldInAdtoolVideo(5);
	}
}
