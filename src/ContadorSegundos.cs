/*
 * Adds one to DeadHunter.contadorsegundosjugados every second and survives scene loads. On
 * application pause it adds the count to the saved "timeplayed" total, resets the count and stops
 * counting until the application resumes.
 */
using UnityEngine;

public class ContadorSegundos : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(this);
		InvokeRepeating("contador",1,1);
	}
	void OnDisable(){
		Debug.Log("CONTADOR DE SEGUNDOS DISABLE");
		CancelInvoke("contador");
	}
	void OnEnable(){
		Debug.Log("CONTADOR DE SEGUNDOS ENABLE");
	}
	// Update is called once per frame
	void Update () {
	
	}
	private void contador(){
		DeadHunter.contadorsegundosjugados++;
	}
	void OnApplicationPause(bool pauseStatus){
		//si esta forzado a no pausar en recursos, salimos
		if(DeadHunter.nopausestatus){
			return;
		}
		if(pauseStatus){
			int tiempojugadoinicial=PlayerPrefs.GetInt("timeplayed",0);
			int tiempojugadofinal=tiempojugadoinicial + DeadHunter.contadorsegundosjugados;
			DeadHunter.contadorsegundosjugados=0;
			PlayerPrefs.SetInt("timeplayed",tiempojugadofinal);
			Debug.Log("tiempo de juego iniital:"+tiempojugadoinicial+"       tiempo de juego final:"+tiempojugadofinal);
			CancelInvoke("contador");
		}else{
			Debug.Log("TIEMPO SE REANUDA");
			CancelInvoke("contador");
			InvokeRepeating("contador",1,1);
		}
	}
}
