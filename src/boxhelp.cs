using UnityEngine;

/// <summary>
/// Secret box in missions; picks its reward at start and opens a reward window when hit.
/// </summary>
public class boxhelp : MonoBehaviour {
	int tipo_premio=1;
	int premio_valor=1;
	public bool isActive=true;
	public GameObject boxhelp_ui_prefab;
	public Material mymaterial;
	public bool reload_after;
	
	public int oldstatus;
	
	public GameObject particles;
	// Use this for initialization
	void Start () {
		// Random.Range with ints excludes the upper bound, so with the -1 the last entry is never
		// picked here.
		int random_box=Random.Range(0,DeadHunter.secretbox_master_types_series.Length-1);
		tipo_premio=DeadHunter.secretbox_master_types_series[random_box];
		if(tipo_premio==0){//money
			premio_valor=DeadHunter.secretbox_money_values[Random.Range(0,DeadHunter.secretbox_money_values.Length-1)];
		}else{
			premio_valor=DeadHunter.secretbox_max_other[Random.Range(0,DeadHunter.secretbox_max_other.Length)];
		}
		
		// The first mission always gives money, and exactly 100 when number_mission is 2.
		if(LoadMission.mission_id<=1 && LoadMission.mission_type==1){//la primera mision
			tipo_premio=0;//money maximo 100$
			if(LoadMission.number_mission==2)
				premio_valor=100;//max 100, primera mision
			else
				premio_valor=DeadHunter.secretbox_money_values[Random.Range(0,DeadHunter.secretbox_money_values.Length-1)];
			Debug.Log("misionpremio");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void desactivarCaja(Vector3 fuerza,Vector3 punto,bool should_reload){
		// The window opens only once, but later hits still push the box.
		if(isActive){//solo si esta activa
			isActive=false;
			if(should_reload) reload_after=true;
			// The delay lets the push play out before the window covers it.
			Invoke ("abrir_ui",0.5f);//abrimos la ventana retardada con tiempo para poder ver el efecto fisico
		}
		if(particles)
			particles.SetActive(false);
		
		if(rigidbody)
			rigidbody.AddForceAtPosition(15.0f*fuerza,punto,ForceMode.Impulse);//la empujamos un poquito
	}

	void abrir_ui(){
		GameObject boxhelp_ui_instance=Instantiate(boxhelp_ui_prefab) as GameObject;
		boxhelp_ui myboxhelp_ui=boxhelp_ui_instance.GetComponent<boxhelp_ui>();
		if(myboxhelp_ui){
			myboxhelp_ui.tipo_premio=tipo_premio;
			myboxhelp_ui.premio_valor=premio_valor;
			myboxhelp_ui.reload_after=reload_after;
			myboxhelp_ui.oldstatus=oldstatus;
		}
	}
}
