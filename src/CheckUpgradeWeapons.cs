/*
 * Tracks weapon upgrades that finish at a saved time and announces each one as it completes.
 * updateCheckings rebuilds six parallel lists from saved "future_weapon" keys; the same index in
 * every list describes the same pending upgrade. While any entry remains, a once-per-second
 * counterdown formats each remaining time, writes it to the upgrade menu's timer labels and hands
 * expired entries to upgrade_completed. upgrade_completed saves the new status, deletes the
 * pending keys, drops the entry from every list and opens the notice window. ui_open stays set
 * until aceptar_mejora or cerrar clears it, and the countdown completes nothing while it is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CheckUpgradeWeapons : MonoBehaviour {
	private MejoraArmaMenuControl mejorararma;
	
	public GameObject uibtn;
	/// <summary>
	/// True while the completion notice is showing.
	/// </summary>
	private bool ui_open;
	public tk2dTextMesh ui_line1_text;
	public tk2dTextMesh ui_line2_text;
	public tk2dTextMesh ui_line3_text;
	
	public GameObject icon_power;
	public GameObject icon_zoom;
	public GameObject icon_capacidad;
	public GameObject icon_estabilidad;

	/// <summary>
	/// Last remaining-seconds value computed, by timeRemain or by counterdown.
	/// </summary>
	public long diference_inseconds;
	/// <summary>
	/// Weapon of the most recent completed upgrade; aceptar_mejora selects it before loading the
	/// improveweapon scene.
	/// </summary>
	public int weapon_id_sms;
	public System.Collections.Generic.List<int> weapon_id;
	public List<string> weapon_mejora;
	public List<string> weapon_mejora_texto;
	public List<int> weapon_future_status;
	public List<long> timestamp;
	public List<string> formatted_counter_texto;

	public GameObject btn_close;
	public GameObject btn_show;
	public GameObject btn_ok;	
	
	public AudioSource sonido;	
	
	void Start () {
		// Can be null when the scene has no upgrade menu, so counterdown and aceptar_mejora check
		// it before use.
		mejorararma=FindObjectOfType<MejoraArmaMenuControl>();
		uibtn.SetActive(false);
		updateCheckings();
	}

	/// <summary>
	/// Fresh lists replace the old ones, so calling this again never duplicates entries.
	/// </summary>
	public void updateCheckings(){
		weapon_id=new System.Collections.Generic.List<int>();
		weapon_mejora=new System.Collections.Generic.List<string>();
		weapon_mejora_texto=new System.Collections.Generic.List<string>();
		timestamp=new System.Collections.Generic.List<long>();
		weapon_future_status=new System.Collections.Generic.List<int>();
		formatted_counter_texto=new System.Collections.Generic.List<string>();

		for(int ii=0;ii<WeaponsManager.numWeapons;ii++){
			// Each weapon has four upgrade kinds: texto1 is the key part and list value, texto2
			// the translated label.
			for(int j=0; j<4;j++){
				string texto1="";
				string texto2="";
				switch (j){
				case 0:
					texto1="power";
					texto2=LoadLanguage.gettext("POTENCIA");
					break;
				case 1:
					texto1="stability";
					texto2=LoadLanguage.gettext("ESTABILIDAD");
					break;
				case 2:
					texto1="capacity";
					texto2=LoadLanguage.gettext("CAPACIDAD");
					if(ii==5){
						texto2=LoadLanguage.gettext("RANGO");
					}
					break;
				case 3:
					texto1="zoom";
					texto2=LoadLanguage.gettext("ZOOM");
					break;
				}
				// A stored 0, which is also the default for a missing key, means nothing is
				// pending; any other value is the status saved on completion.
				int _future_weapon_status=SaveLoadData.loadInt("future_weapon_"+(ii+string.Empty)+"_"+texto1+"_futurestatus",0);
				if(_future_weapon_status!=0){
					weapon_id.Add(ii);
					weapon_mejora.Add(texto1.ToLower());
					weapon_mejora_texto.Add(texto2);
					// Compared against ConvertTime.convert_seconds of the current time, so it is
					// held in that same seconds count.
					long _timestamp_=SaveLoadData.loadInt("future_weapon_"+(ii+string.Empty)+"_"+texto1+"_timestamp",0);
					timestamp.Add(_timestamp_);
					weapon_future_status.Add(_future_weapon_status);
					// Placeholder that counterdown fills, keeping all six lists the same length.
					formatted_counter_texto.Add(string.Empty);
				}
			}
		}
		// Cancelling first stops repeated calls from stacking timers; with no entries the
		// countdown stays off.
		CancelInvoke("counterdown");	
		if(weapon_id.Count>0)
			InvokeRepeating("counterdown",0,1);		
	}
	/// <summary>
	/// Returns seconds until the matching upgrade's timestamp: negative once it has passed, 0 if
	/// nothing matches, and the last match if several do.
	/// </summary>
	public long timeRemain(int selected_weapon_id,string selected_weapon_mejora){
		long _seconds_remain=0;
		if(weapon_id.Count>0){
			for(int wi=0;wi<weapon_id.Count;wi++){
				if(weapon_id[wi]==selected_weapon_id && weapon_mejora[wi]==selected_weapon_mejora){
					long now=ConvertTime.convert_seconds(DateTime.Now);
					diference_inseconds=timestamp[wi]-now;
					_seconds_remain=diference_inseconds;
				}
			}
		}
		return _seconds_remain;
	}
	/// <summary>
	/// Completes the matching upgrade at once, whatever time remains.
	/// </summary>
	public void upgrade_now(int selected_weapon_id,string selected_weapon_mejora){
		if(weapon_id.Count>0){
			for(int wi=0;wi<weapon_id.Count;wi++){
				if(weapon_id[wi]==selected_weapon_id && weapon_mejora[wi]==selected_weapon_mejora){
					upgrade_completed(wi,selected_weapon_id,selected_weapon_mejora);
				}
			}
		}
	}
	/// <summary>
	/// positionID indexes the parallel lists, while idweapon and mejora form the saved key names,
	/// for example "status_weapon_3_power".
	/// </summary>
	private void upgrade_completed(int positionID,int idweapon,string mejora){
		string texto1=mejora+"";
		string token="status_weapon_"+idweapon+"_"+texto1;
		SaveLoadData.saveInt(token,weapon_future_status[positionID],true);
		ui_line1_text.text=WeaponsManager.arma_name[idweapon]+string.Empty;
		ui_line2_text.text=weapon_mejora_texto[positionID]+string.Empty;
		// Shows the saved status plus one, so a status of 2 reads as level 3.
		ui_line3_text.text=LoadLanguage.gettext("LEVEL")+ ' '+(weapon_future_status[positionID]+1);
		ui_line1_text.Commit();
		ui_line2_text.Commit();
		ui_line3_text.Commit();
		// Removing the same index from all six lists keeps them aligned.
		weapon_id.RemoveAt(positionID);
		weapon_mejora.RemoveAt(positionID);
		weapon_mejora_texto.RemoveAt(positionID);
		weapon_future_status.RemoveAt(positionID);
		timestamp.RemoveAt(positionID);
		formatted_counter_texto.RemoveAt(positionID);
		// Deleting both pending keys stops the next updateCheckings from loading this upgrade
		// again.
		string texto_key="future_weapon_"+idweapon+"_"+mejora+"_timestamp";
		SaveLoadData.deleteKey(texto_key);
		texto_key="future_weapon_"+idweapon+"_"+mejora+"_futurestatus";
		SaveLoadData.deleteKey(texto_key);
		weapon_id_sms=idweapon;
		uibtn.SetActive(true);
		icon_power.SetActive(false);
		icon_estabilidad.SetActive(false);
		icon_capacidad.SetActive(false);
		icon_zoom.SetActive(false);
		switch(mejora){
		case "power":
			icon_power.SetActive(true);
			break;
		case "stability":
			icon_estabilidad.SetActive(true);
			break;
		case "zoom":
			icon_zoom.SetActive(true);
			break;
		case "capacity":
			icon_capacidad.SetActive(true);
			break;
		}
		// Only the "main" scene gets the close and show buttons; every other scene gets the single
		// OK button.
		if(Application.loadedLevelName == "main"){
			btn_close.SetActive(true);
			btn_show.SetActive(true);
			btn_ok.SetActive(false);
		}else{
			btn_close.SetActive(false);
			btn_show.SetActive(false);
			btn_ok.SetActive(true);
		}
		DeadHunter.is_ui_window_opened=true;
		ui_open=true;
		
		if(DeadHunter.effects_volumen>0){
			sonido.volume=DeadHunter.effects_volumen;
			sonido.Play();
		}
		string key_weapon=WeaponsManager.arma_name[idweapon];
		// Pending notifications are keyed by weapon name followed by upgrade kind. The four
		// DeadHunter notification lists share one index, so all four lose the same position.
		string key_notif =key_weapon+string.Empty+mejora;
		if(DeadHunter.notif_id.Contains( key_notif) ){				
			int indexNotif=DeadHunter.notif_id.IndexOf(key_notif);
			DeadHunter.notif_upgrade_weapon.RemoveAt(indexNotif);
			DeadHunter.notif_upgrade_mejoraname.RemoveAt(indexNotif);
			DeadHunter.notif_upgrade_mejoraarmaname.RemoveAt(indexNotif);
			DeadHunter.notif_id.RemoveAt(indexNotif);
		}
		if(DeadHunter.ALLOW_LOGGER)
			ScreenCapture.logger_add_line("HA LLEGADO LA MEJORA "+mejora+" DEL ARMA "+WeaponsManager.arma_name[idweapon]);
	}
	private void counterdown(){
		if(weapon_id.Count>0){
			for(int wi=0;wi<weapon_id.Count;wi++){
				long now=ConvertTime.convert_seconds(DateTime.Now);
				diference_inseconds=timestamp[wi]-now;
				// Integer division splits the seconds. For example, 3725 gives 1 hour, 125 % 3600
				// / 60 = 2 minutes and 5 seconds, shown as "1:02:05". 125 seconds has no hours and
				// shows as "02:05".
				double time_Hours=diference_inseconds/3600;
				double time_Mins= (diference_inseconds%3600)/60;
				double time_Secs=(diference_inseconds%3600)%60;
				string secondsSTR;
				if(time_Secs>9){
					secondsSTR=string.Empty+(int)time_Secs;
				}else{
					secondsSTR="0"+(int)time_Secs;
				}
				string minutesSTR;
				if(time_Mins>9){
					minutesSTR=string.Empty+(int)time_Mins;
				}else{
					minutesSTR="0"+(int)time_Mins;
				}
				if(time_Mins<=0){
					time_Mins=0;
				}
				if(time_Hours>0){
					formatted_counter_texto[wi]=(int)time_Hours+":"+minutesSTR+":"+secondsSTR;
				}else{
					formatted_counter_texto[wi]=minutesSTR+":"+secondsSTR;
				}
				// upgrade_completed sets ui_open, so at most one entry completes per window.
				if(diference_inseconds<=0 && ui_open==false){
					upgrade_completed(wi,weapon_id[wi],weapon_mejora[wi]);
				}else{
					// Labels update only for the weapon currently selected in the upgrade menu.
					if(ui_open==false && mejorararma!=null && weapon_id[wi]==WeaponsManager.id_arma_selected){
						switch(weapon_mejora[wi]){
						case "power":
							mejorararma.txttime_power.text=formatted_counter_texto[wi];
							mejorararma.txttime_power.Commit();
							break;						
						case "stability":
							mejorararma.txttime_stability.text=formatted_counter_texto[wi];
							mejorararma.txttime_stability.Commit();
							break;
						case "zoom":
							mejorararma.txttime_zoom.text=formatted_counter_texto[wi];
							mejorararma.txttime_zoom.Commit();
							break;
						case "capacity":
							mejorararma.txttime_capacity.text=formatted_counter_texto[wi];
							mejorararma.txttime_capacity.Commit();
							break;						
						}
					}
				}
			}
		}							
	}
	/// <summary>
	/// Closes the notice. With the upgrade menu present it refreshes the menu; otherwise it selects
	/// the upgraded weapon and opens the improveweapon scene.
	/// </summary>
	private void aceptar_mejora(){
		DeadHunter.is_ui_window_opened=false;
		uibtn.SetActive(false);
		ui_open=false;
		if(mejorararma!=null){			
			mejorararma.update_show_hide_buttons();
			mejorararma.updateWeaponTexts();			
		}else{
			WeaponsManager.id_arma_selected=weapon_id_sms;
			Application.LoadLevel("improveweapon");
		}
	}
	/// <summary>
	/// Closes the notice and refreshes the weapon texts of whichever menu scene is loaded.
	/// </summary>
	private void cerrar(){
		DeadHunter.is_ui_window_opened=false;
		uibtn.SetActive(false);
		ui_open=false;
		if(Application.loadedLevelName == "main"){
			MenuControl men=FindObjectOfType<MenuControl>();
			if(men!=null){			
				men.updateWeaponTexts();				
			}
		}else{
			if(Application.loadedLevelName == "improveweapon"){
				MejoraArmaMenuControl mej=FindObjectOfType<MejoraArmaMenuControl>();
				mej.update_show_hide_buttons();
				mej.updateWeaponTexts();
			}
		}
	}
}
