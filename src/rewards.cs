/*
 * Runs start-of-session reward checks from PlayerPrefs and SaveLoadData. It tracks consecutive
 * login days against DeadHunter.actualday, spawns reward UI prefabs from Resources and sets
 * DeadHunter's coin and secret-box multipliers. The explorer and daily paths exclude each other
 * through the newRewardExplorer pref. RewardShown reports whether a prefab was spawned; only
 * DoDailyRewardLogic resets it, so calling it after DoAppoxeeRewardLogic would clear a true value
 * set there.
 */
using UnityEngine;
using System;

public class Rewards {

	bool rewardShown = false;
	public bool RewardShown { get { return rewardShown; } }

	public void DoExplorerRewardLogic()
	{
		int newRewardExplorer = PlayerPrefs.GetInt("newRewardExplorer", 0);
		string lastplay = SaveLoadData.loadInt("last_map_unblocked", 1) + ""+SaveLoadData.loadInt("last_type_mission_unblocked", 1)+""+SaveLoadData.loadInt("last_mission_number_unblocked", 1);
		
		if(newRewardExplorer == 1)
		{
			bool isnewday = false;
			
			//*** THIS IS ONLY FOR FIRST TIME COUNT USERS *** ADD DAY ZERO
			if( lastplay == "116" && !PlayerPrefs.HasKey("nlastdayloggedv2") )
			{
				// Zero first and last days make dia_sig equal to today's day count, so for any
				// count above 1 the reset branch starts a new streak at today, while isnewday
				// still shows the prefab.
				PlayerPrefs.SetInt("nlastdayloggedv2", 0);
				PlayerPrefs.SetInt("firstdayloggedv2", 0);
				isnewday = true;
			}
			
			int daysfrom2000 = DeadHunter.actualday;
		
			// Streak step: a gap of exactly one day extends the streak, a larger gap restarts it
			// at today, and a zero or negative gap changes nothing.
			int dia_sig = (daysfrom2000 - PlayerPrefs.GetInt("nlastdayloggedv2", 0) );
			
			if(dia_sig == 1)
			{
				PlayerPrefs.SetInt("nlastdayloggedv2", daysfrom2000);
				isnewday = true;
			}
			else if(dia_sig > 1)
			{
				PlayerPrefs.SetInt("firstdayloggedv2", daysfrom2000);
				PlayerPrefs.SetInt("nlastdayloggedv2", daysfrom2000);
			}
			
			// Example: first day 100, last day 102 and today 103 give dia_sig 1 and dayslogged 3;
			// if today were 105 instead, both keys restart at 105 and dayslogged becomes 0.
			DeadHunter.dayslogged = daysfrom2000 - PlayerPrefs.GetInt("firstdayloggedv2", 0);//if 0 then that will be the first day, then 1,2,3 ...5 then 1
			
			// A restarted streak does not set isnewday, so no explorer prefab appears on that day.
			if(isnewday)
			{
				if( DeadHunter.dayslogged <= 5 )//cycle
				{
					GameObject goExplorer = GameObject.Instantiate(Resources.Load("Prefabs/ui_ticketsdailyExplorer")) as GameObject;

				}
			}
			
			Debug.Log("HOY ES EL DIA: "+daysfrom2000+" Y EL PRIMER DIA QUE ME LOGUEE ES: "+ PlayerPrefs.GetInt("firstdayloggedv2", 0)+"   DIAS LOGUEADO CONSECUTIVAMENTE: "+DeadHunter.dayslogged );
		}
	}
	
