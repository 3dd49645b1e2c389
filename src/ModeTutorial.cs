/*
 * Drives step-by-step tutorials for gameplay and for the main, upgrade and missions menu scenes by
 * hiding and showing scene UI objects and the step panels held in the steps_* arrays. Each
 * Activar* entry method checks mode flags (and, for the menus, the loaded scene name), looks up
 * that scene's objects with GameObject.Find, and then starts the first step, picked by a tutorial
 * number where one is passed. Steps advance either by polling through Invoke/InvokeRepeating
 * (raycasts, slider values, player position) or by subscribing the next step to a tk2dUIItem
 * press. The button_item field holds whichever item is currently awaited. Pauses come from
 * AutoFireCS.isfiring, frozen mutant animations or a zero Time.timeScale, and a later step undoes
 * them, while handlers on AutoFireCS.OnEndGame unsubscribe themselves and clear the current
 * stage's pending work.
 */
using UnityEngine;

public class ModeTutorial : MonoBehaviour {
	/// <summary>
	/// In-game HUD references. GetComponentes overwrites these from fixed scene paths, so Inspector
	/// values only matter until it runs.
	/// </summary>
	public GameObject btn_extras;
	public GameObject btn_extras_spankys;
	public GameObject btn_extras_hollowbullets;
	public GameObject btn_extras_dogs;
	public GameObject btn_extras_radar;
	public GameObject btn_fire;
	public GameObject btn_left;
	public GameObject btn_right;
	public GameObject btn_pause;
	public GameObject btn_slider;
	public GameObject btn_swap;
	public GameObject btn_zoom;
	public GameObject ui_panelbalas;
	public GameObject ui_zombies;
	public GameObject ui_mirilla;

	public GameObject main_screen_ui_powerups_dogs;
	public GameObject main_screen_ui_powerups_spankys;
	public GameObject main_screen_ui_powerups_hollowbulltes;
	public GameObject main_screen_ui_powerups_missiles;
	public GameObject main_screen_ui_powerups_radar;
	public GameObject main_screen_ui_loginfb;
	public GameObject main_screen_ui_starterpack;

	public GameObject main_screen_btn_siguiente;
	public GameObject main_screen_btn_mejorar;

	public GameObject missions_screen_btn_notas;
	/// <summary>
	/// Private and filled only by GetComponentesMissionScreen. Start and HandleButtonDownEvent both
	/// read it.
	/// </summary>
	GameObject missions_screen_btn_siguiente;
	MissionControl missionsScreen;

	public GameObject improve_screen_btn_potencia;
	public GameObject improve_screen_btn_estabilidad;
	public GameObject improve_screen_btn_zoom;
	public GameObject improve_screen_btn_capacidad;

	AutoFireCS myautofire;
	createmutantes mycreatemutantes;
	/// <summary>
	/// Shared hit result for both scan methods. Each cast overwrites it, and a miss leaves its
	/// transform null, which is what the scans test.
	/// </summary>
	RaycastHit hitInfo;
	public LayerMask HitLayers;

	/// <summary>
	/// Step panels shown one at a time. The gameplay steps use indices 0, 1, 2, 3, 5, 6, 7, 8 and
	/// 9, so the array must be at least ten long for every tutorial to run.
	/// </summary>
	public GameObject[] steps_games;
	public GameObject[] steps_menu_main;
	public GameObject[] steps_menu_improve;
	public GameObject[] steps_menu_missions;

	public GameObject cam_tut_spankys;
	public GameObject ishuman;
	public GameObject remember_zoom;
	/// <summary>
	/// The item whose press the current step is waiting for. A step must unsubscribe its handler
	/// from this item before reassigning the field, or the old subscription can no longer be
	/// reached from here.
	/// </summary>
	public tk2dUIItem button_item;
	private float value_to_check;
	private string actual_delegate_action;

	public GameObject leftmovemark;
	public GameObject rightmovemark;

	/// <summary>
	/// Latch so freeze_zombie freezes animations at most once per component instance.
	/// </summary>
	bool tuto1freeze;

	bool raycasting;

	void Start() {
		// Joins three saved progress counters as text. With nothing saved each loads 1, giving
		// "111". Map 1, type 1, mission 2 gives "112", the only value that arms the missions
		// button below.
		string referenceMissionString=(string)(SaveLoadData.loadInt("last_map_unblocked",1)+""+ SaveLoadData.loadInt("last_type_mission_unblocked",1)+""+ SaveLoadData.loadInt("last_mission_number_unblocked",1));
		if (Application.loadedLevelName == "missions" && referenceMissionString=="112") {
			GetComponentesMissionScreen();
			if(missions_screen_btn_siguiente) {
				// This local hides the button_item field, so the field is left unchanged here.
				tk2dUIItem button_item = missions_screen_btn_siguiente.GetComponent<tk2dUIItem>();
				if(button_item) {
					// HandleButtonDownEvent removes this subscription itself on its first release,
					// so the handler fires once.
					button_item.OnUp += HandleButtonDownEvent;
				
				}
			
			}

		}



	}


	void OnDisable() {
		

		// Stops only the scan started by InvokeRepeating under this name when the component is
		// disabled.
		CancelInvoke("raycastzombies_tutorial");

	}

	/// <summary>
	/// OnEndGame handler registered by GetComponentes. It hides every non-null step panel and then
	/// unsubscribes, so one registration gives one run.
	/// </summary>
	void final_tut_game() {
		foreach(GameObject s in steps_games) {
			if(s) {

				s.SetActive(false);
			}

		}

		myautofire.OnEndGame -= final_tut_game;
	}

