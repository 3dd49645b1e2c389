/*
 * Runs a timed bonus round. Start picks a duration from the consecutive-days count, fills the
 * labels, spawns 20 boxes and holds the AutoFireCS in firing mode. startbonus then spawns a box
 * every 0.25 s and ticks a once-per-second countdown, while addpremio adds prizes to six counters.
 * When the countdown drops below zero, spawning stops, the weapon UI is hidden and the prize panel
 * slides in. salir adds the counters to the saved totals and loads the main scene.
 */
using UnityEngine;


public class MODEBONUS : MonoBehaviour
{

	/// <summary>
	/// startbonus checks this for null, but pasaTiempo uses it directly, so the round can only end
	/// with an AutoFireCS in the scene.
	/// </summary>
	AutoFireCS myautofire;

	public tk2dTextMesh timecrono_text;
	
	public GameObject secretbox_template;


	public tk2dTextMesh diaslogueados_text;
	public tk2dTextMesh categoriapremios_text;

	public tk2dTextMesh money_text;
	public tk2dTextMesh gold_text;
	public tk2dTextMesh spankys_text;
	public tk2dTextMesh hollow_text;
	public tk2dTextMesh radar_text;
	public tk2dTextMesh dogs_text;


	int money;
	public int gold;
	int spankys;
	int hollow;
	int radar;
	int dogs;


	public int counter_specialitems;



	/// <summary>
	/// The countdown in seconds; Start overwrites it from the day count.
	/// </summary>
	int TimeCrono=30;


	public GameObject panel_tiempo;
	public GameObject panel_premios;
	public GameObject obj_start;
	public GameObject obj_finish;

	public Transform pointB;


	void Start () 
	{

		// dayslogged 0 gives 30 s, 1 gives 35 s and 2 or more gives 40 s. A negative count matches
		// no case and keeps 30.
		switch(Mathf.Min(5,DeadHunter.dayslogged+1))
		{
		case 1: TimeCrono=30; break;
		case 2: TimeCrono=35; break;
		case 3: TimeCrono=40; break;
		case 4: TimeCrono=40; break;
		case 5: TimeCrono=40; break;
		}

		timecrono_text.text=""+TimeCrono;
		timecrono_text.Commit();


		diaslogueados_text.text=LoadLanguage.gettext("Dias consecutivos jugados")+": "+DeadHunter.dayslogged;
		diaslogueados_text.Commit();
		

		// This shows the same capped day value used to pick the duration.
		categoriapremios_text.text=LoadLanguage.gettext("Categoria de Premios")+": "+Mathf.Min(5,DeadHunter.dayslogged+1);
		categoriapremios_text.Commit();





		myautofire=FindObjectOfType<AutoFireCS>();
		if(myautofire)
			myautofire.isfiring=true;




		// Seeds the play area with 20 boxes before the timed spawning begins.
		for(int i=0;i<20;i++)createCaja();



		// The counters are all still 0 here, so each label starts at 0.
		money_text.text=""+money;money_text.Commit();
		gold_text.text=""+gold;gold_text.Commit();
		spankys_text.text=""+spankys;spankys_text.Commit();
		hollow_text.text=""+hollow;hollow_text.Commit();
		radar_text.text=""+radar;radar_text.Commit();
		dogs_text.text=""+dogs;dogs_text.Commit();
	}




	public void startbonus()
	{
		// These run by method name, so renaming createCaja or pasaTiempo breaks them without any
		// compile error.
		InvokeRepeating("createCaja",0.25f,0.25f);
		InvokeRepeating("pasaTiempo",1f,1f);

		obj_start.SetActive(false);

		if(myautofire)
		{
			myautofire.isfiring=false;
			myautofire.startgame();
		}
	}
	
	void createCaja()
	{	//X -43 +65 //Z -17 +43 //Y 10 20 
		// The int Random.Range excludes its maximum, so boxes land on whole coordinates: x
		// -43..64, y 10..19 and z -17..42.
		GameObject obj=(GameObject)Instantiate(secretbox_template,new Vector3((float)Random.Range(-43,65),(float)Random.Range(10,20),(float)Random.Range(-17,43)),Random.rotation);
		// The clone is activated explicitly because the clone takes its active state from the
		// template.
		obj.SetActive(true);
	}