	public void DoDailyRewardLogic(bool giftOpened)
	{
		rewardShown = false;
		int newRewardExplorer = PlayerPrefs.GetInt("newRewardExplorer", 0);
		int newRewards = PlayerPrefs.GetInt("newnewRewards", 0);
		string lastplay = SaveLoadData.loadInt("last_map_unblocked", 1) + ""+SaveLoadData.loadInt("last_type_mission_unblocked", 1)+""+SaveLoadData.loadInt("last_mission_number_unblocked", 1);
		
		if(newRewardExplorer == 0)
		{
			if(newRewards == 1)
			{
				//*** THIS IS ONLY FOR FIRST TIME COUNT USERS *** ADD DAY ZERO
				if( lastplay == "116" && !PlayerPrefs.HasKey("nlastdaylogged") )
				{
					PlayerPrefs.SetInt("nlastdaylogged", 0);
					PlayerPrefs.SetInt("firstdaylogged", 0);
					// This also seeds lastgencoins with the current time shifted back six hours,
					// in ConvertTime seconds.
					int dateToday = (int)ConvertTime.convert_seconds(System.DateTime.Now.AddHours( -6.0f ) );			
					PlayerPrefs.SetInt("lastgencoins", dateToday);
				}
				
				int daysfrom2000 = DeadHunter.actualday;
				
				Debug.Log("0 HOY ES EL DIA: "+daysfrom2000+" Y EL PRIMER DIA QUE ME LOGUEE ES: "+ PlayerPrefs.GetInt("firstdaylogged", 0)+"   DIAS LOGUEADO CONSECUTIVAMENTE: "+DeadHunter.dayslogged );
				
				// Same streak rule as the explorer path, kept in separate keys and spawning no
				// prefab.
				int dia_sig = (daysfrom2000 - PlayerPrefs.GetInt("nlastdaylogged", 0) );
				
				if(dia_sig == 1)
				{
					PlayerPrefs.SetInt("nlastdaylogged", daysfrom2000);
				}
				else if(dia_sig > 1)
				{
					PlayerPrefs.SetInt("firstdaylogged", daysfrom2000);
					PlayerPrefs.SetInt("nlastdaylogged", daysfrom2000);
				}
				
				DeadHunter.dayslogged = daysfrom2000 - PlayerPrefs.GetInt("firstdaylogged", 0);//if 0 then that will be the first day, then 1,2,3 ...5 then 1
				Debug.Log("1 HOY ES EL DIA: "+daysfrom2000+" Y EL PRIMER DIA QUE ME LOGUEE ES: "+ PlayerPrefs.GetInt("firstdaylogged", 0)+"   DIAS LOGUEADO CONSECUTIVAMENTE: "+ DeadHunter.dayslogged );
				
			}
			else
			{
				int nuevoRewards = PlayerPrefs.GetInt("nuevoRewards", 0);
				// Raises show_daily_reward for this fixed progress string; otherwise the value
				// already held in DeadHunter is used.
				if(lastplay == "117" && nuevoRewards == 1)
				{
					DeadHunter.show_daily_reward = true;
				}
				
				// An opened gift overrides the flag set above.
				if(giftOpened)
					DeadHunter.show_daily_reward = false;
				
				if( DeadHunter.show_daily_reward ) //the old system
				{
					if(nuevoRewards == 1)
					{
						// new_daily_reward_shown limits the five-day prefab to one spawn while
						// that flag stays set.
						if( !DeadHunter.new_daily_reward_shown )
						{
							bool isopen2 = ((SaveLoadData.loadInt("weapon_22_unlocked", 0) == 1) ? true : false);
							bool isopen3 = ((SaveLoadData.loadInt("weapon_5_unlocked", 0) == 1) ? true : false);
						
							// With both weapon unlock keys at 1, the method returns without
							// spawning and leaves rewardShown false.
							if(isopen2 && isopen3)
								return;
						
							GameObject go2 = GameObject.Instantiate(Resources.Load("Prefabs/ui_ticketsdaily5days")) as GameObject;
							go2.name = "DAILY REWARD";
							DeadHunter.new_daily_reward_shown = true;
							rewardShown = true;
						}
				
					}
					else
					{
						// Players without nuevoRewards get the older single daily-reward prefab.
						GameObject go = GameObject.Instantiate(Resources.Load("Prefabs/ui_dailyreward")) as GameObject;
						go.name = "DAILY REWARD";
						rewardShown = true;
					}
				}		
			}
		}
	}

	void oldRewardLogic()
	{
	}
	
	public void DoAppoxeeRewardLogic()
	{
		DeadHunter.multiplier_coins = SaveLoadData.loadInt("multiplier_coins", 1);
		DeadHunter.multiplier_secretbox = SaveLoadData.loadInt("multiplier_secretbox", 1);
		// APPOXEE
		if(DeadHunter.PUSH_active)
		{
			GameObject go = GameObject.Instantiate(Resources.Load("Prefabs/ui_appoxee_reward")) as GameObject;
			
			// Clearing the flag stops a second spawn until PUSH_active is set again.
			DeadHunter.PUSH_active = false;
			rewardShown = true;
		}
		
		if(PlayerPrefs.HasKey("appoxeedouble_datefin"))
		{
			int nextday = PlayerPrefs.GetInt("appoxeedouble_datefin");
			int datenow = (int)ConvertTime.convert_seconds(System.DateTime.Now);
			Debug.Log("APPOXEE DOUBLE REWARD.  DATENOW:"+datenow+"   //    INSTALL APPOXEE:"+nextday+"  dif:"+(nextday-datenow));
			// The stored end and now are both in ConvertTime seconds; until now passes the end,
			// coins are doubled.
			if(datenow <= nextday)
			{
				GameObject appxee = GameObject.Instantiate(Resources.Load("Prefabs/ui_appoxee_doblerewardui")) as GameObject;
				DeadHunter.multiplier_coins = 2;
			}
			else// borramos el key
			{
				// After expiry the key is removed, and coins drop to 1 unless the saved multiplier
				// is 2.
				PlayerPrefs.DeleteKey("appoxeedouble_datefin");
				if( SaveLoadData.loadInt("multiplier_coins", 1) != 2 )
					DeadHunter.multiplier_coins = 1;
			}
		}
	}
}