	/// <summary>
	/// Must run before any step that hides HUD objects, because GameObject.Find returns only active
	/// objects. ActivarTutorialGame calls it before dispatching. Each call adds another OnEndGame
	/// subscription, and an AutoFireCS must exist in the scene or the += throws.
	/// </summary>
	public void GetComponentes() {
		myautofire=GameObject.FindObjectOfType<AutoFireCS>();
		mycreatemutantes=GameObject.FindObjectOfType<createmutantes>();
		btn_extras=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_extras");
		btn_extras_spankys=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_extras/btn_slowmotion");
		btn_extras_hollowbullets=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_extras/btn_bullethollow");
		btn_extras_dogs=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_extras/btn_dogs");
		btn_extras_radar=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_extras/btn_radar");

		btn_fire=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_fire");
		btn_left=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_left");
		btn_right=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_right");
		btn_pause=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_pause");
		btn_slider=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_slider");
		btn_swap=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_swap");
		btn_zoom=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/btn_zoom");
		ui_panelbalas=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/ui_panelbalas");
		ui_zombies=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/ui_rightup");
		ui_mirilla=GameObject.Find("PlayerAndCamerasPrefab/CameraGUI/gui_mirilla");

		// Subscribes the end-of-game cleanup so that leftover step panels are hidden when the
		// match ends.
		myautofire.OnEndGame +=final_tut_game;
	}

	public void GetComponentesMainScreen() {
		main_screen_ui_powerups_dogs=GameObject.Find("UI/ui_downcenter/ui_dogs");
		main_screen_ui_powerups_spankys=GameObject.Find("UI/ui_downcenter/ui_spanky");
		main_screen_ui_powerups_hollowbulltes=GameObject.Find("UI/ui_downcenter/ui_bullethollow");
		main_screen_ui_powerups_missiles=GameObject.Find("UI/ui_downcenter/ui_missiles");
		main_screen_ui_powerups_radar=GameObject.Find("UI/ui_downcenter/ui_radar");
		main_screen_ui_loginfb=GameObject.Find("UI/ui_FACEBOOK");
		main_screen_ui_starterpack=GameObject.Find("UI/ui_starterpack");

		main_screen_btn_siguiente=GameObject.Find("UI/ui_downcenter/button_fire");
		main_screen_btn_mejorar=GameObject.Find("UI/ui_weaponna/button_mejorarweapon");
	}

	public void GetComponentesImproveScreen() {
		improve_screen_btn_potencia=GameObject.Find("UI/ui_BarPotencia/button_upgrade");
		improve_screen_btn_estabilidad=GameObject.Find("UI/ui_BarEstabilidad/button_upgrade");
		improve_screen_btn_zoom=GameObject.Find("UI/ui_BarZoom/button_upgrade");
		improve_screen_btn_capacidad=GameObject.Find("UI/ui_BarCapacidad/button_upgrade");
	}

	public void GetComponentesMissionScreen() {
		missions_screen_btn_notas=GameObject.Find("UI/button_NOTES");
		missions_screen_btn_siguiente=GameObject.Find("UI/ui_downcenter/button_fire");
		missionsScreen=GameObject.FindObjectOfType<MissionControl>();
	}

	/// <summary>
	/// Returns at once in level-test or extreme mode. Otherwise it saves showtut as tutorial_status
	/// before dispatching. A number with no case, such as 9, is still saved, but no step runs.
	/// </summary>
	public void ActivarTutorialGame(int showtut) {
		if(DeadHunter.MODE_LEVEL_TEST || DeadHunter.MODE_EXTREME) return;
		GetComponentes();
		DeadHunter.tutorial_status=showtut;
		SaveLoadData.saveInt("tutorial_status",DeadHunter.tutorial_status);
		switch(showtut) {
		case 1:
			
			tutorial_game_1_1();
			break;
		case 2:
			tutorial_game_2_1();
			break;
		// Variant of tutorial 2 that first moves the secret boxes to fixed positions.
		case 22:

			tutorial_game_2_1B();
			break;

		case 3:
			tutorial_game_3_1();
			break;
		case 4:
			tutorial_game_4_1();
			break;
		case 5:
			tutorial_game_5_1();
			break;
		case 6:
			tutorial_game_6_1();
			break;
		case 7:
			tutorial_game_7_1();
			break;
		case 8:
			tutorial_game_8_1();
			break;

		}
	}

	/// <summary>
	/// Runs only on the "main" scene and outside extreme mode. Numbers other than 1 to 4 do nothing
	/// after the lookup.
	/// </summary>
	public void ActivarTutorialMenu(int showtut) {
		if(DeadHunter.MODE_EXTREME) return;
		if(Application.loadedLevelName!="main" ) return;
		GetComponentesMainScreen();

		switch(showtut) {
		case 1:

			tutorial_main_screen_1_1();
			break;
		case 2:
			tutorial_main_screen_2_1();
			break;
		case 3:

			tutorial_main_screen_3_1();
			break;
		case 4:

			tutorial_main_screen_4_1();
			break;
		}
		
		
	}

	public void ActivarTutorialImprove() {
		if(DeadHunter.MODE_EXTREME) return;
		if(Application.loadedLevelName!="improveweapon" ) return;
		GetComponentesImproveScreen();
		tutorial_improve_screen_1_1();

	}

