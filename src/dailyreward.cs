/*
 * Shows a four-slot daily reward panel and grants the current day's reward. Start fills the slots
 * and marks a UI window as open. getReward clears those flags, credits the reward, refreshes the
 * consumable displays, logs a metric and hides the panel. getReward reads the day field that
 * updateReward sets, so updateReward must run first.
 */
using System;

using UnityEngine;

public class dailyreward : MonoBehaviour {
	public tk2dTextMesh[] reward_values;
	public GameObject[] money_icons;
	public GameObject[] gold_icons;
	public GameObject[] spanky_icons;
	public GameObject[] hollowbullet_icons;
	public GameObject[] radar_icons;
	public GameObject[] dogs_icons;

	int install_date;
	int realday;
	int day;
	void Start () {
		install_date = EncryptedPlayerPrefs.GetInt("install_date");
		updateReward();
		DeadHunter.is_ui_window_opened = true;
	}

	void updateReward(){
		day = DeadHunter.actualday;
		// Clamps the day to the last table index. With a table of length 7 and actualday 9, day
		// becomes 6.
		day = Mathf.Min(day, DeadHunter.daily_reward_type.Length - 1);

		// Each icon array and reward_values need at least four entries. Slot i shows day+i,
		// clamped the same way, so near the end the last reward repeats: with length 7 and day 5,
		// d is 5, 6, 6, 6.
		for (int i = 0 ; i < 4 ; ++i){
			// Every icon is hidden first so that only the matching one stays on. A type outside
			// 1–6 shows no icon and leaves the gradient as it was.
			money_icons[i].SetActive(false);
			gold_icons[i].SetActive(false);
			spanky_icons[i].SetActive(false);
			hollowbullet_icons[i].SetActive(false);
			radar_icons[i].SetActive(false);
			dogs_icons[i].SetActive(false);
			
			int d = Mathf.Min(day + i, DeadHunter.daily_reward_type.Length - 1);
			switch(DeadHunter.daily_reward_type[d]){
				case 1:
					money_icons[i].SetActive(true);
					reward_values[i].textureGradient = 0;
					break;
				case 2:
					gold_icons[i].SetActive(true);
					reward_values[i].textureGradient = 7;
					break;
				case 3:
					spanky_icons[i].SetActive(true);
					reward_values[i].textureGradient = 7;
					break;
				case 4:
					hollowbullet_icons[i].SetActive(true);
					reward_values[i].textureGradient = 7;
					break;
				case 5:
					radar_icons[i].SetActive(true);
					reward_values[i].textureGradient = 7;
					break;
				case 6:
					dogs_icons[i].SetActive(true);
					reward_values[i].textureGradient = 0;
					break;
			}
			reward_values[i].text = DeadHunter.daily_reward_value[d] + "";
			reward_values[i].Commit();
		}
	}

	void getReward(){
		DeadHunter.is_ui_window_opened = false;
		DeadHunter.show_daily_reward = false;
		switch(DeadHunter.daily_reward_type[day]){
			case 1:
				moneycontrol mc = FindObjectOfType<moneycontrol>();
				// Money and gold are credited only if a controller exists in the scene.
				if(mc) mc.sumacoins(DeadHunter.daily_reward_value[day],true);
				break;
			case 2:
				goldcontrol gc = FindObjectOfType<goldcontrol>();
				if(gc) gc.sumacoins(DeadHunter.daily_reward_value[day],false);
				break;
			case 3:
				// The other types add the value to a saved counter that defaults to 0.
				int spankys = SaveLoadData.loadInt("spankys", 0);
				int new_spankys = spankys + DeadHunter.daily_reward_value[day];
				SaveLoadData.saveInt("spankys",new_spankys,false);
				break;
			case 4:
				int bullets = SaveLoadData.loadInt("bullets_hollow", 0);
				int new_bullets = bullets + DeadHunter.daily_reward_value[day];
				SaveLoadData.saveInt("bullets_hollow",new_bullets,false);
				break;
			case 5:
				int radars = SaveLoadData.loadInt("radarcells", 0);
				int new_radar = radars + DeadHunter.daily_reward_value[day];
				SaveLoadData.saveInt("radarcells",new_radar,false);
				break;
			case 6:
				int dog = SaveLoadData.loadInt("dogs_received", 0);
				int new_dog = dog + DeadHunter.daily_reward_value[day];
				SaveLoadData.saveInt("dogs_received",new_dog,false);
				break;
		}
		// Refreshes every consumable display so the new counts appear.
		ui_consumibles[] ucs = FindObjectsOfType<ui_consumibles>();
		foreach(ui_consumibles uc in ucs) uc.update_values();

		Metricas.flurry_logDailyReward(day);
		if(DeadHunter.sendGA){
			string dayDaily = day.ToString();
		}
		gameObject.SetActive(false);
	}

	void Update () {
	}

	long convert_seconds(DateTime mytime){
		DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0); // UTC
		TimeSpan span = mytime - epoch; // returns something like "30-03-2016 13:00:00 - 01-01-1970 00:00:00"
		// A span of 1 day and 2 hours gives 86400 + 7200 = 93600.
		return span.Days*86400 + span.Hours*3600 + span.Minutes*60 + span.Seconds; // returns seconds since epoch
	}
}
