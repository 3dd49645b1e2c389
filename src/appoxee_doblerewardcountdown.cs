using UnityEngine;

/// <summary>
/// Counts down the seconds left on a timed bonus, shown as h:mm:ss.
/// </summary>
public class appoxee_doblerewardcountdown : MonoBehaviour{

	public tk2dTextMesh countertext;	

	private int diference_inseconds;
	public bool isfirestormgif=false;
	
	void Start () {
		if(!isfirestormgif){
			// Saved end time minus now, both in the seconds of ConvertTime.convert_seconds; a past
			// end gives zero or less, and the text is then never updated.
			diference_inseconds=PlayerPrefs.GetInt("appoxeedouble_datefin")-(int)ConvertTime.convert_seconds(System.DateTime.Now);//segundos que le quedan al bono para finalizar
		}else{
			diference_inseconds=PlayerPrefs.GetInt("appoxeefirestorm_datefin")-(int)ConvertTime.convert_seconds(System.DateTime.Now);//segundos que le quedan al bono para finalizar
		}	
		InvokeRepeating("counterdown",0,1.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void counterdown(){
		if(diference_inseconds>0){

			diference_inseconds--;
			
			// Example: 3725 seconds shows as "1:02:05"; hours are not padded.
			int hours_rest = diference_inseconds/3600; //3600 segundos en una hora
			int minutes_rest = (diference_inseconds%3600)/60; //valor entero de minutos
			int second_rest =  (diference_inseconds%3600)%60;//x segundos restantes despues de quitar horas y minutos
			
			string extra_second =(second_rest>9)?string.Empty+second_rest:"0"+second_rest;
			minutes_rest =(minutes_rest>0)?minutes_rest:0;
			string extra_minutes =(minutes_rest>9)?string.Empty+minutes_rest:"0"+minutes_rest;
			
			countertext.text=hours_rest+":"+extra_minutes+":"+extra_second;
			countertext.Commit();
		}
	}
}