	public void ActivarTutorialMissions(int showtut) {
		if(DeadHunter.MODE_EXTREME) return;
		if(Application.loadedLevelName!="missions" ) return;
		GetComponentesMissionScreen();

		switch(showtut) {
		case 1:
			
			tutorial_missions_screen_1_1();
			break;
		case 2:
			
			tutorial_missions_screen_2_1();
			break;
		}

	}

	/// <summary>
	/// Marks a UI window as open and hides the notes button, then goes straight on to the next
	/// step, so panel 0 is hidden and panel 1 is shown right away.
	/// </summary>
	void tutorial_missions_screen_1_1() {
		DeadHunter.is_ui_window_opened=true;
		if(missions_screen_btn_notas) missions_screen_btn_notas.SetActive(false);

		tutorial_missions_screen_1_2();

	}

	void press_tutorial_missions_screen_1_1() {

		tutorial_missions_screen_1_2();

	}

	/// <summary>
	/// Needs at least two entries in steps_menu_missions.
	/// </summary>
	void tutorial_missions_screen_1_2() {
		steps_menu_missions[0].SetActive(false);
		steps_menu_missions[1].SetActive(true);

	}

	void tutorial_missions_screen_2_1() {

		if(missions_screen_btn_notas) missions_screen_btn_notas.SetActive(false);
	}

	/// <summary>
	/// Start of a linear chain: each later step hides panel n-1 and shows panel n, and 1_5 hides
	/// the last panel and clears the window flag. steps_menu_improve needs four entries.
	/// </summary>
	void tutorial_improve_screen_1_1() {
		DeadHunter.is_ui_window_opened=true;
		steps_menu_improve[0].SetActive(true);
	}

	void tutorial_improve_screen_1_2() {
		steps_menu_improve[0].SetActive(false);
		steps_menu_improve[1].SetActive(true);

	}



	void tutorial_improve_screen_1_3() {
		steps_menu_improve[1].SetActive(false);
		steps_menu_improve[2].SetActive(true);

	}

	void tutorial_improve_screen_1_4() {
		steps_menu_improve[2].SetActive(false);
		steps_menu_improve[3].SetActive(true);

	}

	void tutorial_improve_screen_1_5() {
		steps_menu_improve[3].SetActive(false);
		DeadHunter.is_ui_window_opened=false;

	}



	/// <summary>
	/// Hides all power-up, login and starter-pack widgets on the main screen, each one null-checked
	/// because Find may have missed it. It then advances to 1_2.
	/// </summary>
	void tutorial_main_screen_1_1() {
		DeadHunter.is_ui_window_opened=true;
		if(main_screen_ui_powerups_dogs) main_screen_ui_powerups_dogs.SetActive(false);
		if(main_screen_ui_powerups_spankys) main_screen_ui_powerups_spankys.SetActive(false);
		if(main_screen_ui_powerups_hollowbulltes) main_screen_ui_powerups_hollowbulltes.SetActive(false);
		if(main_screen_ui_powerups_missiles) main_screen_ui_powerups_missiles.SetActive(false);
		if(main_screen_ui_powerups_radar) main_screen_ui_powerups_radar.SetActive(false);
		if(main_screen_ui_loginfb) main_screen_ui_loginfb.SetActive(false);
		if(main_screen_ui_starterpack) main_screen_ui_starterpack.SetActive(false);

		tutorial_main_screen_1_2();

	}

	void press_tutorial_main_screen_1_1() {
		tutorial_main_screen_1_2();
	}

	/// <summary>
	/// Net effect: the flag ends true if the next button has a tk2dUIItem and false if it has none.
	/// main_screen_btn_siguiente must be non-null, or GetComponent throws.
	/// </summary>
	void tutorial_main_screen_1_2() {
		DeadHunter.is_ui_window_opened=false;
		tk2dUIItem button_item = main_screen_btn_siguiente.GetComponent<tk2dUIItem>();
		if(button_item) {
			DeadHunter.is_ui_window_opened=true;
			// Clears this button's dont_work_if_ui_window_opened at the same moment the flag is
			// set.
			button_item.dont_work_if_ui_window_opened=false;
		}

		steps_menu_main[0].SetActive(false);
		steps_menu_main[1].SetActive(true);

	}

	void tutorial_main_screen_2_1() {
		if(main_screen_ui_powerups_dogs) main_screen_ui_powerups_dogs.SetActive(false);
		if(main_screen_ui_powerups_spankys) main_screen_ui_powerups_spankys.SetActive(false);
		if(main_screen_ui_powerups_hollowbulltes) main_screen_ui_powerups_hollowbulltes.SetActive(false);
		if(main_screen_ui_powerups_missiles) main_screen_ui_powerups_missiles.SetActive(false);
		if(main_screen_ui_powerups_radar) main_screen_ui_powerups_radar.SetActive(false);
		if(main_screen_ui_loginfb) main_screen_ui_loginfb.SetActive(false);
		// Unlike step 1_1, this step shows the starter pack and does not touch the window flag.
		if(main_screen_ui_starterpack) main_screen_ui_starterpack.SetActive(true);
	}

