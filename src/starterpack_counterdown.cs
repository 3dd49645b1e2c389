/*
 * Runs the starter pack side banner and its countdown. Start shows the banner while the pack is
 * available and total play time is under the allowed seconds. counterdown then ticks once per
 * second until no time remains. Each offer popup is shown at most once, gated by PlayerPrefs
 * flags. OnActive reports the banner's active state after Start, at time-out and after purchases,
 * through the IAPManager event subscribed in Awake and removed in OnDestroy.
 */
using UnityEngine;


public class starterpack_counterdown : MonoBehaviour {
	public delegate void StarterPackActiveDelegate(bool active);
	public event StarterPackActiveDelegate OnActive;

	public GameObject starter_obj;
	public tk2dTextMesh countertext;
	int tiempodejuego;

	private void Awake() {
		IAPManager.OnPackPurchased += HandleOnPackPurchased;

	}
	private void HandleOnPackPurchased (string id)
	{
		// The banner is hidden only if the pack is no longer available after the purchase.
		if (!IAPManager.IsStarterPackAvailable ())
		{
			starter_obj.SetActive(false);
			notifyAvailability();			
		}
	}
	
	// Use this for initialization
	void Start () {
		starter_obj.SetActive(false);

		if(IAPManager.IsStarterPackAvailable()){
			tiempodejuego = PlayerPrefs.GetInt("timeplayed",0);
			if(tiempodejuego<DeadHunter.starterpackSecondsAvailable){
				Invoke("counterdown", 0);
				starter_obj.SetActive(true);
				
				// Joins map, mission type and mission number as text. Example: 1, 2, 3 gives
				// "123". The middle offer is shown once when this matches the configured mission.
				string misioncartera = SaveLoadData.loadInt("last_map_unblocked",1)+string.Empty+SaveLoadData.loadInt("last_type_mission_unblocked",1)+string.Empty+SaveLoadData.loadInt("last_mission_number_unblocked",1);
				if(misioncartera==DeadHunter.missiontoshowstarterpack&&PlayerPrefs.GetInt ("startermiddleoffer",0)==0)mostrar_oferta_1();
				
			}else{
				// Time already used up: the last-chance offer is shown unless it has been marked
				// refused.
				if(PlayerPrefs.GetInt ("starterlastoffer",0)==0)mostrar_oferta_2();			
			}

			// Reached only when the pack is available, so Start fires no event otherwise.
			notifyAvailability();
		}
	}

	private void notifyAvailability() {
		if (OnActive != null)
		{
			OnActive(starter_obj.activeSelf);
		}
	}

	private void mostrar_oferta_1(){
		GameObject mioferta = (GameObject) Instantiate(Resources.Load("Prefabs/ui_starterpack_middle"));
		PlayerPrefs.SetInt("startermiddleoffer",1);
		if(DeadHunter.ALLOW_LOGGER)ScreenCapture.logger_add_line("SE MUESTRA OFERTA DEL STARTER PACK MIDDLE");
	}
	private void mostrar_oferta_2(){
		GameObject mioferta = (GameObject) Instantiate(Resources.Load("Prefabs/ui_starterpack_last"));
		DeadHunter.starterlastopportunidad = true;
		if(DeadHunter.ALLOW_LOGGER)ScreenCapture.logger_add_line("SE MUESTRA OFERTA DEL STARTER PACK ULTIMA OPORTUNIDAD");
	}
	/// <summary>
	/// Same prefab as the last-chance offer, but starterlastopportunidad is not set, so refusing it
	/// does not store starterlastoffer.
	/// </summary>
	private void mostrar_oferta_3(){
		GameObject mioferta = (GameObject) Instantiate(Resources.Load("Prefabs/ui_starterpack_last"));
		if(DeadHunter.ALLOW_LOGGER)ScreenCapture.logger_add_line("SE MUESTRA OFERTA DEL STARTER PACK LAST");
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnDisable()
	{
		CancelInvoke("counterdown");
	}
	
	void counterdown(){
		tiempodejuego = PlayerPrefs.GetInt("timeplayed",0);
		// Remaining time subtracts both saved play time and the seconds counted this session.
		int segundosrestantes = DeadHunter.starterpackSecondsAvailable-(tiempodejuego+DeadHunter.contadorsegundosjugados);
		
	    // Example: 3725 seconds gives 1 hour, 2 minutes and 5 seconds, shown as 1:02:05. Hours are
	    // not zero-padded.
	    int hours = segundosrestantes / 3600;
	    int minutes = (segundosrestantes % 3600) / 60;
	    int seconds = segundosrestantes % 3600 % 60;
        
        string segundos = (seconds>9)?string.Empty+seconds:"0"+seconds;

		minutes = (minutes<=0)?0:minutes;

        string minutos = (minutes>9)?string.Empty+minutes:"0"+minutes;
		
		countertext.text= hours+":"+minutos+":"+segundos;
		countertext.Commit();

		// The five-minute popup is shown once ever, tracked by starterlastseconds.
		if(segundosrestantes<=300&&PlayerPrefs.GetInt ("starterlastseconds",0)==0){
			mostrar_oferta_3();
			PlayerPrefs.SetInt("starterlastseconds",1);
		}


		// At zero the banner hides and no new tick is queued, which ends the loop.
		if(segundosrestantes<=0){
			countertext.text= "00:00:00";
			starter_obj.SetActive(false);
			
			if(PlayerPrefs.GetInt ("starterlastoffer",0)==0)mostrar_oferta_2();

			notifyAvailability();
		}else{
			Invoke("counterdown", 1);
		}
	}
	
	
	
	void show_starter_pack(){
		GameObject storeobj = GameObject.Find("uiIAPurchases");
		if (storeobj == null)
		{
			storeobj= (GameObject)Instantiate(Resources.Load("Prefabs/uiIAPurchases"));
			storeobj.name = "uiIAPurchases";
		}
		
		DHStorekit temp = ((DHStorekit)storeobj.GetComponent("DHStorekit"));
		if(temp){
			temp.pre_load_store(3, null);
		}
				
		
		// Unlike the panel version, the banner stays visible after opening the store.
		if(DeadHunter.ALLOW_LOGGER)ScreenCapture.logger_add_line("HAS PULSADO EL BANNER LATERAL DEL STARTER PACK DEL MENU PRINCIPAL");
	}

	private void OnDestroy() {
		IAPManager.OnPackPurchased -= HandleOnPackPurchased;
	}

}
