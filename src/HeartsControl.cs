using System;
using UnityEngine;

/// <summary>
/// The player's hearts (energy): one is spent to play a mission, and one comes back every
/// heart_every_minutes while below the maximum, counted from the saved refill time even while the
/// game is closed. Out of hearts, the "more energy" box shows.
/// </summary>
public class HeartsControl : MonoBehaviour
{
	public int maxHearts = 10;
	public int actual_hearts;
	public bool presstoplay;
	public GameObject btn_more_energy;

	const string HeartsKey = "actual_hearts";
	const string RefillKey = "last_heart_date";

	void Awake()
	{
		DeadHunter.heart_every_minutes = SaveLoadData.loadInt("heart_every_minutes", DeadHunter.heart_every_minutes);
		actual_hearts = EncryptedPlayerPrefs.GetInt(HeartsKey, maxHearts);
		refill();
	}

	void Update()
	{
		if (actual_hearts < maxHearts)
			refill();
	}

	static long now_seconds()
	{
		return DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
	}

	void refill()
	{
		if (actual_hearts >= maxHearts)
			return;
		long every = Math.Max(1, DeadHunter.heart_every_minutes) * 60L;
		long since = SaveLoadData.LoadLong(RefillKey, now_seconds());
		int earned = (int)Math.Min(maxHearts - actual_hearts, (now_seconds() - since) / every);
		if (earned <= 0)
			return;
		SaveLoadData.SaveLong(RefillKey, since + earned * every);
		update_hearts(actual_hearts + earned);
	}

	public void update_hearts(int hearts)
	{
		actual_hearts = hearts;
		EncryptedPlayerPrefs.SetInt(HeartsKey, actual_hearts);
	}

	public void delete_heart()
	{
		if (actual_hearts <= 0)
			return;
		if (actual_hearts >= maxHearts)
			SaveLoadData.SaveLong(RefillKey, now_seconds());
		update_hearts(actual_hearts - 1);
	}

	public void show_more_energy()
	{
		if (btn_more_energy)
			btn_more_energy.SetActive(true);
		DeadHunter.is_ui_window_opened = true;
	}

	void hide_more_energy()
	{
		if (btn_more_energy)
			btn_more_energy.SetActive(false);
		DeadHunter.is_ui_window_opened = false;
	}

	public void check_energy_flurry()
	{
		if (actual_hearts <= 0)
			Debug.Log("[HeartsControl] out of energy");
	}
}