	void tutorial_main_screen_3_1() {
		steps_menu_main[2].SetActive(true);
		if(main_screen_ui_powerups_dogs) main_screen_ui_powerups_dogs.SetActive(false);
		if(main_screen_ui_powerups_spankys) main_screen_ui_powerups_spankys.SetActive(false);
		if(main_screen_ui_powerups_hollowbulltes) main_screen_ui_powerups_hollowbulltes.SetActive(false);
		if(main_screen_ui_powerups_missiles) main_screen_ui_powerups_missiles.SetActive(false);
		if(main_screen_ui_powerups_radar) main_screen_ui_powerups_radar.SetActive(false);
		if(main_screen_ui_loginfb) main_screen_ui_loginfb.SetActive(false);
		if(main_screen_ui_starterpack) main_screen_ui_starterpack.SetActive(true);
		// Same arrangement as 1_2, applied to the upgrade button. main_screen_btn_mejorar must
		// have been found.
		tk2dUIItem button_item = main_screen_btn_mejorar.GetComponent<tk2dUIItem>();
		if(button_item) {
			DeadHunter.is_ui_window_opened=true;
			button_item.dont_work_if_ui_window_opened=false;
		}
	}

	void tutorial_main_screen_4_1() {
		if(main_screen_ui_powerups_dogs) main_screen_ui_powerups_dogs.SetActive(false);
		if(main_screen_ui_loginfb) main_screen_ui_loginfb.SetActive(false);
	}

	/// <summary>
	/// Runs only in the "room" scene. It hides the whole HUD, shows panel 0 and blocks weapon swap,
	/// then scans ten times a second until the aim lands on a non-human.
	/// </summary>
	void tutorial_game_1_1() {
		if(Application.loadedLevelName!="room" ) return;
		btn_extras.SetActive(false);
		btn_fire.SetActive(false);
		btn_left.SetActive(false);
		btn_right.SetActive(false);
		btn_pause.SetActive(false);
		btn_slider.SetActive(false);
		btn_swap.SetActive(false);
		btn_zoom.SetActive(false);
		ui_panelbalas.SetActive(false);
		
		ui_zombies.SetActive(false);

		steps_games[0].SetActive(true);

		myautofire.allow_swap_weapon=false;

		// Polls every 0.1 s. tutorial_game_1_2 cancels it by this name.
		InvokeRepeating("raycastzombies",0.1f,0.1f);
	}

	/// <summary>
	/// Sphere-casts with radius 1.5 and range 10000 along the player's forward axis against
	/// HitLayers. Only layer 8 hits with a PersonControl2 on their root count. A non-human hit
	/// hides the human marker and advances, a human hit shows the marker, and a full miss hides it.
	/// A hit on another layer leaves the marker unchanged.
	/// </summary>
	void raycastzombies() {
		Physics.SphereCast(myautofire.mytransform.position, 1.5f, myautofire.mytransform.forward, out hitInfo, 10000f, HitLayers.value);
		if (hitInfo.transform != null) {

			if(hitInfo.transform.gameObject.layer==8) {
				PersonControl2 mipersona=hitInfo.transform.root.GetComponent<PersonControl2>();
				if(mipersona) {
					if(!mipersona.ishuman) {
						if(ishuman.activeSelf) ishuman.SetActive(false);
						Debug.Log("has detectado al zombie");
						tutorial_game_1_2();
					} else {
						if (!ishuman.activeSelf) ishuman.SetActive(true);
					}

				}

			}

		} else {
			if(ishuman.activeSelf) ishuman.SetActive(false);
		}


	}

	/// <summary>
	/// Freezes all mutant animations the first time only.
	/// </summary>
	void freeze_zombie() {

		if(!tuto1freeze) {
			tuto1freeze=true;
			mycreatemutantes.freezeAllanimations();

		}
	}

	/// <summary>
	/// Stops the zombie scan so this step cannot run twice, then reveals zoom and waits for its
	/// release. The OnUp subscription calls tutorial_game_1_4 directly.
	/// </summary>
	void tutorial_game_1_2() {
		CancelInvoke("raycastzombies");
		btn_zoom.SetActive(true);
		steps_games[0].SetActive(false);
		steps_games[1].SetActive(true);
		button_item = btn_zoom.GetComponentInChildren<tk2dUIItem>();

		button_item.OnUp += tutorial_game_1_4;

	}

	void check_scrollbar() {
		// Schedules tutorial_game_1_3 one second after the zoom bar value passes 0.5.
		if(myautofire.scrollzoombar.Value>0.5f) Invoke("tutorial_game_1_3",1f);
	}

	void check_change_weapon_off() {
		btn_swap.SetActive(false);
	}

	/// <summary>
	/// Shows the slider and panel 2, then polls the zoom bar every 0.02 s through check_changezoom.
	/// </summary>
	void tutorial_game_1_3() {

		btn_slider.SetActive(true);
		steps_games[1].SetActive(false);
		steps_games[2].SetActive(true);

		button_item.OnUp-=tutorial_game_1_3;
		InvokeRepeating("check_changezoom",0.1f,0.02f);
	}

	void check_changezoom() {
		// Zooming back below 0.25 ends the poll and advances one second later. For example, 0.3
		// keeps polling and 0.2 advances.
		if(myautofire.scrollzoombar.Value<0.25f) {
			CancelInvoke("check_changezoom");
			Invoke("tutorial_game_1_4",1f);
		}
	}

	/// <summary>
	/// Cancels the zoom poll in case this step was reached by the zoom press instead. It hides
	/// panels 1 and 2, so it works from either path.
	/// </summary>
	void tutorial_game_1_4() {
		CancelInvoke("check_changezoom");
		btn_zoom.SetActive(true);
		btn_fire.SetActive(true);

		steps_games[1].SetActive(false);
		btn_slider.SetActive(true);
		steps_games[2].SetActive(false);
		steps_games[3].SetActive(true);
		// Unsubscribe from the zoom item before button_item is repointed at the fire button on the
		// next line but one.
		button_item.OnUp-=tutorial_game_1_4;
		button_item = btn_fire.GetComponentInChildren<tk2dUIItem>();

		button_item.OnDown += tutorial_game_1_5;
		// Undoes any earlier freezeAllanimations so the zombies move again.
		mycreatemutantes.UnfreezeAllanimations();
	}


