/*
 * Leaves the weapon trial: marks it as passed, sets hearts to 9, resets mission progress to map 1,
 * mission 1, saves map 1 as selected and loads the main scene.
 */
using UnityEngine;

public class TrialFinalUI : MonoBehaviour
{
	public TrialFinalUI()
	{
	}

	public void go_to_main_menu()
	{
		DeadHunter.HasPassFirstWeaponTrialScene = true;
		EncryptedPlayerPrefs.SetInt("actual_hearts", 9);
		LoadMission.last_map_played = 1;
		LoadMission.last_number_mission_played = 1;
		LoadMission.last_mission_number_selected = 0;
		LoadMission.number_mission = 1;
		SaveLoadData.saveInt("last_map_selected", 1, false);
		Application.LoadLevel("main");
	}
}
