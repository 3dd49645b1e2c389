/*
 * Offer panel that flags a UI window as open, plays its sound at the effects volume and caches the
 * results screen. Its three choices do different things. One loads the shop scene with a random
 * weapon id preselected. One closes the offer and restarts the results screen. The last hides the
 * panel, opens the in-app purchase window and enables the results screen's restart and next
 * buttons.
 */
using System;
using UnityEngine;


public class ui_offer_powerups : MonoBehaviour {
	public AudioSource myaudio;
	
	private ui_resultado myui_resultado;
	
	// Use this for initialization
	void Start () {
		
		DeadHunter.is_ui_window_opened = true;
		
		if(myaudio) {
			
			myaudio.volume = DeadHunter.effects_volumen;
			// Plays only above zero volume, so muted effects stay silent.
			if(myaudio.volume>0 ) myaudio.Play();
		}
		
		// Looked up once; each handler null-checks it before use.
		myui_resultado = (ui_resultado)FindObjectOfType(typeof(ui_resultado));
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void show_shop()
	{
		int[] ids_ret={12,13,14,16};
		
		// With int arguments the upper bound is excluded, so the index is 0 to 3.
		int rand = UnityEngine.Random.Range(0,ids_ret.Length);
		

		int weapon_fditable = DeadHunter.shop_show_id_weapon = ids_ret[rand];
		
		Application.LoadLevel("tienda");
	}
	
	
	void rechazar_oferta()
	{
		DeadHunter.is_ui_window_opened = false;
		gameObject.SetActive(false);
		if(myui_resultado) myui_resultado.reiniciar();	
	}
	
	
	void show_iap()
	{
		gameObject.SetActive(false);
		GameObject iapurchases_obj = GameObject.Find("uiIAPurchases");
			// Reuses an existing window; a new instance is renamed so later Find calls match it.
			if(!iapurchases_obj)
			{
				iapurchases_obj = Instantiate(Resources.Load("Prefabs/uiIAPurchases")) as GameObject; 
				iapurchases_obj.name = "uiIAPurchases";
			}
			
			DHStorekit uistorekit = iapurchases_obj.GetComponent<DHStorekit>();
			if(uistorekit) uistorekit.pre_load_store(3, null);
			
			if(myui_resultado)
			{
				myui_resultado.activar_boton_reiniciar();
				myui_resultado.activar_boton_siguiente();
			}		
			
	}
}