	/// <summary>
	/// The first fire press releases the zombies and starts the human-warning scan at 40 checks a
	/// second.
	/// </summary>
	void tutorial_game_1_5() {
		mycreatemutantes.activarZombies();
		btn_zoom.SetActive(true);


		steps_games[3].SetActive(false);
		button_item.OnDown-=tutorial_game_1_5;

		InvokeRepeating("raycastzombies_tutorial",0.1f,0.025f);

	}

	void tutorial_game_2_1B() {

		GameObject secretbox=GameObject.Find("secretbox");
		GameObject secretbox2=GameObject.Find("secretbox2");

		// Fixed world positions for the secret boxes in this variant. Either box is skipped if it
		// is absent.
		if(secretbox) secretbox.transform.position=new Vector3(-22.0f,0f,11f);
		if(secretbox2) secretbox2.transform.position=new Vector3(10f,-4f,14.4f);

		tutorial_game_2_1();
	}


	/// <summary>
	/// Waits for a fire press, removes movement, extras and swap, and turns off every power-up flag
	/// on AutoFireCS before scanning for humans.
	/// </summary>
	void tutorial_game_2_1() {
		button_item = btn_fire.GetComponentInChildren<tk2dUIItem>();
		button_item.OnDown += check_tutorial_game_2_1;


		if(btn_right) btn_right.SetActive(false);
		if(btn_left) btn_left.SetActive(false);
		if(btn_extras) btn_extras.SetActive(false);
		if(btn_swap) btn_swap.SetActive(false);

		myautofire.allow_dogs=false;
		myautofire.allow_hollows=false;
		myautofire.allow_spankys=false;
		myautofire.allow_swap_weapon=false;
		myautofire.allow_radar=false;


		InvokeRepeating("raycastzombies_tutorial",0.1f,0.025f);

	}

	/// <summary>
	/// Unsubscribes first, so it judges only the first fire press. If the scope overlay is off,
	/// which means the player fired without zooming, it pauses the game and waits for a zoom press.
	/// If the overlay is on, the tutorial simply continues.
	/// </summary>
	void check_tutorial_game_2_1() {
		button_item.OnDown-=check_tutorial_game_2_1;
		if(!myautofire.gui_zoom_mirilla.enabled) {
			myautofire.isfiring=true;
			mycreatemutantes.freezeAllanimations();


			remember_zoom.SetActive(true);
			
			button_item = btn_zoom.GetComponentInChildren<tk2dUIItem>();
			button_item.OnDown += check_tutorial_game_2_1_B;
		}
	}

	/// <summary>
	/// Undoes the pause from check_tutorial_game_2_1 and hides the zoom reminder.
	/// </summary>
	void check_tutorial_game_2_1_B() {
		myautofire.isfiring=false;
		mycreatemutantes.UnfreezeAllanimations();


		remember_zoom.SetActive(false);
		
		button_item.OnDown-=check_tutorial_game_2_1_B;
	}

	/// <summary>
	/// Removes most of the HUD but allows weapon swapping, then pauses one second later to point at
	/// the swap button.
	/// </summary>
	void tutorial_game_3_1() {
		btn_fire.SetActive(false);

		btn_extras.SetActive(false);
		btn_pause.SetActive(false);
		btn_zoom.SetActive(false);
		btn_swap.SetActive(false);

		btn_right.SetActive(false);
		btn_left.SetActive(false);

		myautofire.allow_dogs=false;
		myautofire.allow_hollows=false;
		myautofire.allow_spankys=false;
		// Swap is allowed even while its button is hidden, so the button shown in 3_2 works when
		// it is pressed.
		myautofire.allow_swap_weapon=true;
		myautofire.allow_radar=false;

		Invoke("tutorial_game_3_2",1f);

		InvokeRepeating("raycastzombies_tutorial",0.1f,0.025f);

	}

	/// <summary>
	/// Pauses through isfiring and frozen animations, shows panel 6, and waits for the swap
	/// button's release.
	/// </summary>
	void tutorial_game_3_2() {
		myautofire.isfiring=true;
		mycreatemutantes.freezeAllanimations();
		btn_swap.SetActive(true);


		steps_games[6].SetActive(true);
		button_item = btn_swap.GetComponentInChildren<tk2dUIItem>();

		button_item.OnUp += tutorial_game_3_3;
		
	}

	/// <summary>
	/// Restores fire, pause and zoom and ends the swap step.
	/// </summary>
	void tutorial_game_3_3() {

		myautofire.isfiring=false;
		mycreatemutantes.UnfreezeAllanimations();
		btn_fire.SetActive(true);
		btn_pause.SetActive(true);
		btn_zoom.SetActive(true);
		steps_games[6].SetActive(false);

		button_item.OnUp-=tutorial_game_3_3;
	}

	/// <summary>
	/// Blocks movement and every power-up except weapon swap, which is left as it was, and only
	/// runs the human-warning scan.
	/// </summary>
	void tutorial_game_4_1() {
		btn_extras.SetActive(false);

		btn_right.SetActive(false);
		btn_left.SetActive(false);

		myautofire.allow_dogs=false;
		myautofire.allow_hollows=false;
		myautofire.allow_spankys=false;
		myautofire.allow_radar=false;
		
		InvokeRepeating("raycastzombies_tutorial",0.1f,0.025f);
	
	}

