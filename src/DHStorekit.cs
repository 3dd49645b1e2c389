/*
 * Runs the in-game purchase shop. It builds a scrollable list of offers from the IAPManager
 * catalog, filtered by category flags, and starts a purchase through PaymentTool. CompraRealizada
 * is the success callback: it turns a product id into saved rewards and opens the result panel.
 * Closing that panel calls close_store, which either steps back to the category screen or tears
 * the store down. If pre_load_store runs before Start, it sets the flags and preload so Start
 * builds the list at once. Otherwise show_gold, show_packs and show_money rebuild it after a
 * category is picked. items_shop and itemskit hold the current list between these calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHStorekit : MonoBehaviour {
	
	private AudioListener mainAudioListener;
	/// <summary>
	/// Category selection screen. It is hidden while a pack list is shown, and close_store re-shows
	/// it as the first back step when the store was not preloaded.
	/// </summary>
	public GameObject categoriasOBJ;
	/// <summary>
	/// Set true by billingSupportedEvent and false by billingNotSupportedEvent.
	/// </summary>
	private bool canMakePayments = false;
	public tk2dUIScrollableArea scrollableArea;
	public Transform content_list;
	public GameObject item_template;
	public GameObject item_doublepack;
	public GameObject item_starterpack;
	public GameObject item_extremepack;
	public GameObject item_publi;
	public GameObject item_survivalpack;
	public GameObject item_dailypack;
	public GameObject ui_global_container;
	public GameObject ui_purchasing_process;
	public tk2dTextMesh ui_purchasing_mensaje_title;
	public tk2dTextMesh ui_purchasing_mensaje;
	public GameObject ui_purchasing_btn_close;
	public GameObject ui_loading_text;
	private tk2dTextMesh loading_text;
	private HeartsControl myheartcontrol;
	private GameObject item_to_show;

	/// <summary>
	/// Holds exactly one entry per IAPManager pack index, with null where the pack is not
	/// displayed, so itemskit[i] lines up with pack i. The ad item is not in this list.
	/// </summary>
	public List<DHStoreKit_Item> itemskit;
	/// <summary>
	/// Every GameObject instantiated for the current list, the ad item included. These are
	/// destroyed when the category changes or the list is closed.
	/// </summary>
	public List<GameObject> items_shop;
	/// <summary>
	/// These three flags pick which pack types create_items instantiates. They are set by
	/// pre_load_store and the show_* methods.
	/// </summary>
	public bool show_special_packs = true;
	public bool show_gold_packs = true;
	public bool show_money_packs = true;
	public tk2dTextMesh ui_sms_text;
	public GameObject pre_loader_obj;
	/// <summary>
	/// Set by CompraRealizada, so that dismissing the result panel also closes the store.
	/// </summary>
	private bool purchased_succesfully_completed =false;
	public GameObject panel_dinero;
	private AutoFireCS myfirecs;
	/// <summary>
	/// UI camera orthographic size saved in Start when an AutoFireCS exists, and put back by
	/// close_store.
	/// </summary>
	private float oldortographicvalue;
	public tk2dTextMesh coins_text;
	public tk2dTextMesh golds_text;
	/// <summary>
	/// Set after a purchase made in the "main" scene, so close_store asks MenuControl to rebuild
	/// its weapons.
	/// </summary>
	private bool resetscene;

	public GameObject boton_atras_arriba;

	private bool restore_android = false;
	/// <summary>
	/// When DeadHunter.sendGA is set, CompraRealizada scales this price by 100 and casts it to int.
	/// </summary>
	public double temp_compra_preciofinal=0;
	public string temp_compra_moneda = "USD";
	/// <summary>
	/// Set only by pre_load_store. It makes Start build the list immediately and makes close_store
	/// skip the return to the category screen.
	/// </summary>
	private bool preload = false;
	public GameObject button_recover_extreme;
	/// <summary>
	/// Scroll percent applied by create_items when above 0. Only pre_load_store type 4 sets it, to
	/// 0.9.
	/// </summary>
	private float manual_scroll = 0.0f;
	private int ga_amount = 0;
	private string ga_currency = "USD";
	private string ga_receipt = string.Empty;
	private string ga_signature = @"YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	public GameObject ItemsAnchorPoint;


	/// <summary>
	/// Prepares the store before Start. Type 1 shows money packs with a not-enough-money note, type
	/// 2 shows gold packs with a not-enough-gold note, and types 3 and 4 show special packs. Type 4
	/// also scrolls to 90 percent. Any other value leaves the flags as they were. If obj is given,
	/// it is hidden now and re-activated by close_store in place of clearing is_ui_window_opened.
	/// </summary>
	public void pre_load_store(int tipo, GameObject obj = null)
	{
		DeadHunter.is_ui_window_opened = true;
		preload = true;
		Debug.Log("preload store");
		if (obj)
		{
			pre_loader_obj = obj;
			obj.SetActive(false);
		}
		categoriasOBJ.SetActive(false);
		switch (tipo)
		{
			case 1:
				ui_sms_text.gameObject.SetActive(true);
				ui_sms_text.text = LoadLanguage.gettext("NO ENOUGH MONEY");
				ui_sms_text.Commit();
				show_special_packs = false;
				show_gold_packs = false;
				show_money_packs = true;
				break;
			case 2:
				ui_sms_text.gameObject.SetActive(true);
				ui_sms_text.text = LoadLanguage.gettext("NO ENOUGH GOLD");
				ui_sms_text.Commit();
				show_special_packs = false;
				show_gold_packs = true;
				show_money_packs = false;
				break;
			case 3:
				show_special_packs = true;
				show_gold_packs = false;
				show_money_packs = false;
				break;
			case 4:
				show_special_packs = true;
				show_gold_packs = false;
				show_money_packs = false;
				manual_scroll = 0.9f;
				break;

		}
	}
	/// <summary>
	/// Destroys the current list objects, narrows the flags to gold packs, and rebuilds. show_packs
	/// and show_money follow the same steps for their categories.
	/// </summary>
	void  show_gold() {
		foreach (GameObject obj in items_shop) {
			Destroy(obj);
		}
		items_shop = new List<GameObject>();
		categoriasOBJ.SetActive(false);
		show_special_packs = false;
		show_gold_packs = true;
		show_money_packs = false;		
		create_items();
		requestIAP_items();
	}

	void  show_packs() {
		foreach (GameObject obj in items_shop) {
			Destroy(obj);
		}
		items_shop = new List<GameObject>();
		categoriasOBJ.SetActive(false);
		show_special_packs = true;
		show_gold_packs = false;
		show_money_packs = false;		
		create_items();
		requestIAP_items();
	}

	void  show_money() {
		foreach (GameObject obj in items_shop) {
			Destroy(obj);
		}
		items_shop = new List<GameObject>();
		categoriasOBJ.SetActive(false);
		show_special_packs = false;
		show_gold_packs = false;
		show_money_packs = true;		
		create_items();
		requestIAP_items();
	}
	void requestIAP_items () {

	}

	void Start () {

		// Clears the saved flags and the success flag so a reopened store starts fresh, and marks
		// a UI window as open.
		DeadHunter.press_android_button = false;
		DeadHunter.nopausestatus = true;
		purchased_succesfully_completed =false;
		Debug.Log("start store");
		DeadHunter.is_ui_window_opened = true;
		myheartcontrol = FindObjectOfType(typeof(HeartsControl)) as HeartsControl;
		update_value_money();


		loading_text = ui_loading_text.GetComponent<tk2dTextMesh>();
		// The template stays inactive; create_items only reads its position for placement. The
		// result panel stays hidden until a purchase ends.
		item_template.SetActive (false);
		ui_purchasing_process.SetActive (false);
		// Subscribes to catalog changes; OnDestroy removes this handler. A new-pack notification
		// closes or steps back the store.
		IAPManager.OnNewPacks += NewPacksAvailable;
		
		if(!IAPManager.IAPlist_PRE_loaded)
			IAPManager.Load_IAPs();

		// Without preload, no list is built here and the category screen stays until a show_*
		// method runs.
		if (preload)
			create_items();

		AutoFireCS firecs = FindObjectOfType(typeof (AutoFireCS)) as AutoFireCS;
		// When an AutoFireCS is in the scene, the store moves to a fixed position and shows the
		// money panel. It also saves the UI camera size, sets it to 80 and hides the top back
		// button; close_store restores the camera size.
		if (firecs) 
		{
			
			myfirecs = firecs;
			this.transform.position = new Vector3(-412.62f,14.27f,50f);
			panel_dinero.SetActive(true);
			oldortographicvalue = myfirecs.camaraUI.orthographicSize;
			myfirecs.camaraUI.orthographicSize = 80f;
			boton_atras_arriba.SetActive(false);
			
		}

		var lastmissionplaye = LoadMission.last_map_played + "" + LoadMission.last_type_mission_played + "" +LoadMission.last_number_mission_played;

		if (DeadHunter.ALLOW_LOGGER) ScreenCapture.logger_add_line ("SE ABRE COMPRAS IAP");

		// With no network, the loading text shows a connection message. A SetLanguageText
		// component gets the new key so it retranslates; otherwise the text is translated and set
		// directly.
		if (Application.internetReachability == NetworkReachability.NotReachable && loading_text) 
		{
			var traducir = loading_text.GetComponent<SetLanguageText>();
			
			if (traducir) {
				traducir.textKey = "REQUIERE CONEXION A INTERNET";
				traducir.updatetext();
			}else {
				loading_text.text = LoadLanguage.gettext("REQUIERE CONEXION A INTERNET");
				loading_text.Commit();
			}
		}
		
	}

	/// <summary>
	/// The pack index argument is ignored; any catalog change runs close_store.
	/// </summary>
	void NewPacksAvailable(int obj) {
		close_store();
	}

	private void  recover_bug_pack03() {
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shows saved money and gold in the two counters, defaulting to 0 when a key is missing.
	/// </summary>
	void update_value_money()
	{
		int gold = SaveLoadData.loadInt("gold",0);
		int money = SaveLoadData.loadInt("money",0);
		coins_text.text = money+"";
		coins_text.Commit();
		golds_text.text = gold+"";
		golds_text.Commit();
	}

	/// <summary>
	/// Rebuilds both lists from the IAPManager catalog. Callers destroy the previous objects first,
	/// because both lists are replaced here. Packs are laid out left to right, 55 units apart from
	/// the template position, one slot per shown item.
	/// </summary>
	void create_items () {

		itemskit = new List<DHStoreKit_Item>();
		items_shop = new List<GameObject>();
		// Slot counter. It starts at 1 when the ad item takes slot 0, and at 0 when no ad item is
		// shown.
		int add_next_object = 1;
		// The ad item appears until extraHearts is set. CompraRealizada sets it after every
		// successful purchase.
		if (PlayerPrefs.GetInt("extraHearts",0)==0) {
			GameObject obj_publi = Instantiate(item_publi, item_template.transform.position, Quaternion.identity) as GameObject;
			obj_publi.transform.parent = content_list;
			obj_publi.SetActive(true);
			items_shop.Add(obj_publi);

		}else {
			add_next_object = 0;
		}

		int actual_region = GetCurrentRegion();

		for (int index = 0; index < IAPManager.NumPacks; index++)
		{
			bool should_show_pack = IAPManager.CanBeShowed(index);
			if (should_show_pack)
			{
				// Type 1 is gold, type 2 is money, types 10 to 14 are special packs with their own
				// prefabs, and 20 to 22 are special packs whose prefab comes from IAPManager.
				switch (IAPManager.GetType(index))
				{
					case 1:
						if (!show_gold_packs)
							should_show_pack = false;
						item_to_show = item_template;
						break;
						
					case 2:
						if (!show_money_packs)
							should_show_pack = false;						
						item_to_show = item_template;
						break;
						
					case 10:
						if (!show_special_packs)
							should_show_pack = false;
						item_to_show = item_starterpack;
						break;
						
					case 11:
						if (!show_special_packs)
							should_show_pack = false;						
						item_to_show = item_doublepack;
						break;
						
					case 12:
						if (!show_special_packs)
							should_show_pack = false;						
						item_to_show = item_extremepack;
						break;
						
					case 13:
						if (!show_special_packs)
							should_show_pack = false;						
						item_to_show = item_survivalpack;
						break;
						
					case 14:
						if (!show_special_packs)
							should_show_pack = false;						
						item_to_show = item_dailypack;
						break;

					// Ultragold (20, 21, 22) let the prefab replace
					case 20:
					case 21:
					case 22:
						if (!show_special_packs)
							should_show_pack = false;
						item_to_show = null;
						break;
						
					default:
						break;
				}
				
				// Instantiate item
				if (should_show_pack)
				{
					// A pack that carries a primary weapon is shown only when its region equals
					// the highest unlocked region. Otherwise a null placeholder keeps itemskit
					// aligned with pack indices.
					if (IAPManager.GetPrimaryWeapon(index)>=0 && IAPManager.GetRegion(index) != actual_region ) {						
						itemskit.Add(null);
					}else {
						GameObject p =null;
						if (item_to_show)
						{
							p = Instantiate(item_to_show,
							                item_template.transform.position + new Vector3((float)(add_next_object*55), 0f, 0f),
							                Quaternion.identity) as GameObject;
						}
						else
						{
							// A null item_to_show means IAPManager supplies the prefab, so
							// position and rotation are set after it is created.
							p = IAPManager.InstantiateSKPrefab(index);
							p.transform.position = item_template.transform.position + new Vector3((float)(add_next_object*55), 0f, 0f);
							p.transform.rotation = Quaternion.identity;
						}
						
						add_next_object++;
						p.transform.parent = content_list;
						p.SetActive(true);
						///INICIO DE ITEM
						DHStoreKit_Item item = p.GetComponent<DHStoreKit_Item>();
						item.IAPProductsList_index = index;
						Pack current_pack = IAPManager.GetPack(index);
						item.productidentifier = current_pack.IDProduct;
						item.type_product = current_pack.PType;
						item.isDeal = (current_pack.Deal)?1:0;
						item.porcentaje = current_pack.Percentage;
						item.updateText();
						itemskit.Add(item);
						items_shop.Add(p);
					}
				}
				else
				{
					itemskit.Add(null);
				}
			}
			else
			{
				itemskit.Add(null);
			}
		}
		// Content length is 60 per slot, the ad slot included. For example, the ad item plus 3
		// packs gives add_next_object 4 and a length of 240.
		scrollableArea.ContentLength = 60 * add_next_object;

		// Applied without firing scroll events.
		if (manual_scroll > 0)
			scrollableArea.SetScrollPercentWithoutEvent(manual_scroll);
		
		item_template.SetActive (false);
		ui_loading_text.SetActive (false);
	}

	/// <summary>
	/// When traducir is true, both strings are passed through LoadLanguage. CompraRealizada passes
	/// false because its title is already translated. botoncloseactivo decides whether the player
	/// can dismiss the panel.
	/// </summary>
	void open_ui_purchasing_info(string title,string mensaje, bool botoncloseactivo, bool traducir)
	{
		if (traducir)
			ui_purchasing_mensaje_title.text = LoadLanguage.gettext(title);
		else
			ui_purchasing_mensaje_title.text = title;

		ui_purchasing_mensaje_title.Commit();

		if (traducir)
			ui_purchasing_mensaje.text = LoadLanguage.gettext(mensaje);
		else
			ui_purchasing_mensaje.text = mensaje;
		
		ui_purchasing_mensaje.Commit();

		ui_purchasing_process.SetActive(true);
		
		if(botoncloseactivo)
			ui_purchasing_btn_close.SetActive(true);
		else
			ui_purchasing_btn_close.SetActive(false);
	}

	/// <summary>
	/// The panel must be hidden before close_store runs, because close_store returns early while
	/// the panel is active.
	/// </summary>
	void close_ui_purchasing_info()
	{
		ui_purchasing_process.SetActive(false);
		if(purchased_succesfully_completed)
			close_store();
	}

	void upadte_consumibles_ui() {
		// Refreshes every ui_consumibles in the scene so new ammo counts show at once.
		ui_consumibles[] objetos = FindObjectsOfType( typeof(ui_consumibles) ) as ui_consumibles[];
		foreach (ui_consumibles obj in objetos) {
			if (obj) {
				obj.update_values();
			}
		}
	}

	/// <summary>
	/// The weapon type comes from is_primary at the position of ID_WEAPON in id_arma. Type 1
	/// becomes the primary and selected weapon, type 0 the secondary, and both are saved as
	/// unlocked. Type 2 is a consumable whose count is saved under its prefab name. For example,
	/// purchase_Weapon(12,10,0) adds 10 to weapon 12's count.
	/// </summary>
	void purchase_Weapon(int ID_WEAPON,int cantidad,int level)
	{
		Debug.Log("purchasing weapon: "+ID_WEAPON);
		int index_idarma = WeaponsManager.id_arma.IndexOf(ID_WEAPON);
		
		int arma_is_primaria_0_1_2_opcional = WeaponsManager.is_primary[index_idarma];
		if(arma_is_primaria_0_1_2_opcional==1)
		{
			WeaponsManager.id_arma_primaria = ID_WEAPON;
			SaveLoadData.saveInt("id_arma_primaria",ID_WEAPON,false);
			SaveLoadData.saveInt("id_arma_selected",ID_WEAPON,false);
			WeaponsManager.id_arma_selected = ID_WEAPON;	
			SaveLoadData.saveInt("weapon_"+ID_WEAPON+"_unlocked",1,false);
		}else if(arma_is_primaria_0_1_2_opcional==0)
		{
			WeaponsManager.id_arma_secundaria = ID_WEAPON;
			SaveLoadData.saveInt("id_arma_secundaria",ID_WEAPON,false);
			SaveLoadData.saveInt("id_arma_selected",ID_WEAPON,false);
			SaveLoadData.saveInt("weapon_"+ID_WEAPON+"_unlocked",1,false);
		}else if(arma_is_primaria_0_1_2_opcional==2)
		{					
			int armacantidad= SaveLoadData.loadInt(WeaponsManager.arma_prefab_name[ID_WEAPON],0);
			armacantidad+= cantidad;
			SaveLoadData.saveInt(WeaponsManager.arma_prefab_name[ID_WEAPON],armacantidad,false);
		}
		
		// Consumables have no stats. For the other types, a level above 0 sets power, stability,
		// zoom and capacity to that level.
		if (arma_is_primaria_0_1_2_opcional!=2) 
		{
			if (level>0) 
			{
				string Key2 = "status_weapon_"+ID_WEAPON+"_power";
				SaveLoadData.saveInt(Key2,level,false);
				Key2 = "status_weapon_"+ID_WEAPON+"_stability";
				SaveLoadData.saveInt(Key2,level,false);
				Key2 = "status_weapon_"+ID_WEAPON+"_zoom";
				SaveLoadData.saveInt(Key2,level,false);
				Key2 = "status_weapon_"+ID_WEAPON+"_capacity";
				SaveLoadData.saveInt(Key2,level,false);					
			}
		}
		Debug.Log("purchased weapon: "+ID_WEAPON +" level:"+level);
	}

	

	/// <summary>
	/// A goldcontrol in the scene gets the gold so its on-screen total updates. Without one, the
	/// saved "gold" value is increased directly, and the store counters are refreshed either way.
	/// </summary>
	void add_gold(int cantidad)
	{
		goldcontrol gold = FindObjectOfType(typeof(goldcontrol)) as goldcontrol;
		if (gold)
			gold.sumacoins(cantidad,true);
		else
		{
			int virtual_money = SaveLoadData.loadInt("gold",0);
			virtual_money+=cantidad;
			SaveLoadData.saveInt("gold",virtual_money,false);
			
		}
		update_value_money();
		if (DeadHunter.ALLOW_LOGGER) ScreenCapture.logger_add_line("AHORA TIENES "+SaveLoadData.loadInt("gold",0)+" DE ORO");
	}

	/// <summary>
	/// Same path as add_gold, but for coins: it goes through moneycontrol or the saved "money" key.
	/// </summary>
	void add_coins(int cantidad)
	{
		moneycontrol gold = FindObjectOfType(typeof(moneycontrol)) as moneycontrol;
		if (gold)
			gold.sumacoins(cantidad,true);
		else
		{
			int virtual_money = SaveLoadData.loadInt("money",0);
			virtual_money+=cantidad;
			SaveLoadData.saveInt("money",virtual_money,false);
			
		}
		update_value_money();
		if (DeadHunter.ALLOW_LOGGER) ScreenCapture.logger_add_line("AHORA TIENES "+SaveLoadData.loadInt("money",0)+" DE DINERO");
	}

	void restoreAllPurchases()
	{

	}
	#region Inventory and Purchase management methods

	/// <summary>
	/// Starts a purchase; PaymentTool calls CompraRealizada with the product id on success.
	/// </summary>
	public void buyproduct(string productidentifier) {

		Debug.Log("+++ DHStoreKit.buyproduct,if(productidentifier=="+productidentifier+")");

		PaymentTool.PurchaseProduct(productidentifier, -1, 999,
		                            CompraRealizada
		                            , null);
	}


	/// <summary>
	/// Does nothing further while the result panel is open. If the store was not preloaded and the
	/// category screen is hidden, it only goes back to the categories and clears the list.
	/// Otherwise it fully closes: it restores the object that opened the store and the camera size,
	/// and rebuilds menu weapons after a purchase. In "main" it then destroys the store and
	/// schedules a full-screen ad after 0.3 seconds.
	/// </summary>
	private void close_store()
	{
		DeadHunter.nopausestatus = false;
		if (ui_purchasing_process && ui_purchasing_process.activeSelf)
			return;

		if (categoriasOBJ && !categoriasOBJ.activeSelf && !preload) {
			categoriasOBJ.SetActive(true);
			foreach (GameObject obj in items_shop) {
				Destroy(obj);
			}
			items_shop = new List<GameObject>();	
			itemskit = new List<DHStoreKit_Item>();	
			return;
		}

		if (pre_loader_obj)
			pre_loader_obj.SetActive(true);
		else
			DeadHunter.is_ui_window_opened = false;


		// The starter pack's last offer is marked as used once the store that showed it closes.
		if (DeadHunter.starterlastopportunidad) {
			PlayerPrefs.SetInt("starterlastoffer",1);
			DeadHunter.starterlastopportunidad = false;
		}
		if (this.gameObject)
			this.gameObject.SetActive(false);
		if (myfirecs)
			myfirecs.camaraUI.orthographicSize = oldortographicvalue;


		if (resetscene && Application.loadedLevelName=="main")
		{
				MenuControl ilobby = FindObjectOfType(typeof (MenuControl)) as MenuControl ;
				if (ilobby)
				{
					ilobby.create_weapons();
				}
		}

		DeadHunter.press_android_button = false;
		Destroy (this.gameObject);

		if (Application.loadedLevelName=="main") {

			Debug.Log("+++ DHStorekit.close_store");
			AdTool.Instance.showFullScreenAdDelay(AdTool.AdShowType.FullAdMain,0.3f);
		}

	}

	void  OnEnable () {
	}
	
	void OnDisable()
	{
	}

	private void billingSupportedEvent()
	{
		Debug.Log ("billingSupportedEvent");
		canMakePayments = true;
		// Collects the product id of every catalog pack and logs each one.
		string[] identificadores = new string[IAPManager.NumPacks];
		for (int i = 0; i < IAPManager.NumPacks; i++) {
			identificadores[i] = IAPManager.GetId(i);
			Debug.Log("GoogleIAB SKU:"+identificadores[i]);
		}

	}
	

	private void billingNotSupportedEvent( string error )
	{
		canMakePayments = false;
		
		print ("billingNotSupportedEvent: " + error );
	}




	#region Query Inventory



	private void setIAPItemPrice()
	{

	}



	private void queryInventoryFailedEvent( string error )
	{
		print( "queryInventoryFailedEvent: " + error );
	}


	#endregion




	#region Purchase process
	

	private void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
	}

	/// <summary>
	/// Handles a successful purchase. Each case accepts both a store id and a test id, grants the
	/// rewards, and sets the result title. The steps after the switch run for every id, unknown
	/// ones included: the ad item is turned off, the result panel opens, IAPManager is notified,
	/// and counters and logs are updated.
	/// </summary>
	public void CompraRealizada(string identificador)
	{
		string temp_compra_titulo = "";
		string temp_compra_tipo = "";

		switch (identificador)
		{
			case "com.zombiesurvival.fpssnipergame.starterpack01":
			case "test.deadhunter.packs.pack01":
				purchase_Weapon(6,0,0);		
			purchase_Weapon(27,0,0);		
			// Without the nIAP key the starter pack gives 10 of each of the three ammo
			// consumables, and with it 5.
			if (!PlayerPrefs.HasKey("nIAP")) {
				purchase_Weapon(12,10,0);	//rounds m16
				purchase_Weapon(13,10,0); //rounds g36
				purchase_Weapon(16,10,0); //rounds sv-98can
				upadte_consumibles_ui();
			}else {
				purchase_Weapon(12,5,0);	//rounds m16
				purchase_Weapon(13,5,0); //rounds g36
				purchase_Weapon(16,5,0); //rounds sv-98can
				upadte_consumibles_ui();
			}
				temp_compra_titulo = LoadLanguage.gettext("STARTER PACK PURCHASED!");
				PlayerPrefs.SetInt("starterlastoffer",1);
				temp_compra_tipo = "IAP_PackStarter";
				break;
			case "com.zombiesurvival.fpssnipergame.doublepack01":
			case "test.deadhunter.packs.pack02":
				// Sets the heart interval to 5, refills hearts to the maximum, and doubles the
				// coin and secret box multipliers, saving each value.
				DeadHunter.heart_every_minutes = 5;
				SaveLoadData.saveInt("heart_every_minutes",5,false);
				HeartsControl heartc = FindObjectOfType(typeof (HeartsControl)) as HeartsControl ;
				heartc.update_hearts(heartc.maxHearts);
				EncryptedPlayerPrefs.SetInt("actual_hearts",10);
				SaveLoadData.saveInt("multiplier_coins",2,false);
				DeadHunter.multiplier_coins = 2;
				SaveLoadData.saveInt("multiplier_secretbox",2,false); 
				DeadHunter.multiplier_secretbox = 2;
				temp_compra_titulo = LoadLanguage.gettext("DOUBLE PACK PURCHASED!");
				temp_compra_tipo = "IAP_PackDouble";
				break;
			case "com.zombiesurvival.fpssnipergame.extremepack01":
			case "test.deadhunter.packs.pack03":
				purchase_Weapon(25,0,0);	 //acog_m21
			purchase_Weapon(23,0,0);	//m21_sniper_rifle
			// The itemspack03 key makes the ammo bonus one-time; buying this pack again grants
			// only the two weapons.
			if (!PlayerPrefs.HasKey("itemspack03")) {
				purchase_Weapon(12,15,0);	//rounds m16
				purchase_Weapon(13,15,0); //rounds g36
				purchase_Weapon(16,15,0); //rounds sv-98can
				PlayerPrefs.SetInt("itemspack03",1);
				PlayerPrefs.SetInt("itemspack03_radarcells",1);
				PlayerPrefs.SetInt("pack03_bug_recover",1);
				upadte_consumibles_ui();
			}
				temp_compra_titulo = LoadLanguage.gettext("EXTREME PACK PURCHASED!");
				temp_compra_tipo = "IAP_PackExtreme";
				break;
			case "com.zombiesurvival.fpssnipergame.survivalpack":
			case "test.deadhunter.packs.pack05":
				// With the nPack key the survival pack gives 10 gold and 1500 coins; without it,
				// 15 gold and 2000 coins.
				if (PlayerPrefs.HasKey("nPack")) {
					add_gold(10);
					add_coins(1500);
				}else {
					add_gold(15);
					add_coins(2000);
				}
				purchase_Weapon(12,5,0);	//rounds m16
				purchase_Weapon(13,5,0); //rounds g36
				purchase_Weapon(16,5,0); //rounds sv-98can
				int dog_recibidos = 	SaveLoadData.loadInt("dogs_received",0);
				dog_recibidos+=5;
				SaveLoadData.saveInt("dogs_received",dog_recibidos,true);
				upadte_consumibles_ui();
				temp_compra_titulo = LoadLanguage.gettext("SURVIVAL PACK PURCHASED!");
				temp_compra_tipo = "IAP_PackSurvival";
				break;
			case "com.zombiesurvival.fpssnipergame.powerpack":
			case "test.deadhunter.packs.pack06":
				if (!PlayerPrefs.HasKey("nIAP")) {
					purchase_Weapon(12,20,0);	//rounds m16
					purchase_Weapon(13,20,0); //rounds g36
					purchase_Weapon(16,20,0); //rounds sv-98can 
				}else {
					purchase_Weapon(12,10,0);	//rounds m16
					purchase_Weapon(13,10,0); //rounds g36
					purchase_Weapon(16,10,0); //rounds sv-98can 
				}
				upadte_consumibles_ui();
				temp_compra_titulo = LoadLanguage.gettext("POWER PACK PURCHASED!");
				temp_compra_tipo = "IAP_PowerPack";
				break;
			case "com.zombiesurvival.fpssnipergame.goldpack01":
			case "test.deadhunter.gold.pack01":
				add_gold(100);
				temp_compra_titulo = LoadLanguage.gettext("Has conseguido")+" 100 "+LoadLanguage.gettext("GOLD")+" "+LoadLanguage.gettext("mas");
				temp_compra_tipo = "IAP_goldpack01";
				break;
			case "com.zombiesurvival.fpssnipergame.goldpack02":
			case "test.deadhunter.gold.pack02":
				add_gold(220);
				temp_compra_titulo = LoadLanguage.gettext("Has conseguido")+" 220 "+LoadLanguage.gettext("GOLD")+" "+LoadLanguage.gettext("mas");
				temp_compra_tipo = "IAP_goldpack02";
				break;
			case "com.zombiesurvival.fpssnipergame.goldpack03":
			case "test.deadhunter.gold.pack03":
				add_gold(520);
				temp_compra_titulo = LoadLanguage.gettext("Has conseguido")+" 520 "+LoadLanguage.gettext("GOLD")+" "+LoadLanguage.gettext("mas");
				temp_compra_tipo = "IAP_goldpack03";
				break;
			case "com.zombiesurvival.fpssnipergame.goldpack04":
			case "test.deadhunter.gold.pack04":
				add_gold(1120);
				temp_compra_titulo = LoadLanguage.gettext("Has conseguido")+" 1120 "+LoadLanguage.gettext("GOLD")+" "+LoadLanguage.gettext("mas");
				temp_compra_tipo = "IAP_goldpack04";
				break;
			case "com.zombiesurvival.fpssnipergame.goldpack05":
			case "test.deadhunter.gold.pack05":
				add_gold(2400);
				temp_compra_titulo = LoadLanguage.gettext("Has conseguido")+" 2400 "+LoadLanguage.gettext("GOLD")+" "+LoadLanguage.gettext("mas");
				temp_compra_tipo = "IAP_goldpack05";
				// Buying this gold pack sets "pirate", which stops the logger send at the end of
				// this method.
				PlayerPrefs.SetInt("pirate",1);
				break;
			case "com.zombiesurvival.fpssnipergame.coinspack01":
			case "test.deadhunter.coins.pack01":
				add_coins(5000);
				temp_compra_titulo = LoadLanguage.gettext("Has conseguido")+" 5000 "+LoadLanguage.gettext("COINS")+" "+LoadLanguage.gettext("mas");
				temp_compra_tipo = "IAP_coinspack01";
				break;
			case "com.zombiesurvival.fpssnipergame.coinspack02":
			case "test.deadhunter.coins.pack02":
				add_coins(12000);
				temp_compra_titulo = LoadLanguage.gettext("Has conseguido")+" 12000 "+LoadLanguage.gettext("COINS")+" "+LoadLanguage.gettext("mas");
				temp_compra_tipo = "IAP_coinspack02";
				break;
			case "com.zombiesurvival.fpssnipergame.coinspack03":
			case "test.deadhunter.coins.pack03":
				add_coins(30000);
				temp_compra_titulo = LoadLanguage.gettext("Has conseguido")+" 30000 "+LoadLanguage.gettext("COINS")+" "+LoadLanguage.gettext("mas");
				temp_compra_tipo = "IAP_coinspack03";
				break;
			case "com.zombiesurvival.fpssnipergame.coinspack04":
			case "test.deadhunter.coins.pack04":
				add_coins(100000);
				temp_compra_titulo = LoadLanguage.gettext("Has conseguido")+" 100000 "+LoadLanguage.gettext("COINS")+" "+LoadLanguage.gettext("mas");
				temp_compra_tipo = "IAP_coinspack04";
				break;
			case "com.zombiesurvival.fpssnipergame.coinspack05":
			case "test.deadhunter.coins.pack05":
				add_coins(56000);
				temp_compra_titulo = LoadLanguage.gettext("Has conseguido")+" 56000 "+LoadLanguage.gettext("COINS")+" "+LoadLanguage.gettext("mas");
				temp_compra_tipo = "IAP_coinspack05";				
				break;
			case "com.zombiesurvival.fpssnipergame.editorpack":
			case "test.deadhunter.packs.pack04":
            // Only sets "editorplus"; the result title stays empty.
            PlayerPrefs.SetString("editorplus","Z");
				break;

			default:
			{
				// Ids not listed above are looked up in the catalog, and a negative weapon id
				// means no weapon. An unknown id grants nothing and leaves the title empty.
				Pack pkb = IAPManager.ObtainPackById(identificador);
				if (pkb != null)
				{
					if (pkb.WeaponId >= 0)
						purchase_Weapon(pkb.WeaponId, 0,0);
					if (pkb.Weapon2Id >= 0)
						purchase_Weapon(pkb.Weapon2Id, 0,0);
					temp_compra_titulo = LoadLanguage.gettext(pkb.Name);
				}

				break;
			}
		}

		// After any purchase the ad item is left out of the next list.
		PlayerPrefs.SetInt("extraHearts",1);
		purchased_succesfully_completed=true;
		open_ui_purchasing_info(LoadLanguage.gettext("PURCHASE SUCCESFULLY"),temp_compra_titulo,true,false);
		IAPManager.NotifyPurchase(identificador);

		PlayerPrefs.Save();
		SaveLoadData.saveInt("usuarioPago",1,false);
		// Compras is read before the increment, so the log line below shows the count before this
		// purchase.
		int Compras = PlayerPrefs.GetInt("comprasIAP",0);
		PlayerPrefs.SetInt("comprasIAP",Compras+1);
		
		Metricas.flurry_logCompraIAP(identificador,DeadHunter.ultima_pantalla_visitada);
		DeadHunter.lastIAPPurchased = identificador;
		if (DeadHunter.sendGA)
		{
			int precio_a_enviar_GA = (int)(temp_compra_preciofinal*100);
		}

		if (Application.loadedLevelName == "main")
			resetscene = true;
		
		// Stores the last purchased id under "consumopendiente".
		PlayerPrefs.SetString("consumopendiente",identificador);		
		if (DeadHunter.ALLOW_LOGGER && PlayerPrefs.GetInt("pirate",0)!=1)
		{	
			ScreenCapture.logger_add_line("COMPRA SU "+Compras+" IAP:"+identificador);
			ScreenCapture.activaEnvioLogger(identificador);
		}		
		
	}

	
	 
	/// <summary>
	/// The success flag is not set here, so dismissing this panel leaves the store open.
	/// </summary>
	private void purchaseFailedEvent( string error, int response )
	{
		print ("purchaseFailedEvent: " + error + ", response: " + response );
		open_ui_purchasing_info("PURCHASE CANCELLED","PURCHASING PROCESS HAS BEEN CANCELLED",true,true);
	}
	

	#endregion




	#region Consume item

	private void consumePurchaseFailedEvent( string error )
	{
		print( "consumePurchaseFailedEvent: " + error );
	}


		


	#endregion



	#endregion
	
	void OnDestroy () {
		IAPManager.OnNewPacks -= NewPacksAvailable;
	}



	/// <summary>
	/// Returns the highest i from 1 to 5 whose region_unlocked_i is 1, or 0 when none is. For
	/// example, regions 1 and 3 unlocked gives 3.
	/// </summary>
	public int GetCurrentRegion () {
		
		int actual_region = 0;
		for (int i = 1; i <= 5; ++i)
		{
			if (SaveLoadData.loadInt("region_unlocked_"+i, 0) == 1)
				actual_region = i;
		}
		
		return actual_region;
	}
	
	private void do_Restore () {
		Debug.Log("+++ Restore_Store");
	}


}
