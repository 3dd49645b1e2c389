/*
 * Modal window for a found secret box. Start pauses play: it finds the scene's createmutantes,
 * AutoFireCS and HelicopterController, freezes animations, sets status_game to 99, pauses the
 * helicopter on missions that use one and offers open or close. open_box waits one second for the
 * scale tween, then open_box2 credits premio_valor to the saved counter matching tipo_premio and
 * shows the amount. close_box undoes the pause, restores the caller's status and destroys the
 * window.
 */
using UnityEngine;

public class boxhelp_ui : MonoBehaviour {

	createmutantes mycreatemutantes;
	AutoFireCS myautofire;
	HelicopterController helicopter;
	
	/// <summary>
	/// tipo_premio, premio_valor, oldstatus and reload_after are filled in by the spawner right
	/// after Instantiate, before Start or any button runs.
	/// </summary>
	public int tipo_premio=1;
	public int premio_valor=1;
	
	public GameObject secret_box;
	public GameObject ui_resultado_open;
	
	public GameObject btn_open;
	public GameObject btn_close;
	public GameObject btn_ok;

	public GameObject icon_money;
	public GameObject icon_gold;
	public GameObject icon_spankys;
	public GameObject icon_hollowbullets;
	public GameObject icon_radar;
	public GameObject icon_dog;
	
	public tk2dTextMesh title_text;
	public tk2dTextMesh mensaje_text;
	public tk2dTextMesh valor_text;
	
	public int oldstatus;
	public bool reload_after;
	
	// Use this for initialization
	void Start () {
		mycreatemutantes=FindObjectOfType(typeof(createmutantes)) as createmutantes;//instance
		myautofire=FindObjectOfType(typeof(AutoFireCS)) as AutoFireCS;//instance
		// The helicopter may be absent, so it is null-checked wherever it is used.
		helicopter=FindObjectOfType(typeof(HelicopterController)) as HelicopterController;//instance
		myautofire.isfiring=true;
		
		mycreatemutantes.freezeAllanimations();
		
		DeadHunter.status_game=99; //sin metralleta,sin los mutantes
		DeadHunter.is_ui_window_opened=true;
		if(helicopter && LoadMission.helicopter>0) helicopter.pause_helicopter(true);
		
		btn_open.SetActive(true);
		btn_close.SetActive(true);
		btn_ok.SetActive(false);
		icon_money.SetActive(false);
		icon_gold.SetActive(false);
		icon_spankys.SetActive(false);
		icon_hollowbullets.SetActive(false);
		icon_dog.SetActive(false);
		icon_radar.SetActive(false);
		valor_text.gameObject.SetActive(false);
		
		title_text.text=LoadLanguage.gettext("SECRET BOX FOUND!");
		title_text.Commit();
		mensaje_text.text=LoadLanguage.gettext("THIS BOX COULD CONTAINS POSITIVE OR NEGATIVE ITEMS");
		mensaje_text.Commit();
		
		iTween.RotateAdd(secret_box,iTween.Hash("y",360,"time",10,"easetype","linear","looptype",iTween.LoopType.loop));
		
		Metricas.played_secretbox_encontrados++;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void open_box(){
		iTween.ScaleTo(secret_box,iTween.Hash("x",1,"y",1,"z",1,"time",1,"easetype","linear"));
		btn_open.SetActive(false);
		btn_close.SetActive(false);
		
		// open_box2 runs after the one-second scale tween has finished.
		Invoke ("open_box2",1.0f);
		Metricas.played_secretbox_abierto=1;//open
	}
	
	void open_box2(){
		// Each type adds premio_valor to its own saved counter (0 money, 1 gold, 2 spankys, 3
		// hollow bullets, 4 radar cells, 5 dogs); any other type credits nothing but still shows
		// the value.
		switch(tipo_premio){
			case 0://money
				int money_save=SaveLoadData.loadInt("money",0);
				money_save+=premio_valor;
				// Only money is floored at zero, e.g. 30 saved with a value of -50 stores 0.
				money_save=Mathf.Max(0,money_save);
				SaveLoadData.saveInt("money",money_save,false);
				icon_money.SetActive(true);
				DeadHunter.secretbox_dinero_conseguido+=premio_valor;//para guardarlo en la temporal que luego necesitara el multiplayer
			break;
			
			case 1://gold
				int gold_save=SaveLoadData.loadInt("gold",0);
				gold_save+=premio_valor;
				SaveLoadData.saveInt("gold",gold_save,false);
				icon_gold.SetActive(true);
			break;
																																												
			
			case 2://spankys
				int spankys_save=SaveLoadData.loadInt("spankys",0);
				spankys_save+=premio_valor;
				SaveLoadData.saveInt("spankys",spankys_save,false);
				icon_spankys.SetActive(true);
			break;
			
			case 3://hollow bullets
				int bullets_hollow_save=SaveLoadData.loadInt("bullets_hollow",0);
				bullets_hollow_save+=premio_valor;
				SaveLoadData.saveInt("bullets_hollow",bullets_hollow_save,false);
				icon_hollowbullets.SetActive(true);
			break;
																									 
			case 4://radar cells
				int radarcells_save=SaveLoadData.loadInt("radarcells",0);
				radarcells_save+=premio_valor;
				SaveLoadData.saveInt("radarcells",radarcells_save,false);
				icon_radar.SetActive(true);
			break;
			
			case 5://zombie companion
				int dogs_received_save=SaveLoadData.loadInt("dogs_received",0);
				dogs_received_save+=premio_valor;
				SaveLoadData.saveInt("dogs_received",dogs_received_save,false);
				icon_dog.SetActive(true);
			break;
		}
		Metricas.played_secretbox_contenido=premio_valor;
		Metricas.played_secretbox_tipo=tipo_premio;
		// metricas monetization
		Metricas.estadisticas_saveIntIncremental("secret_box_opened",1);//guardamos este evento
			
		valor_text.gameObject.SetActive(true);
		valor_text.text=premio_valor+string.Empty;
		valor_text.Commit();
		btn_ok.SetActive(true);
		
		myautofire.update_powers_from_secretbox();
	}
	
	void close_box(){
		//desactivar ui
		myautofire.isfiring=false;
		// Restores the status that the spawner recorded before this window set 99.
		DeadHunter.status_game=oldstatus;
		DeadHunter.is_ui_window_opened=false;
		// A reload that was requested when the box was hit happens only now, after the window
		// closes.
		if(reload_after) myautofire.action_recarga();
		
		mycreatemutantes.UnfreezeAllanimations();
		
		if(helicopter && LoadMission.helicopter>0) helicopter.pause_helicopter(false);
		Metricas.played_secretbox_abierto=2;//close 
		Destroy(gameObject);
	}
}