	/// <summary>
	/// Casts a thin ray from myautofire.player instead of a sphere. It shows the marker on a human
	/// hit and hides it only when nothing is hit. A zombie hit leaves the marker as it was.
	/// </summary>
	void raycastzombies_tutorial() {
		
		Physics.Raycast(myautofire.player.position, myautofire.player.forward, out hitInfo, 10000f, HitLayers.value);
		if (hitInfo.transform != null) {

			if(hitInfo.transform.gameObject.layer==8) {
				PersonControl2 mipersona=hitInfo.transform.root.GetComponent<PersonControl2>();
				if(mipersona && mipersona.ishuman) {
						
						if (!ishuman.activeSelf) ishuman.SetActive(true);

				}

			}

		} else {
			if(ishuman.activeSelf) ishuman.SetActive(false);
		}
	}

	/// <summary>
	/// Radar tutorial. It sets up radar as the only power-up, guarantees at least one stored radar
	/// cell, places the secret boxes, and after one second pauses the game to point at the radar
	/// button.
	/// </summary>
	void tutorial_game_8_1() {
		
		Invoke("tutorial_game_8_2",1f);

		btn_right.SetActive(false);
		btn_left.SetActive(false);
		btn_extras.SetActive(false);
		btn_pause.SetActive(false);
		btn_zoom.SetActive(false);
		btn_swap.SetActive(false);

		myautofire.allow_dogs=false;
		myautofire.allow_hollows=false;
		myautofire.allow_spankys=false;
		myautofire.allow_radar=true;
		int mycellsradar=SaveLoadData.loadInt("radarcells",0);
		// A missing key loads as 0 and is saved as 1. An existing positive count is kept.
		if(mycellsradar<=0) SaveLoadData.saveInt("radarcells",1);

		// Reloads power-up counts after the save above, so the granted cell is picked up.
		myautofire.update_powers_from_secretbox();

		// Registers the end-of-game handler that unsubscribes itself and cancels
		// tutorial_game_5_2.
		myautofire.OnEndGame +=OnDisable_tut_5_1;

		myautofire.open_question_powerups=false;

		GameObject secretbox=GameObject.Find("secretbox");
		GameObject secretbox2=GameObject.Find("secretbox2");

		// This tutorial's first box position differs from the one used in tutorial_game_2_1B. The
		// second box position is the same.
		if(secretbox) secretbox.transform.position=new Vector3(-17.0f,-3f,19f);
		if(secretbox2) secretbox2.transform.position=new Vector3(10f,-4f,14.4f);

		
		InvokeRepeating("raycastzombies_tutorial",0.1f,0.1f);

	}

	void tutorial_game_8_2() {

		btn_extras.SetActive(true);
		btn_extras_radar.SetActive(true);
		myautofire.allow_radar=true;

		myautofire.isfiring=true;
		// A zero timeScale also stalls every pending Invoke and InvokeRepeating until
		// tutorial_game_8_3 sets it back to 1.
		Time.timeScale=0f;

		steps_games[9].SetActive(true);
		button_item = btn_extras_radar.GetComponentInChildren<tk2dUIItem>();

		button_item.OnUp += tutorial_game_8_3;
	}

	/// <summary>
	/// Releasing the radar button resumes time and firing and hides panel 9.
	/// </summary>
	void tutorial_game_8_3() {
		myautofire.isfiring=false;
		Time.timeScale=1f;


		steps_games[9].SetActive(false);
		button_item.OnUp-=tutorial_game_8_3;
	}

	/// <summary>
	/// Power-up tutorial: a camera preview runs for 4 s, and at 5 s the game pauses to point at the
	/// slow-motion button. Thirty seconds after that press it pauses again for hollow bullets.
	/// </summary>
	void tutorial_game_5_1() {
		
		Invoke("tutorial_game_5_2",5f);

		if(cam_tut_spankys) {
			cam_tut_spankys.SetActive(true);
			Invoke("tutorial_game_5_hidecam",4f);
		}



		btn_fire.SetActive(false);
		btn_right.SetActive(false);
		btn_left.SetActive(false);
		btn_extras.SetActive(false);
		btn_pause.SetActive(false);
		btn_zoom.SetActive(false);
		btn_swap.SetActive(false);

		myautofire.allow_dogs=false;
		myautofire.allow_hollows=true;
		myautofire.allow_spankys=true;
		myautofire.allow_radar=false;
		int mycellsbullets=SaveLoadData.loadInt("bullets_hollow",0);
		int mycellsspankys=SaveLoadData.loadInt("spankys",0);
		// Grants one of each power-up only when the saved count is zero or below, so existing
		// stock is not topped up.
		if(mycellsspankys<=0) SaveLoadData.saveInt("spankys",1);
		if(mycellsbullets<=0) SaveLoadData.saveInt("bullets_hollow",1);

		myautofire.update_powers_from_secretbox();

		// The OnEndGame handler is swapped at each stage so it always undoes exactly that stage's
		// pending work: the invoke in 5_1 and 5_3, or the button subscription in 5_2 and 5_4.
		myautofire.OnEndGame	+=	OnDisable_tut_5_1;

		myautofire.open_question_powerups=false;

		InvokeRepeating("raycastzombies_tutorial",0.1f,0.025f);

	}

