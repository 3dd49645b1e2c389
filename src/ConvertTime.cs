using UnityEngine;
using System;

public class ConvertTime : MonoBehaviour {
	public static int NEXT_DAY=1; //el numero de dia de para cuando va el reward
	/// <summary>
	/// Seconds from 1970-01-01. Subtraction ignores DateTimeKind, so a local DateTime.Now yields
	/// local wall-clock seconds. Example: 1970-01-02 00:00:00 gives 86400.
	/// </summary>
	public static long convert_seconds(DateTime mytime){
		DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
		TimeSpan timeSpan = mytime - epochStart;
		long totalseconds=(timeSpan.Days*24*60*60)+(timeSpan.Hours*60*60)+(timeSpan.Minutes*60)+timeSpan.Seconds;
		return totalseconds;
	}
	
	//compara si han pasado mas de horasiniciales si no se no ha dado un review , o horasintermedias si ya se ha dado un review 
	public static bool ShowReviewPopup(int horasiniciales,int horasintermedias){
		bool firststep=false;
		
		// A value of 0 means no review has been asked yet, so the first interval is measured from
		// install_date.
		int ultimareview=PlayerPrefs.GetInt("lastreviewdate",0);
		if(ultimareview==0){
			firststep=true;
			ultimareview=EncryptedPlayerPrefs.GetInt("install_date");
		}
		//cuantas horas llevamos
		System.DateTime mytime=System.DateTime.Now;
		
		// Despite the name, this holds epoch seconds narrowed to int, and that value is what gets
		// stored.
		int horas=(int)convert_seconds(mytime);
		int totalsegundos=horas -  ultimareview;
		// Whole hours only, and the comparison is strict. With horasiniciales 24, the popup needs
		// at least 25 whole hours, e.g. 90000 s gives 25.
		int horaspasadas=totalsegundos/3600;
		if(firststep){
			if(horaspasadas>horasiniciales){
				PlayerPrefs.SetInt("lastreviewdate",horas);
				return true;	
			}else{
				return false;
			}			
		}else{
			//hacemos un review cada horasintermedias
			if(horaspasadas>horasintermedias){
				PlayerPrefs.SetInt("lastreviewdate",horas);
				return true;
			}else{
				return false;
			}
		}
	}
	public static void CalculateisNextDay(){
		calculateIsNextDay();
	}
	//hacemos un reward diario
	private static void calculateIsNextDay(){
		long install_date=EncryptedPlayerPrefs.GetInt("install_date");
		DateTime installDate = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc); 
		installDate=		installDate.AddSeconds(install_date);
		//hacemos el zero..................cuando cambia el dia
		
		DateTime tempinstallDate=new DateTime(installDate.Year, installDate.Month , installDate.Day ,0,0,0);

		TimeSpan actualday= (DateTime.Now.Subtract(tempinstallDate));
		
		// Whole days since local midnight of the install day. Example: installed at 23:00, then
		// 00:30 the next day gives 1.
		int diaszero=Mathf.FloorToInt((int)actualday.TotalSeconds/(24*60*60));
		Debug.Log("DIA ACTUAL DESDE LA INSTALACION: "+diaszero);
		DeadHunter.actualday=diaszero; //necesito que este cargado el dia para mostrarlo en la ui de los regalos!
		
		//CALCULO DE clicsday
		int clicsday=PlayerPrefs.GetInt("clicsday",0);
		int clics=PlayerPrefs.GetInt("clics",0);
		// tempclics is 0 when clics has grown since the last reward day, otherwise 1.
		if(clics>=(clicsday+1)){
			PlayerPrefs.SetInt("tempclics",0);
		}else{
			PlayerPrefs.SetInt("tempclics",1);
		}
		
		Debug.Log("clics: "+clics+"  clicsday:"+clicsday);
		
		
		int lastday_reward=SaveLoadData.loadInt("lastday_reward");

		Debug.Log("diaszero:"+diaszero+" > lastday_reward:"+lastday_reward+"  ;tempclics:"+PlayerPrefs.GetInt("tempclics",0));
		// Grants at most one reward per new day number. Storing lastday_reward stops the same day
		// from granting twice.
		if(diaszero>lastday_reward){
			DeadHunter.show_daily_reward=true;
			DeadHunter.new_daily_reward_shown=false;
			DeadHunter.actualday=diaszero;
			SaveLoadData.saveInt("lastday_reward",diaszero);		
			PlayerPrefs.SetInt("clicsday",clics);
		}
	}
	
	public static bool FIXED_NEXT_DAY=false;
	//hacemos un reward diario
	public static void CalculateisNextDayAtSix(){
		long install_date=EncryptedPlayerPrefs.GetInt("install_date");
		System.DateTime installDate = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc); 
		installDate=installDate.AddSeconds(install_date);
		//hacemos el zero..................cuando cambia el dia
		System.DateTime tempinstallDate=new System.DateTime(installDate.Year, installDate.Month , installDate.Day ,DeadHunter.hour_daily,DeadHunter.minutes_daily,00);
		
   		TimeSpan actualday= (System.DateTime.Now.Subtract(tempinstallDate));
		
		if(actualday.TotalSeconds>0){
			int diaszero=Mathf.FloorToInt((int)actualday.TotalSeconds/(24*60*60));
			int lastday_reward=SaveLoadData.loadInt("lastday_reward");
			
			if(diaszero>lastday_reward){
				//CALCULO DE clicsday
				int clicsday=PlayerPrefs.GetInt("clicsday",0);
				int clics=PlayerPrefs.GetInt("clics",0);
				
				if(clics>clicsday){
					
					PlayerPrefs.SetInt("clicsday",clics);		
					DeadHunter.show_daily_reward=true;
					DeadHunter.actualday=diaszero;
					SaveLoadData.saveInt("lastday_reward",diaszero);		
					
				}
				
			}
		}
	}

}
