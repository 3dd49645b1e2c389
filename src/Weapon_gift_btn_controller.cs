/*
 * Counts finished rewarded videos toward the M24 in PlayerPrefs and switches the button between an
 * ads-remaining counter and a money reward. Each finished video raises the count, and the video
 * watched at count 6 gifts weapon 6. updateBtnContent reloads the field from PlayerPrefs, so the
 * callback always branches on the last stored count.
 */
using System;
using System.Text;
using UnityEngine;

public class Weapon_gift_btn_controller : MonoBehaviour
{
	public WeaponShopControl wpCtrl;
	public tk2dTextMesh text_Weapon_time;
	public GameObject m24_back;
	public GameObject money_Back;
	public GameObject lackMoneyObj;
	private int ads_count;
	private string ADS_COUNT_KEY = "ADS_COUNT_M24";

	public Weapon_gift_btn_controller()
	{
	}

	private void OnEnable()
	{
		this.updateBtnContent();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void updateBtnContent()
	{
		// Once weapon 6 is owned, the stored count is forced to 7, so the button leaves the
		// counter mode even if the ads were never counted.
		if (SaveLoadData.loadInt(new StringBuilder().Append("weapon_").Append(6).Append("_unlocked").ToString(), 0) == 1 && this.ads_count < 7)
		{
			this.ads_count = 7;
			PlayerPrefs.SetInt(this.ADS_COUNT_KEY, 7);
		}
		this.ads_count = PlayerPrefs.GetInt(this.ADS_COUNT_KEY, 0);
		if (this.ads_count > 6)
		{
			this.text_Weapon_time.text = string.Empty;
			this.text_Weapon_time.Commit();
			this.m24_back.SetActive(false);
			this.money_Back.SetActive(true);
		}
		else
		{
			// This shows how many ads are still needed, so a stored count of 2 displays 5.
			this.text_Weapon_time.text = new StringBuilder().Append(string.Empty).Append(7 - this.ads_count).ToString();
			this.text_Weapon_time.Commit();
			this.m24_back.SetActive(true);
			this.money_Back.SetActive(false);
		}
	}

	private void showGiftWeaponVideo()
	{
		if (this.ads_count > 6)
		{
			this.lackMoneyObj.SetActive(true);
		}
		else
		{
			AdTool.Instance.ShowAdAndVideo(AdTool.AdShowType.GiftM27Video, 999, new Action(this.giftWeaponCallback), null);
		}
	}

	private void giftWeaponCallback()
	{
		Debug.Log(this.ads_count);
		if (this.ads_count >= 7)
		{
			AdTool.Instance.addMoneyInAdtoolVideo(1000);
		}
		// The count is not raised here; it reaches 7 only through the weapon_6_unlocked check in
		// updateBtnContent.
		if (this.ads_count == 6)
		{
			AdTool.Instance.showRewardMessage("YOU GOT THE M24");
			this.wpCtrl.giftWeapon(6);
			this.updateBtnContent();
		}
		if (this.ads_count < 6)
		{
			AdTool.Instance.showRewardMessage(new StringBuilder().Append("WATCH ").Append(6 - this.ads_count).Append(" MORE ADS TO GET THE M24").ToString());
			// From a count of 4, the message says 2 more ads, and the stored count becomes 5.
			PlayerPrefs.SetInt(this.ADS_COUNT_KEY, this.ads_count + 1);
			this.updateBtnContent();
		}
	}
}
