/*
 * Shows the saved rank as an integer label plus a progress bar for its fraction. suma saves the
 * new total and schedules a level-up panel when the integer part rises. It then steps the bar from
 * the old value to the new one through sumando, repeated every 0.1 seconds. pasadenivel opens the
 * panel, refills hearts and adds 2 gold, and hide_nivel closes it.
 */
using UnityEngine;

public class rankcontrol : MonoBehaviour {
	
	public tk2dTextMesh rank_text;
	
	private float diference = 0f;
	private float temp= 0f;
	public float actual;
	public tk2dUIProgressBar progressbar;
	public GameObject panel_levelup_template;
	private GameObject panel_levelup;
	
	/// <summary>
	/// Save key for the rank value.
	/// </summary>
	string variabletoload = "rank";

	void Awake () {
	}
	
	void Start () {
		updatevalue();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void updatevalue(){
		actual =SaveLoadData.loadFloat(variabletoload,0f);
		
		diference = 0f;
		updateprogressbar(actual);
	}
	
	public void updateprogressbar(float valor){
		
		rank_text.text=Mathf.FloorToInt(valor)+string.Empty;
		rank_text.Commit();
		
		// Keeps only the fraction for the bar. Example: 3.4 shows label 3 and bar 0.4, and 3.0
		// shows bar 0.
		if(valor>=1.0f) valor-= Mathf.FloorToInt(valor);
		if(valor<1.0f) progressbar.Value = valor;
	}
	
	public void suma(float counter, float timetostart, bool guardar){
		actual =SaveLoadData.loadFloat(variabletoload,0f);
		temp=actual;
		actual+=counter;
		// The animation starts from the old value.
		updateprogressbar(temp);
		
		if(!DeadHunter.MODE_LEVEL_TEST)SaveLoadData.saveFloat(variabletoload, actual,guardar);
		
		// Example: going from 2.8 to 3.1 gives 3 - 2 = 1, so the panel opens after timetostart
		// seconds.
		int cuantosnivelessube= Mathf.FloorToInt(actual)- Mathf.FloorToInt(temp);
		if(cuantosnivelessube>=1){
			Invoke("pasadenivel",timetostart);
		}
	
		// A thirtieth of the gain per 0.1-second tick, so the bar fills in about three seconds.
		diference = counter/30;
		
		InvokeRepeating("sumando",0.0f,0.1f);
	}
	private void pasadenivel(){
		Debug.Log("pasa de NIVEL!!!");
		
		if(!DeadHunter.MODE_LEVEL_TEST){

			HeartsControl myhearts = FindObjectOfType( typeof(HeartsControl) ) as HeartsControl;
			
			panel_levelup = Instantiate(panel_levelup_template) as GameObject;
			tk2dAssignTargetToButton mybutton =panel_levelup.GetComponent("tk2dAssignTargetToButton") as tk2dAssignTargetToButton;
			// The spawned panel's button is pointed at this object.
			mybutton.newtarget = gameObject;
			mybutton.updatetarget();
			DeadHunter.is_ui_window_opened= true;
			myhearts.update_hearts(myhearts.maxHearts);

			goldcontrol mygold = FindObjectOfType( typeof(goldcontrol) ) as goldcontrol;
			mygold.sumacoins(2,true);
			if(DeadHunter.ALLOW_LOGGER)ScreenCapture.logger_add_line("PASA DE RANGO:"+actual);
		}
		
	}
	private void hide_nivel(){
		DeadHunter.is_ui_window_opened= false;
		panel_levelup.SetActive(false);
	}

	private void sumando(){
		temp+=diference;
		
		if(temp<=actual){
			updateprogressbar(temp);
		}else{
			// Past the target, the bar is set to the final value, the saved value is re-read and
			// the repeat stops.
			updateprogressbar(actual);
			diference = 0;
			updatevalue();//arreglo para valor
			CancelInvoke("sumando");
		}
		
	}
}
