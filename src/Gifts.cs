/*
 * Grants one-time weapon gifts and runs a time-limited weapon reward, reading and writing progress
 * through SaveLoadData and PlayerPrefs. Each method works on its own. UnlockM16WelcomeGift reports
 * through GiftOpened whether it showed its prefab. UnlockFireStorm either shows its reward prefab
 * or, once the stored end time has passed, restores the prior primary weapon and weapon 24 state.
 */
using UnityEngine;
using System;

public class Gifts
{
	private bool giftOpened;
	public bool GiftOpened{ get{return giftOpened;}}

	public void UnlockUPM5ForFree()
	{
		// Runs only while the PlayerPrefs flag is 0 and weapon 27 is still locked; weapon 27
		// unlocks when the paid flag and weapons 2 and 6 are all 1.
		if(PlayerPrefs.GetInt ("gifm16", 0) == 0 && SaveLoadData.loadInt ("weapon_27_unlocked", 0) == 0)
		{
			int usuarioPago		= SaveLoadData.loadInt("usuarioPago", 0);
			int isWeapon2		= SaveLoadData.loadInt("weapon_2_unlocked", 0);
			int isWeapon6		= SaveLoadData.loadInt("weapon_6_unlocked", 0);
			
			if(usuarioPago == 1 && isWeapon2 == 1 && isWeapon6 == 1)
			{
				SaveLoadData.saveInt("weapon_27_unlocked", 1, false);
			}
		}
	}

	public void UnlockM16WelcomeGift()
	{
		// Reset first so GiftOpened is false whenever the gift is not granted on this call.
		giftOpened = false;

		if ( DeadHunter.ALLOW_M16GIFT ) {
			var isWeapon2		= SaveLoadData.loadInt("weapon_2_unlocked", 0);
			var lastDayOpened	= SaveLoadData.loadInt("last_diary_day_unblocked_1", 0);

			if(isWeapon2 == 0 && lastDayOpened >= 3)
			{
				SaveLoadData.saveInt("id_arma_secundaria", 2, false);
				SaveLoadData.saveInt("weapon_2_unlocked", 1, false);
				WeaponsManager.id_arma_secundaria = 2;

				GameObject gift = GameObject.Instantiate(Resources.Load("Prefabs/ui_welcomeGift")) as GameObject;
				giftOpened = true;
			}
		}
	}

	public void UnlockFireStorm()
	{
		if(PlayerPrefs.HasKey("appoxeefirestorm_datefin"))
		{
			int appoxeefirestorm_datefin= PlayerPrefs.GetInt("appoxeefirestorm_datefin");
			int datenow = (int) ConvertTime.convert_seconds(DateTime.Now);

            Debug.Log("APPOXEE FIRESTORM REWARD.  DATENOW:" + datenow + "   //    INSTALL APPOXEE:" + appoxeefirestorm_datefin + "  dif:" + (appoxeefirestorm_datefin-datenow));


            // The comparison is inclusive: with both values at 1000 the reward prefab still
            // appears, while at 1001 the reward ends.
            if (datenow <= appoxeefirestorm_datefin)
			{
				GameObject gift = GameObject.Instantiate(Resources.Load("Prefabs/ui_appoxee_firestormgif")) as GameObject;
			}
			else
			{
                
				PlayerPrefs.DeleteKey("appoxeefirestorm_datefin");

				int arma = SaveLoadData.loadInt("lastweaponprimaria", 0);

				SaveLoadData.saveInt("id_arma_primaria", arma, false);
				SaveLoadData.saveInt("id_arma_selected", arma, false);

				if(SaveLoadData.loadInt("poseiaarma24", 0) == 0)
					SaveLoadData.saveInt("weapon_24_unlocked", 0, false);
				
				WeaponsManager.id_arma_primaria = arma;

				string status_weapon_24_power 		= "status_weapon_24_power";
				string status_weapon_24_stability	= "status_weapon_24_stability";
				string status_weapon_24_capacity	= "status_weapon_24_capacity";
				string status_weapon_24_zoom		= "status_weapon_24_zoom";

				// Each weapon 24 stat is restored from its pre_ copy, defaulting to 0 when none
				// was saved.
				SaveLoadData.saveInt(status_weapon_24_power, SaveLoadData.loadInt("pre_status_weapon_24_power", 0), true);
				SaveLoadData.saveInt(status_weapon_24_stability, SaveLoadData.loadInt("pre_status_weapon_24_stability", 0), true);
				SaveLoadData.saveInt(status_weapon_24_capacity, SaveLoadData.loadInt("pre_status_weapon_24_capacity", 0), true);
				SaveLoadData.saveInt(status_weapon_24_zoom, SaveLoadData.loadInt("pre_status_weapon_24_zoom", 0), true);
			}
		}
	}
}
