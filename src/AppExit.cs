/*
 * Persists across scenes and reschedules local notifications when the app is paused. It cancels
 * all pending notifications, then schedules one per pending weapon upgrade, and a daily reminder
 * when notifications are allowed.
 */
using UnityEngine;
using System.Collections.Generic;


public class AppExit : MonoBehaviour {
	public List<string> namesfromdogs;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if(pauseStatus && DeadHunter.allow_temp_notifications){
			EtceteraAndroid.cancelAllNotifications();
			if(DeadHunter.ALLOW_NOTIFICATIONS){
				if(DeadHunter.notif_id.Count>0){
					for(int i = 0;i<DeadHunter.notif_id.Count;i++){
						// Upgrade times are in realtimeSinceStartup seconds, e.g. 5000 when now is
						// 4000 gives 1000 s. The notification lists must hold at least
						// notif_id.Count entries.
						int seconds = DeadHunter.notif_upgrade_weapon[i]-(int)Time.realtimeSinceStartup;
						System.DateTime time_secs= System.DateTime.Now.AddSeconds(seconds);
							// Only notifications firing from 8:00 through 22:59 local time, and
							// still in the future, are scheduled.
							if(time_secs.Hour <= 22 && time_secs.Hour >= 8 && seconds > 0)
							{
								EtceteraAndroid.scheduleNotification(seconds,DeadHunter.notif_upgrade_mejoraarmaname[i]+" ( "+DeadHunter.notif_upgrade_mejoraname[i]+" ): "+LoadLanguage.gettext("Your")+" "+LoadLanguage.gettext("upgrade has arrived!"),LoadLanguage.gettext("notif9"),"","");
								Debug.Log("NOTIFICATION WEAPON:"+time_secs);
							}
					}
				}
				System.DateTime fill_date = System.DateTime.Now.AddDays(1).AddSeconds(0);
				// Targets tomorrow at the configured time, e.g. pausing at 20:00 with 9:30 gives
				// 48600 s.
				System.DateTime dt = new System.DateTime(fill_date.Year, fill_date.Month, fill_date.Day, DeadHunter.hour_daily, DeadHunter.minutes_daily, 00);
				int seconds_subtract = 0;
				seconds_subtract = (int)dt.Subtract(System.DateTime.Now).TotalSeconds;
				// The integer upper bound is exclusive, so this picks one of notif1 to notif9.
				int numero = UnityEngine.Random.Range(1,10);
				string msj_notif = "notif"+numero;
				int sesiones=PlayerPrefs.GetInt("sesiones");
				// The daily reminder is only scheduled while the saved session count is below 5.
				if(sesiones < 5){
					EtceteraAndroid.scheduleNotification(seconds_subtract,
												LoadLanguage.gettext("notif"+numero),
												LoadLanguage.gettext("Play Z Hunter!"),
												string.Empty,
												string.Empty);
					System.DateTime time_secs= System.DateTime.Now.AddSeconds(seconds_subtract);
					Debug.Log("NOTIFICATION DAILY:"+time_secs);
				}
			}
		}
}

}
