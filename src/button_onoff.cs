/*
 * Toggle for one settings option, chosen by whichever boolean flags are set on the component.
 * OnEnable loads the stored values from PlayerPrefs into the DeadHunter statics. change_value
 * flips each flagged setting and saves it, and check_btn shows ui_ok or ui_nook to match. If
 * several flags are set, each is handled in turn and the last one decides which indicator stays
 * visible.
 */
using UnityEngine;

public class button_onoff : MonoBehaviour {
	public GameObject ui_ok;
	public GameObject ui_nook;
	public bool invertireje,music,soundfx,notifications,shadows, fov,blood;
	
	private bool estado;
	private int valor;
	private float floatvalue;
		
	void OnEnable(){
		if(invertireje)
			valor = PlayerPrefs.GetInt("axis", DeadHunter.ejes);
		if(music && PlayerPrefs.HasKey("music"))
			DeadHunter.music_volumen = PlayerPrefs.GetFloat("music",0.15f);
		if(soundfx && PlayerPrefs.HasKey("soundfx"))
			DeadHunter.effects_volumen = PlayerPrefs.GetFloat("soundfx",1.0f);
		if(notifications && PlayerPrefs.HasKey("allow_notifications"))
			DeadHunter.ALLOW_NOTIFICATIONS = (PlayerPrefs.GetInt("allow_notifications", 1) > 0 ) ? true : false;
		if(shadows && PlayerPrefs.HasKey("allow_shadows"))
			DeadHunter.show_shadows = (PlayerPrefs.GetInt("allow_shadows", 0) > 0 ) ? true : false;
		if(fov && PlayerPrefs.HasKey("fov_effect"))
			DeadHunter.show_HIGH_EFFECTS = (PlayerPrefs.GetInt("fov_effect", 0) > 0 ) ? true : false;
        if (blood && PlayerPrefs.HasKey("show_bloodfx"))
            DeadHunter.show_bloodfx = (PlayerPrefs.GetInt("show_bloodfx", 1) > 0) ? true : false;
		
		check_btn();
	}
	
	void Update () {
	
	}
	
	void change_value(){
		if(invertireje){
			// Negating the stored axis swaps between 1 and -1. check_btn treats exactly 1 as off
			// and any other value as on.
			valor = valor * -1;
			DeadHunter.ejes = valor;
			PlayerPrefs.SetInt("axis", valor);				
		}
		if(music){
			// Any positive volume counts as on, so a stored 0.4 toggles to 0, and turning music on
			// always restores 0.15.
			if(DeadHunter.music_volumen>0){
				DeadHunter.music_volumen = 0.00f;
				PlayerPrefs.SetFloat("music", 0.00f);
			} else {
				DeadHunter.music_volumen = 0.15f;
				PlayerPrefs.SetFloat("music", 0.15f);
			}
			// Music sources only pick up the new static once updateVolume is called on each of
			// them.
			MusicVolume[] MV = FindObjectsOfType<MusicVolume>();
			foreach (MusicVolume MVs in MV){
				MVs.updateVolume();	
			}
		}
		
		if(soundfx){
			if(DeadHunter.effects_volumen>0){
				DeadHunter.effects_volumen = 0.00f;
				PlayerPrefs.SetFloat("soundfx", 0.00f);
			} else {
				DeadHunter.effects_volumen = 1.00f;
				PlayerPrefs.SetFloat("soundfx", 1.00f);
			}
		}
		if(notifications){
			if(DeadHunter.ALLOW_NOTIFICATIONS == true){
				DeadHunter.ALLOW_NOTIFICATIONS = false; 
				PlayerPrefs.SetInt("allow_notifications", 0);
                // Turning notifications off also cancels those already scheduled on Android.
                EtceteraAndroid.cancelAllNotifications();
            } else {
				DeadHunter.ALLOW_NOTIFICATIONS = true; 
				PlayerPrefs.SetInt("allow_notifications", 1);
			}
		}
		if(shadows){
			if(DeadHunter.show_shadows == true){
				DeadHunter.show_shadows = false; 
				PlayerPrefs.SetInt("allow_shadows", 0);
			} else {
				DeadHunter.show_shadows = true; 
				PlayerPrefs.SetInt("allow_shadows", 1);
			}
		}

		if(fov){
			if(DeadHunter.show_HIGH_EFFECTS == true){
				DeadHunter.show_HIGH_EFFECTS = false; 
				PlayerPrefs.SetInt("fov_effect", 0);
			} else {
				DeadHunter.show_HIGH_EFFECTS = true; 
				PlayerPrefs.SetInt("fov_effect", 1);
			}
		}

        if (blood)
        {
            if (DeadHunter.show_bloodfx == true)
            {
                DeadHunter.show_bloodfx = false;
                PlayerPrefs.SetInt("show_bloodfx", 0);
            }
            else
            {
                DeadHunter.show_bloodfx = true;
                PlayerPrefs.SetInt("show_bloodfx", 1);
            }
        }
        // Refreshes the indicator after the flip so it matches the saved state.
        check_btn();
	}

	void check_btn(){
		if(invertireje){
			if(valor == 1){
				ui_ok.SetActive(false);
				ui_nook.SetActive(true);
			}else{
				ui_ok.SetActive(true);
				ui_nook.SetActive(false);			
			}
		}
		
		if(music){
			if(DeadHunter.music_volumen > 0){
				ui_ok.SetActive(true);
				ui_nook.SetActive(false);			
			}else{
				ui_ok.SetActive(false);
				ui_nook.SetActive(true);
			}
		}
		
		if(soundfx){
			if(DeadHunter.effects_volumen > 0){
				ui_ok.SetActive(true);
				ui_nook.SetActive(false);			
			}else{
				ui_ok.SetActive(false);
				ui_nook.SetActive(true);
			}
		}
		
		if(notifications){
			if(DeadHunter.ALLOW_NOTIFICATIONS == true){
				ui_ok.SetActive(true);
				ui_nook.SetActive(false);			
			}else{
				ui_ok.SetActive(false);
				ui_nook.SetActive(true);
			}
		}
		if(shadows){
			if(DeadHunter.show_shadows == true ){
				ui_ok.SetActive(true);
				ui_nook.SetActive(false);		
			}else{
				ui_ok.SetActive(false);
				ui_nook.SetActive(true);
			}
		}
		if(fov){
			if(DeadHunter.show_HIGH_EFFECTS == true ){
				ui_ok.SetActive(true);
				ui_nook.SetActive(false);			
			}else{
				ui_ok.SetActive(false);
				ui_nook.SetActive(true);
			}
		}

        if (blood)
        {
            if (DeadHunter.show_bloodfx == true)
            {
                ui_ok.SetActive(true);
                ui_nook.SetActive(false);
            }
            else
            {
                ui_ok.SetActive(false);
                ui_nook.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Turns notifications on, saves that choice and updates the indicator; the string argument is
    /// not used.
    /// </summary>
    public void AcceptNotifications(string _dump)
    {
        Debug.Log("Notifications allowed");
        DeadHunter.ALLOW_NOTIFICATIONS = true;
        PlayerPrefs.SetInt("allow_notifications", 1);
        check_btn();
    }

    public void RejectNotifications(string _dump)
    {
        Debug.Log("Notifications canceled");
    }
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus )  return;
    }
}