	void pasaTiempo()
	{
		TimeCrono--;
		// The finish happens on the tick after 0 is shown; with 30 s that is the 31st tick, about
		// 31 s after startbonus.
		if(TimeCrono<0)
		{
			CancelInvoke("pasaTiempo");
			CancelInvoke("createCaja");
						
			myautofire.final(true);
			myautofire.weapon_models.SetActive(false);
			myautofire.btn_fire.SetActive(false);
			myautofire.btn_zoom.SetActive(false);
			myautofire.btn_recargarmanual.SetActive(false);
			
			obj_finish.SetActive(true);

			panel_tiempo.SetActive(false);

			// Slides the prize panel to pointB over 1 s after a 0.1 s delay, easing out.
			iTween.MoveTo( panel_premios, iTween.Hash("position", pointB.position,"time",1,"delay",0.1f,"easetype", iTween.EaseType.easeOutCubic));
		}
		else 
		{
			timecrono_text.text=""+TimeCrono;
			timecrono_text.Commit();
		}
	}



	void salir()
	{
		//guardar el los recursos y recargar la escena de MAIN
		DeadHunter.MODE_BONUS=false;
					
		
		// Each resource follows the same pattern: load with a default of 0, add this round's
		// count, and save under the same key.
		int MONEY=SaveLoadData.loadInt("money",0);
		int totalMONEY=MONEY+money;
		SaveLoadData.saveInt("money",totalMONEY,false);
		
		int GoldBullets=SaveLoadData.loadInt("gold",0);
		int TotalGoldBullets=GoldBullets+gold;
		SaveLoadData.saveInt("gold",TotalGoldBullets,false);
		
		int SpankysCount=SaveLoadData.loadInt("spankys",0);
		int TotalSpankys=SpankysCount+spankys;
		SaveLoadData.saveInt("spankys",TotalSpankys,false);
		
		int HollowBullets=SaveLoadData.loadInt("bullets_hollow",0);
		int TotalHollowBullets=HollowBullets+hollow;
		SaveLoadData.saveInt("bullets_hollow",TotalHollowBullets,false);
		
		int RadarCount=SaveLoadData.loadInt("radarcells",0);
		int TotalRadar=RadarCount+radar;
		SaveLoadData.saveInt("radarcells",TotalRadar,false);
		
		int DogsCount=SaveLoadData.loadInt("dogs_received",0);
		int TotalDogs=DogsCount+dogs;
		SaveLoadData.saveInt("dogs_received",TotalDogs,false);

		ui_loading_scene mySCENE=FindObjectOfType<ui_loading_scene> ();
		// This falls back to a direct level load when no loading-screen component exists.
		if(mySCENE) mySCENE.LoadScene ("main");
		else Application.LoadLevel("main");
	}
	

	void Update () 
	{
	
	}









	/// <summary>
	/// Codes 1 to 6 map to money, gold, spankys, hollow, radar and dogs. Any other code is ignored,
	/// and a negative amount subtracts.
	/// </summary>
	public void addpremio(int tipopremio, int cantidad)
	{
		//money gold spankys hollow radar dogs
		//1     2    3       4      5     6
		switch(tipopremio)
		{
		case 1: money+=cantidad; money_text.text=""+money ;money_text.Commit(); break;
		case 2: gold+=cantidad; gold_text.text=""+gold; gold_text.Commit(); break;
		case 3: spankys+=cantidad; spankys_text.text=""+spankys; spankys_text.Commit(); break;
		case 4: hollow+=cantidad; hollow_text.text=""+hollow; hollow_text.Commit(); break;
		case 5: radar+=cantidad; radar_text.text=""+radar; radar_text.Commit(); break;
		case 6: dogs+=cantidad; dogs_text.text=""+dogs; dogs_text.Commit(); break;
		}
	}
}
