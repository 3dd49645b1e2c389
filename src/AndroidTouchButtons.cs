/*
 * Handles the Android back key across scenes. While Escape is held, each frame restarts a 0.25 s
 * real-time timer that clears execute_action, so one press runs one action. Depending on the
 * loaded scene, that action closes open UI windows when DeadHunter.is_ui_window_opened is set, or
 * otherwise navigates back. In main it shows an exit alert instead. Alert events, subscribed while
 * enabled, handle the answer.
 */
using UnityEngine;
using System.Collections;

public class AndroidTouchButtons : MonoBehaviour {
	/// <summary>
	/// Set when the exit alert is shown; cleared on an answer, a cancel or a scene load.
	/// </summary>
	bool question_kill;
	bool execute_action;
	void OnEnable()
	{
		// Paired with the removal in OnDisable so the static events stop calling this component
		// once it is disabled.
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
		EtceteraAndroidManager.alertCancelledEvent += alertCancelledEvent;
	}
	
	void OnDisable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
		EtceteraAndroidManager.alertCancelledEvent -= alertCancelledEvent;
	}
	
	
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
	}
	
	/// <summary>
	/// This object persists across scenes, so both flags are reset on every load.
	/// </summary>
	void OnLevelWasLoaded( int level )
	{
		question_kill=false;
		execute_action=false;
	}
	
	/// <summary>
	/// Restarting the timer each held frame keeps execute_action true until 0.25 s after the key is
	/// released.
	/// </summary>
	void cancel_execute()
	{
		StopAllCoroutines();
		StartCoroutine(Pause(1));
	}
	IEnumerator Pause(int p){
		// Real time is used so the timer still runs while timeScale is 0 during pause.
		float pauseEndTime = Time.realtimeSinceStartup + 0.25f;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		Debug.Log("BOTON BACK FALSE");
		execute_action=false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Application.platform==RuntimePlatform.Android)
		{
			// GetKey is true on every frame the key is held, which is why the debounce above is
			// needed.
			if(Input.GetKey(KeyCode.Escape))
			{ 
				question_kill=false;
				cancel_execute();
				if(!execute_action)
				{
					execute_action=true;
					Debug.Log("PRESS BACK BUTTON");
				switch(Application.loadedLevelName)
				{
					case "main":
					// Every window handler found is told to close. DontRequireReceiver avoids an
					// error when the target lacks the method.
					if(DeadHunter.is_ui_window_opened){
						MenuControl menu=FindObjectOfType(typeof(MenuControl)) as MenuControl;
						CheckUpgradeWeapons upw=FindObjectOfType(typeof(CheckUpgradeWeapons)) as CheckUpgradeWeapons;
						dailyreward daily=FindObjectOfType(typeof(dailyreward)) as dailyreward;
						DHStorekit storekit=FindObjectOfType(typeof(DHStorekit)) as DHStorekit;
						HeartsControl heartscontrol=FindObjectOfType(typeof(HeartsControl)) as HeartsControl;
						UICONFIGURATOR ui_config=FindObjectOfType(typeof(UICONFIGURATOR)) as UICONFIGURATOR;
						if(menu && menu.ui_options.activeSelf)menu.open_options();
						if(upw && upw.uibtn.activeSelf)upw.SendMessage("cerrar",SendMessageOptions.DontRequireReceiver);
						if(daily)daily.SendMessage("getReward",SendMessageOptions.DontRequireReceiver);
						if(storekit)
						{
							// An in-progress purchase panel is closed first; otherwise the whole
							// store is closed.
							if(storekit.ui_purchasing_process.activeSelf)
								storekit.SendMessage("close_ui_purchasing_info",SendMessageOptions.DontRequireReceiver);
							else
								storekit.SendMessage("close_store",SendMessageOptions.DontRequireReceiver);
						}
						if(heartscontrol && heartscontrol.btn_more_energy.activeSelf)heartscontrol.SendMessage("hide_more_energy",SendMessageOptions.DontRequireReceiver);
							if(ui_config && ui_config.gameObject.activeSelf)ui_config.SendMessage("close",SendMessageOptions.DontRequireReceiver);
					}
					else if(!DeadHunter.is_ui_window_opened && !question_kill)
					{
						// Shown only when no window is open; the answer arrives through the alert
						// events.
						question_kill=true;
						EtceteraAndroid.showAlert(LoadLanguage.gettext("Z Hunter"), LoadLanguage.gettext("Would you like to exit?"), LoadLanguage.gettext("YES"), LoadLanguage.gettext("NO"));
					}
					break;
					
					case "missions":
					Debug.Log("CASE MISSIONS");
					// With a window open, each handler found is told to close; otherwise
					// MissionControl receives atras to go back.
					if(DeadHunter.is_ui_window_opened){
					DHStorekit storekit=FindObjectOfType(typeof(DHStorekit)) as DHStorekit;
					HeartsControl heartscontrol=FindObjectOfType(typeof(HeartsControl)) as HeartsControl;
					ui_box_aceptarmision box_aceptar_mision=FindObjectOfType(typeof(ui_box_aceptarmision)) as ui_box_aceptarmision;
					notes nota=FindObjectOfType(typeof(notes)) as notes;
					if(storekit)
					{
						if(storekit.ui_purchasing_process.activeSelf)
							storekit.SendMessage("close_ui_purchasing_info",SendMessageOptions.DontRequireReceiver);
						else
							storekit.SendMessage("close_store",SendMessageOptions.DontRequireReceiver);
					}
				if(heartscontrol)
				{
					Debug.Log("CLOSE ENERGY");
					if(heartscontrol.btn_more_energy.activeSelf)
						heartscontrol.SendMessage("hide_more_energy",SendMessageOptions.DontRequireReceiver);
				}
				if(box_aceptar_mision)
					box_aceptar_mision.SendMessage("press_close",SendMessageOptions.DontRequireReceiver);
				if(nota)
					nota.SendMessage("close",SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					MissionControl mision_control=FindObjectOfType(typeof(MissionControl)) as MissionControl;
					if(mision_control)
					{
						Debug.Log("BOTON ATRAS");
						mision_control.SendMessage("atras",SendMessageOptions.DontRequireReceiver);
					}						
				}
					break;
					
					case "tienda":
					WeaponShopControl ws=FindObjectOfType(typeof(WeaponShopControl)) as WeaponShopControl;
					// This else-if chain handles one target per press, with the store first. When
					// HeartsControl exists, the purchase confirmation is never reached, even if
					// the energy button is hidden.
					if(DeadHunter.is_ui_window_opened){
					DHStorekit storekit=FindObjectOfType(typeof(DHStorekit)) as DHStorekit;
					HeartsControl heartscontrol=FindObjectOfType(typeof(HeartsControl)) as HeartsControl;
					if(storekit)
					{
						if(storekit.ui_purchasing_process.activeSelf)
							storekit.SendMessage("close_ui_purchasing_info",SendMessageOptions.DontRequireReceiver);
						else
							storekit.SendMessage("close_store",SendMessageOptions.DontRequireReceiver);
					}
					else if(heartscontrol)
					{
						if(heartscontrol.btn_more_energy.activeSelf)
							heartscontrol.SendMessage("hide_more_energy",SendMessageOptions.DontRequireReceiver);
					}
					else if(ws && ws.ui_confirmar_compra.activeSelf)
					{
						ws.SendMessage("close_purchase_question",SendMessageOptions.DontRequireReceiver);
					}
				}
					else
					{
						if(ws)
							ws.SendMessage("atras",SendMessageOptions.DontRequireReceiver);
					}
					break;
					
					case "improveweapon":
					// Closes the store, energy and upgrade windows when open; otherwise sends
					// load_main_scene to go back.
					if(DeadHunter.is_ui_window_opened){
					DHStorekit storekit=FindObjectOfType(typeof(DHStorekit)) as DHStorekit;
					HeartsControl heartscontrol=FindObjectOfType(typeof(HeartsControl)) as HeartsControl;
					CheckUpgradeWeapons upw=FindObjectOfType(typeof(CheckUpgradeWeapons)) as CheckUpgradeWeapons;
					if(storekit)
					{
						if(storekit.ui_purchasing_process.activeSelf)
							storekit.SendMessage("close_ui_purchasing_info",SendMessageOptions.DontRequireReceiver);
						else
							storekit.SendMessage("close_store",SendMessageOptions.DontRequireReceiver);
					}
					if(heartscontrol && heartscontrol.btn_more_energy.activeSelf)heartscontrol.SendMessage("hide_more_energy",SendMessageOptions.DontRequireReceiver);
					if(upw && upw.uibtn.activeSelf)upw.SendMessage("cerrar",SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					MejoraArmaMenuControl MejoraArmaControl=FindObjectOfType(typeof(MejoraArmaMenuControl)) as MejoraArmaMenuControl;
					if(MejoraArmaControl)MejoraArmaControl.SendMessage("load_main_scene",SendMessageOptions.DontRequireReceiver);
					}
					break;
					
				case "ServerMaps":
						// Back navigation happens only with no window open; otherwise the key does
						// nothing here.
						if(!DeadHunter.is_ui_window_opened){
						ServerMapsRequest servermaps=FindObjectOfType(typeof(ServerMapsRequest)) as ServerMapsRequest;
						if(servermaps)servermaps.go_back();
						}
						break;
				case "room":
				case "room2":
				case "room3":
				case "room4":
					AutoFireCS af;
					af=FindObjectOfType(typeof(AutoFireCS)) as AutoFireCS;
					// A running game (timeScale above 0) is paused unless the power-up accept
					// panel is showing. A paused game is resumed, and its store or power-up
					// panels, Facebook panel and help box are closed.
					if(Time.timeScale>0)
					{
						if(af && !af.ui_aceptar_powerup.activeSelf)
							af.SendMessage("pause",SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						ControlPause cp=FindObjectOfType(typeof(ControlPause)) as ControlPause;
						if(cp)cp.SendMessage("reanudar",SendMessageOptions.DontRequireReceiver);
						DHStorekit storekit=FindObjectOfType(typeof(DHStorekit)) as DHStorekit;
						// The store branch runs only when AutoFireCS also exists; without a store,
						// the power-up panels are dismissed instead.
						if(af && storekit)
						{
							if(storekit.ui_purchasing_process.activeSelf)
								storekit.SendMessage("close_ui_purchasing_info",SendMessageOptions.DontRequireReceiver);
							else
								storekit.SendMessage("close_store",SendMessageOptions.DontRequireReceiver);
						}
						else if(af && !storekit)
						{
							if(af.ui_aceptar_powerup.activeSelf || af.ui_comprar_mas.activeSelf)
								af.SendMessage("no_activate_powerup",SendMessageOptions.DontRequireReceiver);
						}
						DHFacebookInGame fbdhingame=FindObjectOfType(typeof(DHFacebookInGame)) as DHFacebookInGame;
						if(fbdhingame)
							fbdhingame.SendMessage("close",SendMessageOptions.DontRequireReceiver);
						boxhelp_ui boxhelp=FindObjectOfType(typeof(boxhelp_ui)) as boxhelp_ui;
						if(boxhelp)
							boxhelp.SendMessage("close_box",SendMessageOptions.DontRequireReceiver);
					}
					break;
				}
					
				}
			}
		}
	
	}
	void alertButtonClickedEvent( string positiveButton )
	{
		Debug.Log("alertButtonClickedEvent: " + positiveButton);
		// The callback passes the button label, so it is compared with the translated YES text.
		if(positiveButton == LoadLanguage.gettext("YES"))
		{
			question_kill=false;
			Application.Quit();
		}
	
	}
	
	void alertCancelledEvent()
	{
		// Clearing the flag lets the next back press show the alert again.
		question_kill=false;
		Debug.Log( "alertCancelledEvent" );
	}
}