	void tutorial_game_5_hidecam() {
		if(cam_tut_spankys) cam_tut_spankys.SetActive(false);
	}

	
	/// <summary>
	/// End of game before step 5_2: drops the pending 5_2 call.
	/// </summary>
	void OnDisable_tut_5_1() {
		
		myautofire.OnEndGame-=OnDisable_tut_5_1;
		CancelInvoke("tutorial_game_5_2");
		
	}

	/// <summary>
	/// Freezes time and shows only the slow-motion extra. Because time is frozen, the press on that
	/// button is the only way forward.
	/// </summary>
	void tutorial_game_5_2() {
		btn_fire.SetActive(true);
		myautofire.isfiring=true;
		Time.timeScale=0f;

		steps_games[7].SetActive(true);
		btn_extras.SetActive(true);
		btn_extras_spankys.SetActive(true);
		btn_extras_dogs.SetActive(false);
		btn_extras_hollowbullets.SetActive(false);
		btn_extras_radar.SetActive(false);
		btn_pause.SetActive(false);
		button_item = btn_extras_spankys.GetComponentInChildren<tk2dUIItem>();

		button_item.OnUp += tutorial_game_5_3;

		// Moves to the stage-2 cleanup, which removes the button subscription instead.
		myautofire.OnEndGame-=OnDisable_tut_5_1;
		myautofire.OnEndGame  += OnDisable_tut_5_2;
	}

	/// <summary>
	/// End of game while waiting on the slow-motion button: removes that subscription.
	/// </summary>
	void OnDisable_tut_5_2() {
		
		myautofire.OnEndGame-=OnDisable_tut_5_2;
		button_item.OnUp-=tutorial_game_5_3;
		
	}

	/// <summary>
	/// Resumes time and schedules the hollow-bullet step 30 s later, registering the matching
	/// cleanup.
	/// </summary>
	void tutorial_game_5_3() {
		btn_pause.SetActive(true);
		btn_zoom.SetActive(true);
		btn_swap.SetActive(true);
		myautofire.isfiring=false;
		Time.timeScale=1f;

		steps_games[7].SetActive(false);
		button_item.OnUp-=tutorial_game_5_3;

		Invoke("tutorial_game_5_4",30f);

		myautofire.OnEndGame-=OnDisable_tut_5_2;
		myautofire.OnEndGame  += OnDisable_tut_5_3;
	}

	/// <summary>
	/// End of game during the 30 s wait: cancels the pending 5_4 call.
	/// </summary>
	void OnDisable_tut_5_3() {
		
		myautofire.OnEndGame-=OnDisable_tut_5_3;
		CancelInvoke("tutorial_game_5_4");
	}

	/// <summary>
	/// Pauses with isfiring and frozen animations rather than timeScale. It swaps the visible extra
	/// to hollow bullets and waits for its release.
	/// </summary>
	void tutorial_game_5_4() {

		btn_pause.SetActive(false);
		myautofire.isfiring=true;
		mycreatemutantes.freezeAllanimations();
		steps_games[8].SetActive(true);
		btn_extras_spankys.SetActive(false);
		btn_extras_hollowbullets.SetActive(true);

		button_item = btn_extras_hollowbullets.GetComponentInChildren<tk2dUIItem>();

		button_item.OnUp += tutorial_game_5_5;

		myautofire.OnEndGame-=OnDisable_tut_5_3;
		myautofire.OnEndGame += OnDisable_tut_5_4;
		
		
	}

	/// <summary>
	/// End of game while waiting on hollow bullets: removes that subscription.
	/// </summary>
	void OnDisable_tut_5_4() {
		
		myautofire.OnEndGame-=OnDisable_tut_5_4;
		button_item.OnUp-=tutorial_game_5_5;
	}

	/// <summary>
	/// Last stage. It restores play and shows both extras again. No OnEndGame handler stays
	/// registered after this, since 5_4's cleanup is the one that unregisters itself, and this
	/// stage adds none.
	/// </summary>
	void tutorial_game_5_5() {
		btn_pause.SetActive(true);
		myautofire.isfiring=false;
		mycreatemutantes.UnfreezeAllanimations();
		btn_extras_spankys.SetActive(true);
		steps_games[8].SetActive(false);

		
		button_item.OnUp-=tutorial_game_5_5;
	}

	/// <summary>
	/// Enables radar, hides dogs and checks fire presses for firing without zoom.
	/// </summary>
	void tutorial_game_6_1() {
		btn_extras_dogs.SetActive(false);

		myautofire.allow_dogs=false;
		btn_extras_radar.SetActive(true);
		
		myautofire.allow_radar=true;

		button_item = btn_fire.GetComponentInChildren<tk2dUIItem>();
		button_item.OnDown += check_tutorial_game_6_2;
	}

	/// <summary>
	/// Unlike check_tutorial_game_2_1, it stays subscribed until the player fires with the scope
	/// off. Zoomed shots keep the check armed for the next press.
	/// </summary>
	void check_tutorial_game_6_2() {
		if(!myautofire.gui_zoom_mirilla.enabled) {
			myautofire.isfiring=true;
			mycreatemutantes.freezeAllanimations();


			remember_zoom.SetActive(true);
			button_item.OnDown-=check_tutorial_game_6_2;
			button_item = btn_zoom.GetComponentInChildren<tk2dUIItem>();
			button_item.OnDown += check_tutorial_game_6_2_B;
		}
	}

	/// <summary>
	/// Undoes the pause and the zoom reminder, and ends the check.
	/// </summary>
	void check_tutorial_game_6_2_B() {
		myautofire.isfiring=false;
		mycreatemutantes.UnfreezeAllanimations();

			
		remember_zoom.SetActive(false);
		
		button_item.OnDown-=check_tutorial_game_6_2_B;
	}

	/// <summary>
	/// Movement tutorial. It locks movement, shows the left arrow after 0.5 s, waits until the
	/// player passes x &lt; -2.0, then waits for one remaining target and repeats the lesson to the
	/// right with x &gt; 7.7.
	/// </summary>
	void tutorial_game_7_1() {
		btn_pause.SetActive(false);
		btn_extras_dogs.SetActive(false);
		myautofire.allow_dogs=false;
		btn_right.SetActive(false);
		btn_left.SetActive(false);
		
		// Cleared in tuto7_posmove once the player has reached the left mark.
		myautofire.freezeMovingOnPlay=true;

		Invoke("showarrows",0.5f);
		

		InvokeRepeating("raycastzombies_tutorial",0.1f,0.025f);
	}

	void showarrows() {
		steps_games[5].SetActive(true);
		btn_right.SetActive(true);
		btn_left.SetActive(true);
		btn_zoom.SetActive(false);

		InvokeRepeating("tuto7_posmove",0.1f,0.1f);

		// Pulses the left button between its scale and 1.2 in a ping-pong loop to draw the eye.
		iTween.ScaleTo(btn_left, iTween.Hash("x", 1.2f
		                                     , "y", 1.2f
		                                     , "time", 0.5f
		                                     , "easetype", "linear"
		                                     , "looptype" , iTween.LoopType.pingPong));

		if(leftmovemark && rightmovemark) {
			leftmovemark.SetActive(true);
			rightmovemark.SetActive(false);
		}
	}

	/// <summary>
	/// Polled every 0.1 s. For example, x = -1.5 keeps waiting and x = -2.1 unlocks movement, ends
	/// the poll, advances and tweens the button back to 1.0.
	/// </summary>
	void tuto7_posmove() {
		if(myautofire.playerPOS.x<-2.0f) {
			myautofire.freezeMovingOnPlay=false;
			CancelInvoke("tuto7_posmove");
			tutorial_game_7_2();
			iTween.ScaleTo(btn_left, iTween.Hash("x", 1.0f
			                                     , "y", 1.0f
			                                     , "time", 0.5f
			                                     , "easetype", "linear"
			                                     ));

			if(leftmovemark && rightmovemark) {
				leftmovemark.SetActive(false);
				rightmovemark.SetActive(false);
			}
		}
	}

	void tutorial_game_7_2() {
		btn_pause.SetActive(true);
		btn_zoom.SetActive(true);
		steps_games[5].SetActive(false);

		// Polls the remaining-target counter every 0.1 s.
		InvokeRepeating("check_game_7",0.1f,0.1f);
	}

	void check_game_7() {
		// Fires when exactly one target remains. showarrows_2 cancels this poll first, so it runs
		// once.
		if(DeadHunter.zombies_objetivo==1) showarrows_2();
	}

	void showarrows_2() {
		CancelInvoke("check_game_7");

		steps_games[5].SetActive(true);
		btn_right.SetActive(true);
		btn_left.SetActive(true);

		if(myautofire) {
			// Starts the coroutine by its string name on the AutoFireCS instance, so the coroutine
			// belongs to that component.
			myautofire.StartCoroutine("cambiazoom");
		}

		InvokeRepeating("tuto7_posmove2",0.1f,0.1f);

		iTween.ScaleTo(btn_right, iTween.Hash("x", 1.2f
		                                      , "y", 1.2f
		                                      , "time", 0.5f
		                                      , "easetype", "linear"
		                                      , "looptype" , iTween.LoopType.pingPong));

		if(leftmovemark && rightmovemark) {
			leftmovemark.SetActive(false);
			rightmovemark.SetActive(true);
		}

	}

	/// <summary>
	/// Mirror of tuto7_posmove for the right side. It does not touch freezeMovingOnPlay, which is
	/// already false by now.
	/// </summary>
	void tuto7_posmove2() {
		if(myautofire.playerPOS.x>7.7f) {
			CancelInvoke("tuto7_posmove2");
			tutorial_game_7_3();
			iTween.ScaleTo(btn_right, iTween.Hash("x", 1.0f
			                                      , "y", 1.0f
			                                      , "time", 0.5f
			                                      , "easetype", "linear"
			                                      ));
		}

		
	}

	/// <summary>
	/// Final movement step. It restores pause and zoom and hides panel 5 and both ground marks.
	/// </summary>
	void tutorial_game_7_3() {
		btn_pause.SetActive(true);
		btn_zoom.SetActive(true);
		steps_games[5].SetActive(false);

		if(leftmovemark && rightmovemark) {
			leftmovemark.SetActive(false);
			rightmovemark.SetActive(false);
		}
	}

	void Update() {
	}

	/// <summary>
	/// One-shot handler armed in Start. It unsubscribes itself, clears the window flag and starts
	/// the mission through MissionControl.play when a MissionControl was found.
	/// </summary>
	private void HandleButtonDownEvent() {
		tk2dUIItem button_item = missions_screen_btn_siguiente.GetComponent<tk2dUIItem>();
		button_item.OnUp -= HandleButtonDownEvent;
		if(missionsScreen) {
			DeadHunter.is_ui_window_opened=false;
			missionsScreen.play();
		}



	}



}
