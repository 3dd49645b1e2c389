/*
 * Runs a shop screen that opens on a category chooser and then shows a carousel of 3D item models
 * for primary weapons, secondary weapons or consumables, with stats, price, currency, offer and
 * lock state. Start builds per-category lists of WeaponsManager indices, sorted by
 * orden_listado_arma. The select_* methods enter a category at position 0, and show_next_weapon
 * and show_previous_weapon step through it, creating models lazily and sliding them between three
 * reference points with iTween. Each step ends in update_weapon_texts, which also recomputes
 * isoferta and preciofinalconoferta, so purchase_weapon_2 depends on it having run for the current
 * ID_WEAPON. Purchases and gifts save unlock flags, equipped slots and consumable stock through
 * SaveLoadData, while the static DeadHunter.is_ui_window_opened flag blocks swipes, navigation and
 * the back button while a dialog is open.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponShopControl : MonoBehaviour {

    public iTween.EaseType default_ease;

    private moneycontrol moneycontroller;
    private goldcontrol goldcontroller;

    public GameObject uiuppermenu_prefab;
    public GameObject ui_select_category, ui_weapon_description;

	/// <summary>
	/// Category being browsed: 1 primary, 0 secondary, 2 consumables. Every branch in the class
	/// switches on these three values, and any other value matches no branch.
	/// </summary>
	public int isselectprimary;

	/// <summary>
	/// The *_loaded lists hold the created menu models in carousel order and only grow as the
	/// player steps forward, so entry i pairs with entry i of the matching *_idpos list. Each
	/// *_idpos list holds the WeaponsManager array indices for the whole category.
	/// </summary>
	public List<GameObject> weapons_primary_loaded;
	public List<int> weapons_primary_loaded_idpos;
	public List<GameObject> weapons_secundary_loaded;
	public List<int> weapons_secundary_loaded_idpos;
	public List<GameObject> weapons_consumibles_loaded;
	public List<int> weapons_consumibles_loaded_idpos;

	public GameObject ui_container_weapon_descrp,ui_container_consumibles_descrp;
	public GameObject selected_weapon;

	/// <summary>
	/// Index into the current category's *_idpos list; every select_* call resets it to 0.
	/// </summary>
	public int pos_from_list_weapon_selected;
	/// <summary>
	/// Used as the index into the WeaponsManager arrays and in the save keys. Navigation sets it
	/// from an *_idpos entry; go_directly and giftWeapon start from the id passed in.
	/// </summary>
	public int ID_WEAPON;

	/// <summary>
	/// arma_pos_ref is the centre slot. New models spawn at the Right point, and models stepped
	/// past are parked at Left when going forward or at Right when going back.
	/// </summary>
	public Transform arma_pos_ref, arma_pos_ref_Left, arma_pos_ref_Right;

    public GameObject btn_comprar, btn_seleccionar, estuseleccion;
    public GameObject ui_locked;
    public tk2dTextMesh buy_btn_text;
    public GameObject btn_money_icon, btn_gold_icon;
    public tk2dTextMesh buy_btn_text2;
    public GameObject btn_money_icon2, btn_gold_icon2;

    public tk2dTextMesh weapon_name, weapon_description, weapon_money, weapon_money2, weapon_description2;

    /// <summary>
    /// Set once update_weapon_texts has shown an offer for any item and never cleared in this
    /// class; atras reads it to decide whether to show the last-chance offer prefab.
    /// </summary>
    public bool ofertalanzada;
    /// <summary>
    /// True while the shown item is the active offer's weapon. update_weapon_texts recomputes it
    /// for primaries and secondaries, and it is cleared after a purchase or when leaving a
    /// category.
    /// </summary>
    public bool isoferta;
    /// <summary>
    /// Offer price filled in by update_weapon_texts and charged by purchase_weapon_2.
    /// </summary>
    public int preciofinalconoferta;

    public GameObject oneTimesaleOBJ;
    public tk2dTextMesh weapon_money_before_sale;
    public tk2dTextMesh porcentaje_descuento_text;
    public tk2dTextMesh upgrade_level_text;

    public GameObject ObjectoPrecioAntiguo;
    /// <summary>
    /// Set by any successful purchase in purchase_weapon_2, whether or not it was an offer, and
    /// never cleared here. Once true, the normal price is shown instead of the sale panel.
    /// </summary>
    public bool aceptastelaoferta;

    //
    public tk2dTextMesh power_value, power_min, power_max;
    public tk2dTextMesh zoom_value, zoom_min, zoom_max;
    public tk2dTextMesh stability_value,stability_min, stability_max;
    public tk2dTextMesh capacity_value, capacity_min, capacity_max;
    public tk2dTextMesh infrared_value, infrared_max;
    public tk2dTextMesh reload_time_value, fire_rate_value;

    public tk2dTextMesh criticalhitrate_value;

    public tk2dTextMesh consumibles_actual_value, consumibles_description;
    public GameObject consumible_icon_spankys, consumible_icon_bullets, consumible_icon_missiles, consumible_icon_radar;

    public changeTextconditional texto_change;

    bool first_itween;

    //
    public GameObject btn_next_weapon,btn_previous_weapon;

    //
    public GameObject ui_iap_prefab;
    public GameObject ui_confirmar_compra;
    public tk2dTextMesh ui_confirmar_compra_text;

    public GameObject ui_bg_metal;

    //
    public Transform fireexplosion_weaponpoint;
    public Transform fireexplosion_consumiblepoint;

    //
    public tk2dTextMesh weapon_region_asociada_text;
    public GameObject weapon_region_asociada_obj;

    //
    public GameObject getfreeoncomplete_obj;
    public tk2dTextMesh getfreeoncomplete_t;

    //
    public Weapon_gift_btn_controller wgbtn_Ctrl;

    /// <summary>
    /// Runs before Start. Loads metrics if they are not loaded yet and clears the static window
    /// flag, because a true value left by another screen would block swipes, navigation and atras
    /// here.
    /// </summary>
    void Awake()
    {
        if (!Metricas.estadisticas_fileloaded)
            Metricas.estadisticas_load_from_file();

        LoadLanguage.check_language();

        DeadHunter.is_ui_window_opened = false;
    }

	// Use this for initialization
	void Start () {

        DeadHunter.ultima_pantalla_visitada = "WeaponShop Screen";
		
        // Reuses an existing upper menu found by name and creates one from the prefab only when
        // none exists.
        GameObject uiuppermenu_obj = GameObject.Find("UIUpperMenu");
        if (!uiuppermenu_obj)
            Instantiate(uiuppermenu_prefab);

        // Both controllers must be in the scene, and purchase_weapon_2 charges through whichever
        // one matches the coin. If no moneycontrol exists, GetComponent on the null result throws.
        moneycontroller = FindObjectOfType<moneycontrol>().GetComponent<moneycontrol>();
        goldcontroller = FindObjectOfType<goldcontrol>();

        ui_select_category.SetActive(true);
        ui_weapon_description.SetActive(false);

        ui_bg_metal.SetActive(false);

		// load weapons
        if (!WeaponsManager.weapons_loaded || WeaponsManager.id_arma_selected == -1)
        {
			// Loads the catalogue when it is not yet loaded or no selection is set. It then
			// restores the equipped slots from saved data, defaulting to 0 for selected and
			// primary and 1 for secondary.
			WeaponsManager.Load_armas();
			
			WeaponsManager.id_arma_selected = SaveLoadData.loadInt("id_arma_selected", 0);
			WeaponsManager.id_arma_primaria = SaveLoadData.loadInt("id_arma_primaria", 0);
			WeaponsManager.id_arma_secundaria = SaveLoadData.loadInt("id_arma_secundaria", 1);
		}
		
		Debug.Log("armas cargadas:" + WeaponsManager.id_arma.Count + " priamrias:" + WeaponsManager.armas_primarias_total);
		
		// All six lists are recreated on each Start, so models from an earlier visit are not
		// reused. The first loop below only sizes the index lists, adding each catalogue index to
		// its category in catalogue order.
		weapons_primary_loaded = new List<GameObject>();
		weapons_secundary_loaded = new List<GameObject>();
		weapons_primary_loaded_idpos = new List<int>();
		weapons_secundary_loaded_idpos = new List<int>();
		weapons_consumibles_loaded = new List<GameObject>();
		weapons_consumibles_loaded_idpos = new List<int>();
		
		// carga la lista de las armas desde la base de datos en este momento 
		for (int a=0;a<WeaponsManager.is_primary.Count;a++)
		{
			// solo las armas primarias bien ordenadas segun lo definido en el array is_primary
			if (WeaponsManager.is_primary[a] == 1)
				weapons_primary_loaded_idpos.Add(a);
			// solo las armas secundarias definidas
			else if (WeaponsManager.is_primary[a] == 0)
				weapons_secundary_loaded_idpos.Add(a);	
			else if (WeaponsManager.is_primary[a] == 2)
				weapons_consumibles_loaded_idpos.Add(a);					
		}
        
        // The second pass puts each index at its listed slot orden_listado_arma[a], which must be
        // below its category's count. Example: is_primary [1,0,1] with orden [1,0,0] gives primary
        // [0,2] after the first loop; then slot 1 = 0 and slot 0 = 2, so primary becomes [2,0] and
        // secondary stays [1].
        for (int a = 0; a < WeaponsManager.is_primary.Count; a++)
        {
            int j = WeaponsManager.orden_listado_arma[a];

			if (WeaponsManager.is_primary[a] == 1)
				weapons_primary_loaded_idpos[j] = a;
			else if (WeaponsManager.is_primary[a] == 0)
				weapons_secundary_loaded_idpos[j] = a;
			else if (WeaponsManager.is_primary[a] == 2)
				weapons_consumibles_loaded_idpos[j] = a;
		}

        // A nonzero requested id jumps straight to that item and is reset, so a later visit opens
        // on the chooser. A best-weapon request is handled afterwards and navigates again if it
        // finds a match.
        if (DeadHunter.shop_show_id_weapon != 0)
        {
            go_directly(DeadHunter.shop_show_id_weapon);
            DeadHunter.shop_show_id_weapon = 0;
            
        }
        if (DeadHunter.shop_show_best_weapon)
        {
            go_best_weapon();
            DeadHunter.shop_show_best_weapon = false;
        }

        string mission_selected = LoadMission.last_map_played + "" + LoadMission.last_type_mission_played + "" + LoadMission.last_number_mission_played;

        //
        if(DeadHunter.ALLOW_LOGGER)
            ScreenCapture.logger_add_line("MENU TIENDA ARMAS");
	}
	
	// Update is called once per frame
	void Update () {
	 	
	}

    /// <summary>
    /// Opens the item's category at position 0, then steps forward once per listed slot, so every
    /// earlier model is created and slid past on the way. Example: an item whose orden_listado_arma
    /// entry is 3 takes three show_next_weapon calls. idshow must be in id_arma, because IndexOf
    /// returns -1 otherwise and is_primary[-1] throws.
    /// </summary>
    public void go_directly(int idshow)
    {
		Debug.Log("ir a producto:" + idshow);

        int newpos = WeaponsManager.id_arma.IndexOf(idshow);

        switch (WeaponsManager.is_primary[newpos])
        {
            case 1:
                select_primary();
                break;

            case 0:
                select_secundary();
                break;

            case 2:
                select_consumibles();
                break;
        }

        // Each show_next_weapon call below overwrites ID_WEAPON with the index it lands on. The
        // calls do nothing while the window flag is set, which leaves the view at position 0.
        ID_WEAPON = idshow;

        int poslistado = WeaponsManager.orden_listado_arma[newpos];

        for (int a=0;a<poslistado;a++)
            show_next_weapon();
    }

    /// <summary>
    /// Gathers the last mission's recommended power, zoom, capacity and stability and asks
    /// WeaponsManager for an item that meets them. The values are passed in the order power,
    /// stability, capacity, zoom, and a result of 0 is treated as no match, so nothing is shown.
    /// </summary>
    public void go_best_weapon()
    {
        float recomended_power = 0;
        float recomended_zoom = 0;
        int recomended_capacity = 0;
        float recomended_stability = 0;

        if (LoadMission.mission_recomended_power != 0)
            recomended_power = LoadMission.mission_recomended_power;

        if (LoadMission.mission_recomended_capacity != 0)
            recomended_capacity = LoadMission.mission_recomended_capacity;

        if (LoadMission.mission_recomended_stability != 0)
            recomended_stability = LoadMission.mission_recomended_stability;

        if (LoadMission.mission_recomended_zoom != 0)
            recomended_zoom = LoadMission.mission_recomended_zoom;

        int idshow = WeaponsManager.idweapon_minimum_requeriments(recomended_power, recomended_stability, recomended_capacity, recomended_zoom);

        if (idshow != 0)
            go_directly(idshow);
    }

	/// <summary>
	/// Switches from the chooser to the item view and resets the carousel to position 0. It spawns
	/// the first model at the Right point and slides it to centre after a 0.1 s delay over 1 s.
	/// Entry 0 is the new model only when the list is empty on entry, as Start and destroyArmas
	/// leave it.
	/// </summary>
	void select_primary()
	{
		isselectprimary = 1;
		ui_select_category.SetActive(false);
		ui_weapon_description.SetActive(true);
		ui_container_weapon_descrp.SetActive(true);
        ui_container_consumibles_descrp.SetActive(false);

        ui_bg_metal.SetActive(true);

		pos_from_list_weapon_selected = 0;
		instantiate_weapon(weapons_primary_loaded_idpos[pos_from_list_weapon_selected] );
		selected_weapon = weapons_primary_loaded[pos_from_list_weapon_selected];
		
		iTween.MoveTo (selected_weapon,iTween.Hash("x",arma_pos_ref.position.x, "time",1,"delay",0.1f,"easetype",default_ease));
		ID_WEAPON = weapons_primary_loaded_idpos[pos_from_list_weapon_selected];

        check_btn_next_previous();

		update_weapon_texts();
		rotate_weapon();
	}

	/// <summary>
	/// Same flow as select_primary, over the secondary lists with isselectprimary 0.
	/// </summary>
	void select_secundary()
	{
		isselectprimary = 0;
		ui_select_category.SetActive(false);
		ui_weapon_description.SetActive(true);
		ui_container_weapon_descrp.SetActive(true);
        ui_container_consumibles_descrp.SetActive(false);

        ui_bg_metal.SetActive(true);
		
		pos_from_list_weapon_selected = 0;
		instantiate_weapon(weapons_secundary_loaded_idpos[pos_from_list_weapon_selected] );
		selected_weapon = weapons_secundary_loaded[pos_from_list_weapon_selected];
		
		iTween.MoveTo (selected_weapon,iTween.Hash("x",arma_pos_ref.position.x, "time",1,"delay",0.1f,"easetype",default_ease));
		ID_WEAPON = weapons_secundary_loaded_idpos[pos_from_list_weapon_selected];

        check_btn_next_previous();

		update_weapon_texts();
		rotate_weapon();
	}

	/// <summary>
	/// Same flow over the consumable lists, but it swaps the stat container for the consumables
	/// container, which sends update_weapon_texts into its consumable branch. It also hides the
	/// one-time sale banner.
	/// </summary>
	void select_consumibles()
	{
		isselectprimary = 2;

        if (oneTimesaleOBJ.activeSelf)
            oneTimesaleOBJ.SetActive(false);

		ui_select_category.SetActive(false);
		ui_weapon_description.SetActive(true);
		ui_container_weapon_descrp.SetActive(false);
		ui_container_consumibles_descrp.SetActive(true);

        ui_bg_metal.SetActive(true);

		pos_from_list_weapon_selected = 0;
		instantiate_weapon(weapons_consumibles_loaded_idpos[pos_from_list_weapon_selected] );
		selected_weapon = weapons_consumibles_loaded[pos_from_list_weapon_selected];
		
		iTween.MoveTo (selected_weapon,iTween.Hash("x",arma_pos_ref.position.x, "time",1,"delay",0.1f,"easetype",default_ease));
		ID_WEAPON = weapons_consumibles_loaded_idpos[pos_from_list_weapon_selected];

        check_btn_next_previous();

		update_weapon_texts();
		rotate_weapon();
	}
	
	/// <summary>
	/// Loads the menu variant "Prefabs/&lt;prefab name&gt;_menu" from Resources at the Right
	/// reference point with a fixed tilt. The model is appended to the loaded list of the item's
	/// own category, not the one chosen by isselectprimary.
	/// </summary>
	void instantiate_weapon(int idpos)
	{
		string prefabname = "Prefabs/"+WeaponsManager.arma_prefab_name[idpos] + "_menu";
		GameObject newweapon = Instantiate(Resources.Load(prefabname),arma_pos_ref_Right.position,Quaternion.Euler(new Vector3(9,223,16))) as GameObject;

		if (WeaponsManager.is_primary[idpos] == 1)
			weapons_primary_loaded.Add(newweapon);
		else if (WeaponsManager.is_primary[idpos] == 0)
			weapons_secundary_loaded.Add(newweapon);
		else if (WeaponsManager.is_primary[idpos] == 2)
			weapons_consumibles_loaded.Add(newweapon);

	}


	
	/// <summary>
	/// Starts an endless linear 360° spin about y, one turn every 15 s, on the centred model under
	/// the iTween name rotateweapon. Skipped when no model is selected.
	/// </summary>
	void rotate_weapon()
	{
        if(selected_weapon != null)
        iTween.RotateAdd(selected_weapon, iTween.Hash("name","rotateweapon","y",360, "time", 15, "easetype", "linear", "looptype", iTween.LoopType.loop));
	}

    /// <summary>
    /// Hides Previous at position 0 and Next at the last index of the current category. Example:
    /// with 5 primaries at position 4, Next is hidden. With an empty category the count is 0 and 0
    /// != -1, so Next stays visible.
    /// </summary>
    public void check_btn_next_previous()
    {
        if (pos_from_list_weapon_selected == 0)
            btn_previous_weapon.SetActive(false);
        else
            btn_previous_weapon.SetActive(true);

        int count_weapons_selected = 0;

        switch (isselectprimary)
        {
            case 1: //primaria
                count_weapons_selected = weapons_primary_loaded_idpos.Count;
                break;

            case 0: //secundaria
                count_weapons_selected = weapons_secundary_loaded_idpos.Count;
                break;

            case 2: //kit consumibles
                count_weapons_selected = weapons_consumibles_loaded_idpos.Count;
                break;
        }


        if (pos_from_list_weapon_selected == count_weapons_selected - 1)
            btn_next_weapon.SetActive(false);
        else
            btn_next_weapon.SetActive(true);

    }

    /// <summary>
    /// FingerGestures swipe handler that acts only in the item view with no dialog open. A
    /// rightward swipe steps back and a leftward swipe steps forward, so the models move the way
    /// the finger went.
    /// </summary>
    void OnSwipe(SwipeGesture gesture)
    {
        if (!ui_select_category.activeSelf && !DeadHunter.is_ui_window_opened )
        {
            if (gesture.Direction == FingerGestures.SwipeDirection.Right)
            {
                show_previous_weapon();
            }
            else if (gesture.Direction == FingerGestures.SwipeDirection.Left)
            {
                show_next_weapon();
            }
        }
    }
	
	/// <summary>
	/// Advances one slot within the current category unless already at the end. The outgoing model
	/// slides to the Left point and the new one moves to centre from wherever it sits. Texts, spin
	/// and buttons are refreshed even when nothing moved.
	/// </summary>
	public void show_next_weapon()
	{
        if (!DeadHunter.is_ui_window_opened )
        {

            if (isselectprimary == 1)
            {
                // Example: with 4 items at position 3, 3 + 1 <= 3 fails and nothing moves.
                if (pos_from_list_weapon_selected + 1 <= weapons_primary_loaded_idpos.Count - 1)
                {
                    pos_from_list_weapon_selected = pos_from_list_weapon_selected + 1;
                    // True only the first time this slot is reached, since the loaded list then
                    // has exactly pos entries. Models are therefore created once, in order, and
                    // kept for stepping back.
                    if (pos_from_list_weapon_selected > weapons_primary_loaded.Count - 1)
                        instantiate_weapon(weapons_primary_loaded_idpos[pos_from_list_weapon_selected]);

                    if (selected_weapon != null)
                        iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref_Left.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));

                    selected_weapon = weapons_primary_loaded[pos_from_list_weapon_selected];
                    iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));
                    ID_WEAPON = weapons_primary_loaded_idpos[pos_from_list_weapon_selected];
                }
            }
            else if (isselectprimary == 0)
            {
                if (pos_from_list_weapon_selected + 1 <= weapons_secundary_loaded_idpos.Count - 1)
                {
                    pos_from_list_weapon_selected = pos_from_list_weapon_selected + 1;
                    if (pos_from_list_weapon_selected > weapons_secundary_loaded.Count - 1)
                        instantiate_weapon(weapons_secundary_loaded_idpos[pos_from_list_weapon_selected]);

                    if (selected_weapon != null)
                        iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref_Left.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));

                    selected_weapon = weapons_secundary_loaded[pos_from_list_weapon_selected];
                    iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));
                    ID_WEAPON = weapons_secundary_loaded_idpos[pos_from_list_weapon_selected];
                }
            }
            else if (isselectprimary == 2)
            {
                if (pos_from_list_weapon_selected + 1 <= weapons_consumibles_loaded_idpos.Count - 1)
                {
                    pos_from_list_weapon_selected = pos_from_list_weapon_selected + 1;
                    if (pos_from_list_weapon_selected > weapons_consumibles_loaded.Count - 1)
                        instantiate_weapon(weapons_consumibles_loaded_idpos[pos_from_list_weapon_selected]);

                    if (selected_weapon != null)
                        iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref_Left.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));

                    selected_weapon = weapons_consumibles_loaded[pos_from_list_weapon_selected];
                    iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));
                    ID_WEAPON = weapons_consumibles_loaded_idpos[pos_from_list_weapon_selected];
                }
            }

            update_weapon_texts();
            rotate_weapon();
            check_btn_next_previous();
        }

	}

	/// <summary>
	/// Steps back one slot. The model there already exists because every earlier slot was reached
	/// going forward. The outgoing model returns to the Right point and the earlier one comes in
	/// from Left.
	/// </summary>
	public void show_previous_weapon()
	{
        if (!DeadHunter.is_ui_window_opened)
        {

            if (isselectprimary == 1)
            {
                if (pos_from_list_weapon_selected > 0)
                {
                    pos_from_list_weapon_selected = pos_from_list_weapon_selected - 1;

                    if (selected_weapon != null)
                        iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref_Right.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));

                    selected_weapon = weapons_primary_loaded[pos_from_list_weapon_selected];
                    iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));
                    ID_WEAPON = weapons_primary_loaded_idpos[pos_from_list_weapon_selected];
                }
            }
            else if (isselectprimary == 0)
            {
                if (pos_from_list_weapon_selected > 0)
                {
                    pos_from_list_weapon_selected = pos_from_list_weapon_selected - 1;

                    if (selected_weapon != null)
                        iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref_Right.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));

                    selected_weapon = weapons_secundary_loaded[pos_from_list_weapon_selected];
                    iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));
                    ID_WEAPON = weapons_secundary_loaded_idpos[pos_from_list_weapon_selected];
                }
            }
            else if (isselectprimary == 2)
            {
                if (pos_from_list_weapon_selected > 0)
                {
                    pos_from_list_weapon_selected = pos_from_list_weapon_selected - 1;

                    if (selected_weapon != null)
                        iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref_Right.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));

                    selected_weapon = weapons_consumibles_loaded[pos_from_list_weapon_selected];
                    iTween.MoveTo(selected_weapon, iTween.Hash("x", arma_pos_ref.position.x, "time", 1, "delay", 0.1f, "easetype", default_ease));
                    ID_WEAPON = weapons_consumibles_loaded_idpos[pos_from_list_weapon_selected];
                }
            }

            check_btn_next_previous();
            update_weapon_texts();
            rotate_weapon();
        }
	}
	
	/// <summary>
	/// Equips the shown item only if its saved unlocked flag is 1. Primaries and secondaries update
	/// their slot and the selected id in memory and in saved data; a consumable only changes
	/// id_arma_selected in memory.
	/// </summary>
	void select_weapon()
	{
		int unlocked = SaveLoadData.loadInt ("weapon_" + ID_WEAPON + "_unlocked");
		
		if (unlocked == 1)
		{
			if (isselectprimary == 1)
			{
				WeaponsManager.id_arma_primaria = ID_WEAPON;
				SaveLoadData.saveInt("id_arma_primaria",ID_WEAPON,false);
				SaveLoadData.saveInt("id_arma_selected",ID_WEAPON);
			}
			else if (isselectprimary == 0)
			{
				WeaponsManager.id_arma_secundaria = ID_WEAPON;
				SaveLoadData.saveInt("id_arma_secundaria",ID_WEAPON,false);
				SaveLoadData.saveInt("id_arma_selected",ID_WEAPON);
			}
			
			WeaponsManager.id_arma_selected = ID_WEAPON;
			update_weapon_texts();
		}
	}
	
	
	/// <summary>
	/// First step of a purchase. It sets the window flag, which freezes swipes, navigation and
	/// atras, and fills in the confirmation text; for consumables the text names the pack size.
	/// close_purchase_question or the end of purchase_weapon_2 clears the flag.
	/// </summary>
	void purchase_weapon()
	{
        DeadHunter.is_ui_window_opened = true;
        ui_confirmar_compra.SetActive(true);

        if(isselectprimary != 2)
            ui_confirmar_compra_text.text = LoadLanguage.gettext("Do you want to buy the weapon ") + " " + WeaponsManager.arma_name[ID_WEAPON] + "?";
        else
            ui_confirmar_compra_text.text = LoadLanguage.gettext("Do you want to buy ") + DeadHunter.shop_pack_consumibles_count + " " + LoadLanguage.gettext("items of") + " " + WeaponsManager.arma_name[ID_WEAPON] + "?";

        ui_confirmar_compra_text.Commit();

        if (DeadHunter.ALLOW_LOGGER)
            ScreenCapture.logger_add_line("QUIERES COMPRAR EL ARMA " + WeaponsManager.arma_name[ID_WEAPON] + "?");
	}

    void close_purchase_question()
    {
        ui_confirmar_compra.SetActive(false);
        DeadHunter.is_ui_window_opened = false;
    }
	
	/// <summary>
	/// Confirmed purchase. It reads the price and balance and applies any offer's price and coin.
	/// If the balance covers the price and the item is not unlocked, it charges the controller,
	/// saves the unlock or stock, plays an effect and refreshes the view; otherwise it opens the
	/// IAP panel. It charges preciofinalconoferta, so update_weapon_texts must already have run for
	/// this ID_WEAPON.
	/// </summary>
	void purchase_weapon_2()
	{
		int unlocked = SaveLoadData.loadInt("weapon_"+ID_WEAPON+"_unlocked");
		int moneywant = WeaponsManager.price[ID_WEAPON];
		int moneyhave = SaveLoadData.loadInt("money");

        // The balance comes from gold when ismoneyorgold is 1 and from money for any other value.
        if (WeaponsManager.ismoneyorgold[ID_WEAPON] == 1)
            moneyhave = SaveLoadData.loadInt("gold");

		// Consumables are forced to look locked, so the unlocked == 0 check below passes on every
		// buy and stock can be bought again and again.
		if (isselectprimary == 2)
			unlocked = 0;

        // For a custom-coin offer, the balance is read from the offer's coin (0 is money, anything
        // else gold) instead of the item's coin.
        if (isoferta)
        {
            moneywant = preciofinalconoferta;

            IOffer oferta = OffersManager.GetOfferToShow();

            Debug.Log("oferta con moneda propia:" + oferta.CustomCoin);
            if (oferta.CustomCoin)
            {
                if (oferta.MoneyOrGold == 0)
                    moneyhave = SaveLoadData.loadInt("money");
                else
                    moneyhave = SaveLoadData.loadInt("gold");
            }
        }
				

        // Chooses the coin used for the charge and for the IAP call on failure. It is the offer's
        // MoneyOrGold for a custom-coin offer, otherwise the item's ismoneyorgold.
        int coin_show_player ;
        if(!isoferta)
            coin_show_player = WeaponsManager.ismoneyorgold[ID_WEAPON];
        else
        {
            IOffer oferta = OffersManager.GetOfferToShow();
            if(oferta.CustomCoin)
                coin_show_player = oferta.MoneyOrGold;
            else
                coin_show_player = WeaponsManager.ismoneyorgold[ID_WEAPON];
        }

		// Example: price 500, balance 800, item locked: the check passes and 500 is charged
		// through the controller. A balance of 300 goes to the else branch.
		if (moneyhave >= moneywant && unlocked == 0)
		{
			moneyhave = moneyhave - moneywant;

            aceptastelaoferta = true;

			// Coin 0 charges the money controller; any other value charges the gold controller.
			if (coin_show_player == 0)
				moneycontroller.restacoins(moneywant,false);
			else
				goldcontroller.restacoins(moneywant,false);

            if (isoferta)
            {
                IOffer oferta = OffersManager.GetOfferToShow();
                // An offer with an upgrade level writes that level into all four status keys of
                // the offer's weapon. These are the same keys that giftWeapon sets to 1.
                if (oferta.WeaponUpgradeLevel > 0)
                {
                    string pkeypower = "status_weapon_" + oferta.WeaponID + "_power";
                    string pkeystability = "status_weapon_" + oferta.WeaponID + "_stability";
                    string pkeycapacity = "status_weapon_" + oferta.WeaponID + "_capacity";
                    string pkeyzoom = "status_weapon_" + oferta.WeaponID + "_zoom";

                    SaveLoadData.saveInt(pkeypower,oferta.WeaponUpgradeLevel);
                    SaveLoadData.saveInt(pkeystability, oferta.WeaponUpgradeLevel);
                    SaveLoadData.saveInt(pkeycapacity, oferta.WeaponUpgradeLevel);
                    SaveLoadData.saveInt(pkeyzoom, oferta.WeaponUpgradeLevel);
                }

                // The last IAP id is sent to the metrics only when the IAP was opened for this
                // offer and an id was recorded; otherwise an empty string is sent.
                string lastIAPPurchased = string.Empty;
                if (DeadHunter.openIAPforOffer && DeadHunter.lastIAPPurchased != string.Empty)
                    lastIAPPurchased = DeadHunter.lastIAPPurchased;

                Metricas.flurry_logOfertaOneTime(WeaponsManager.arma_name[ID_WEAPON], oferta.PercentageOffered + "", "OfertaComprada",lastIAPPurchased);

                if (DeadHunter.sendGA)
                {
                    string GAheader = WeaponsManager.arma_name[ID_WEAPON] + "_" + oferta.PercentageOffered;
                }
            }

            Vector3 posfireexplosion = fireexplosion_weaponpoint.position;
            
			// Primaries and secondaries are equipped and unlocked in memory and in saved data.
			// Only the primary branch also sets id_arma_selected in memory and refreshes the gift
			// button.
			if (isselectprimary == 1)
			{					
				WeaponsManager.id_arma_primaria = ID_WEAPON;
				SaveLoadData.saveInt("id_arma_primaria",ID_WEAPON,false);
				SaveLoadData.saveInt("id_arma_selected",ID_WEAPON,false);
				WeaponsManager.id_arma_selected = ID_WEAPON;
				unlocked = 1;
                SaveLoadData.saveInt("weapon_" + ID_WEAPON + "_unlocked", unlocked, false);

                wgbtn_Ctrl.updateBtnContent();
			}
			else if (isselectprimary == 0)
			{
				WeaponsManager.id_arma_secundaria = ID_WEAPON;
				SaveLoadData.saveInt("id_arma_secundaria",ID_WEAPON,false);
				SaveLoadData.saveInt("id_arma_selected",ID_WEAPON,false);
				unlocked = 1;
                SaveLoadData.saveInt("weapon_" + ID_WEAPON + "_unlocked", unlocked, false);
			}
			else if (isselectprimary == 2)
			{
				// Consumable stock is saved under the item's prefab name. Item 14 adds a fixed 20,
				// matching its buy label in update_weapon_texts; every other consumable adds the
				// shop pack count. Example: stock 7 with pack count 5 becomes 12.
				int poselements = SaveLoadData.loadInt(WeaponsManager.arma_prefab_name[ID_WEAPON]);

                if(ID_WEAPON != 14)
                    poselements += DeadHunter.shop_pack_consumibles_count;
                else
                    poselements += 20;

				SaveLoadData.saveInt(WeaponsManager.arma_prefab_name[ID_WEAPON],poselements,false);

                posfireexplosion = fireexplosion_consumiblepoint.position;
			}

			// Item 5 also tops up the shared missiles counter by the pack count, whichever
			// category branch ran above.
			if (ID_WEAPON == 5) // kit de misiles
			{
				int poselementsmisiles = SaveLoadData.loadInt("missiles");
                poselementsmisiles = poselementsmisiles + DeadHunter.shop_pack_consumibles_count;
				SaveLoadData.saveInt("missiles",poselementsmisiles,false);
			}

            // The effect spawns at the consumable point for consumables and at the weapon point
            // otherwise.
            GameObject fireexplosion = Instantiate(Resources.Load("Prefabs/fireExplosionFX"), posfireexplosion, Quaternion.identity) as GameObject;
            
            // Refreshing after the unlock switches the buttons from Buy to equipped and reveals
            // the real stats.
            update_weapon_texts();

            if(DeadHunter.REGISTRY_METRICAS_LOCALLY)
                Metricas.add_compra_arma_to_file(WeaponsManager.arma_name[ID_WEAPON],moneywant);

            Metricas.flurry_logCompraArma(WeaponsManager.arma_name[ID_WEAPON], WeaponsManager.is_primary[ID_WEAPON] );
			
			if (DeadHunter.sendGA)
			{
                string GAheader = WeaponsManager.arma_name[ID_WEAPON] + "";
			}
            
            // Cleared after the refresh, which may have set it again for the offer's weapon.
            if(isoferta)
                isoferta = false;

            //
            if(DeadHunter.ALLOW_LOGGER)
                ScreenCapture.logger_add_line("HAS COMPRADO EL ARMA " + WeaponsManager.arma_name[ID_WEAPON]);
		}
        else
        {
            Debug.Log("no tienes dinero para comprar este articulo");
            if (coin_show_player == 1)
                open_IAP(2);
            else
                open_IAP(1);
            
        }

        // Reached on both outcomes, so the window flag ends false here, including right after
        // open_IAP set it.
        DeadHunter.is_ui_window_opened = false;
	}
	
	/// <summary>
	/// Refreshes every text and button for ID_WEAPON. It also recomputes isoferta, ofertalanzada
	/// and preciofinalconoferta, which purchase_weapon_2 and atras read later. It picks the stat
	/// panel or the consumable panel by which container the select_* method activated.
	/// </summary>
	void update_weapon_texts()
	{
        texto_change.UpdateText(ID_WEAPON);

        // The lock overlay is hidden here and shown again further down only for unowned items
        // blocked in the player's region.
        int unlocked = SaveLoadData.loadInt("weapon_" + ID_WEAPON + "_unlocked");
        ui_locked.SetActive(false);

        bool isavailableinregion = WeaponsManager.CheckRegionAvailability(ID_WEAPON);
		
		if (WeaponsManager.is_primary[ID_WEAPON] != 2)
		{
            // ARMAS PRIMARIAS O SECUNDARIAS
			// estan desbloqueadas o comprada?
			if (unlocked == 1)
			{
				// esta seencionada como primaria o secundaria?
				if (ID_WEAPON == WeaponsManager.id_arma_primaria || ID_WEAPON == WeaponsManager.id_arma_secundaria)
				{
					// Owned and equipped in either slot shows the equipped marker. Owned but not
					// equipped shows Select; not owned shows Buy.
					estuseleccion.SetActive(true);
					btn_seleccionar.SetActive(false);
                    btn_comprar.SetActive(false);
				}
                else
                {
                    estuseleccion.SetActive(false);
                    btn_seleccionar.SetActive(true);
                    btn_comprar.SetActive(false);
                }
			}
			else
			{
                // cambiar a comprar
                estuseleccion.SetActive(false);
                btn_seleccionar.SetActive(false);
                btn_comprar.SetActive(true);
			}

            buy_btn_text.text = LoadLanguage.gettext("COMPRAR");
            buy_btn_text.Commit();

            isoferta = false;
            // isoferta is true only when offers are loaded, an offer index is set and that offer's
            // weapon is the shown item.
            if (OffersManager.OffersLoaded && OffersManager.OfferToShow >= 0)
            {
                IOffer oferta = OffersManager.GetOfferToShow();
                if(ID_WEAPON == oferta.WeaponID)
                {
                    isoferta = true;
                    ofertalanzada = true;
                }
            }

            
            // The normal price shows when there is no offer or once any purchase has been
            // accepted; otherwise the sale panel shows.
            if ((!isoferta || aceptastelaoferta))
            {
                oneTimesaleOBJ.SetActive(false);
                weapon_money.text = WeaponsManager.price[ID_WEAPON] + "";
                weapon_money.Commit();
            }
            else if(isoferta)
            {
                oneTimesaleOBJ.SetActive(true);

                IOffer oferta = OffersManager.GetOfferToShow();
                int porcentaje = oferta.PercentageOffered;

                // si la oferta incluye una moneda propia
                if (oferta.CustomCoin)
                {
                    // A custom-coin offer uses its own fixed price and hides the old-price object.
                    ObjectoPrecioAntiguo.SetActive(false);
                    preciofinalconoferta = oferta.CustomCoinPrice;
                }
                else
                {
                    ObjectoPrecioAntiguo.SetActive(true);
                    weapon_money_before_sale.text = WeaponsManager.price[ID_WEAPON] + "";
                    // The discount rounds up. Example: price 999 at 15% gives 999 × 85 × 0.01 =
                    // 849.15, shown and charged as 850.
                    preciofinalconoferta = Mathf.CeilToInt(WeaponsManager.price[ID_WEAPON] * (100 - porcentaje) * 0.01f);
                    weapon_money_before_sale.Commit();
                }
                
                weapon_money.text = preciofinalconoferta + "";
                weapon_money.Commit();

                porcentaje_descuento_text.text = porcentaje + "%";
                porcentaje_descuento_text.Commit();

                // The label adds 1 to the offer's upgrade level, so level 2 reads as 3.
                upgrade_level_text.text = LoadLanguage.gettext("WEAPON") + "+" + LoadLanguage.gettext("FREE UPGRADE LEVEL") + " " + (1 + oferta.WeaponUpgradeLevel);
                upgrade_level_text.Commit();
            }
		}
		else
		{
            // ARMAS DE DE TIPO 2 (CONSUMIBLES)
            estuseleccion.SetActive(false);
            // Consumables always show Buy, because they have no owned state here.
            btn_seleccionar.SetActive(false);
            btn_comprar.SetActive(true);

            Debug.Log("tipo 2");

            // precio
            if (ID_WEAPON != 14)
                buy_btn_text2.text = LoadLanguage.gettext("COMPRAR") + " " + DeadHunter.shop_pack_consumibles_count + " " + LoadLanguage.gettext("ITEMS");
            else
                buy_btn_text2.text = LoadLanguage.gettext("COMPRAR") + " " + 20 + " " + LoadLanguage.gettext("ITEMS");

            buy_btn_text2.Commit();


            weapon_money2.text = WeaponsManager.price[ID_WEAPON] + "";
            weapon_money2.Commit();

            weapon_description2.text = WeaponsManager.arma_name[ID_WEAPON] + "";
            weapon_description2.Commit();
		}
		
		weapon_name.text = WeaponsManager.arma_name[ID_WEAPON] + "";
        weapon_name.Commit();

        weapon_description.text = LoadLanguage.gettext(WeaponsManager.weapon_description[ID_WEAPON]) + "";
		weapon_description.Commit();

        // Currency follows the same rule as purchase_weapon_2: the offer's MoneyOrGold for a
        // custom-coin offer, otherwise the item's ismoneyorgold.
        int is_money_or_gold = 0;
        if (!isoferta)
            is_money_or_gold = WeaponsManager.ismoneyorgold[ID_WEAPON];
        else
        {
            IOffer oferta = OffersManager.GetOfferToShow();
            if (oferta.CustomCoin)
                is_money_or_gold = oferta.MoneyOrGold;
            else
                is_money_or_gold = WeaponsManager.ismoneyorgold[ID_WEAPON];
        }

		// 0 shows the money icons, 1 the gold icons and 2 no icon, each with its own gradient
		// index on both price texts. Any other value leaves the icons as they were.
		switch (is_money_or_gold)
		{
            case 0:
                btn_money_icon.SetActive(true);
                btn_gold_icon.SetActive(false);
                weapon_money.textureGradient = 0;
                btn_money_icon2.SetActive(true);
                btn_gold_icon2.SetActive(false);
                weapon_money2.textureGradient = 0;
            break;

            case 1:
                btn_money_icon.SetActive(false);
                btn_gold_icon.SetActive(true);
                weapon_money.textureGradient = 2;
                btn_money_icon2.SetActive(false);
                btn_gold_icon2.SetActive(true);
                weapon_money2.textureGradient = 2;
            break;

            case 2:
                btn_money_icon.SetActive(false);
                btn_gold_icon.SetActive(false);
                weapon_money.textureGradient = 5;
                btn_money_icon2.SetActive(false);
                btn_gold_icon2.SetActive(false);
                weapon_money2.textureGradient = 5;
            break;
		}

        // Called before the stat texts, which read the shop_actual_* values afterwards. An offer
        // with an upgrade level then calls the offer variant with that level.
        WeaponsManager.update_parameters_shop(ID_WEAPON);

        //
        if (isoferta)
        {
            IOffer oferta = OffersManager.GetOfferToShow();
            if (oferta.WeaponUpgradeLevel > 0)
            {
                WeaponsManager.update_parameters_shop_for_offerts(oferta.WeaponID,oferta.WeaponUpgradeLevel);
            }
        }
		
		// The weapon stat container is active only for primaries and secondaries, as the select_*
		// methods set it.
		if (ui_container_weapon_descrp.activeSelf)
		{
			// actualiza el texto referente al potencia capacidad y otros, solo si las armas son primarias o secundarias
			power_value.text = WeaponsManager.shop_actual_power + "";
            // Each stat shows the current value next to the catalogue's base and maximum for this
            // item.
            power_min.text = "" + WeaponsManager.damageShoot[ID_WEAPON] + "";
            power_min.Commit();
            power_max.text = "" + WeaponsManager.damageShoot_max[ID_WEAPON] + "";
            power_max.Commit();

            // Zoom is shown as half the distance below DeadHunter.zoom_max_value, rounded to one
            // decimal. Example: max 60 and current 45 give (60 − 45) × 0.5 = 7.5, shown as 7.5x.
            float zoomvalueshow = (DeadHunter.zoom_max_value - WeaponsManager.shop_actual_zoom) * 0.50f;
            float zoommin = (DeadHunter.zoom_max_value - WeaponsManager.zoom_min[ID_WEAPON]) * 0.50f;
            float zoommax= (DeadHunter.zoom_max_value - WeaponsManager.zoom_max[ID_WEAPON]) * 0.50f;

            zoomvalueshow = Mathf.Round(10 * zoomvalueshow) * 0.1f;
            zoommin = Mathf.Round(10 * zoommin) * 0.1f;
            zoommax = Mathf.Round(10 * zoommax) * 0.1f;

            zoom_value.text = string.Format("{0:0.#}x", zoomvalueshow);
            zoom_min.text = "" + zoommin + "x";
            zoom_min.Commit();
            zoom_max.text = "" + zoommax + "x";
            zoom_max.Commit();

            // Stability is shown as 100 minus the amplitude's share of stability_max_value,
            // rounded up before the subtraction. Example: amplitude 3 of max 12 is 25, shown as
            // 75%. Base and max use the x component of the amplitude vectors.
            stability_value.text = "" + (100 - Mathf.CeilToInt(100 * (WeaponsManager.shop_actual_stability / DeadHunter.stability_max_value))) + "%";
            stability_min.text = "" + (100 - Mathf.CeilToInt(100 * (WeaponsManager.stability_amplitude[ID_WEAPON].x / DeadHunter.stability_max_value))) + "%";
            stability_min.Commit();
            stability_max.text = "" + (100 - Mathf.CeilToInt(100 * (WeaponsManager.stability_amplitude_max[ID_WEAPON].x / DeadHunter.stability_max_value))) + "%";
            stability_max.Commit();
            capacity_value.text = "" + WeaponsManager.shop_actual_capacity + "";
            capacity_min.text = "" + WeaponsManager.bullets_max[ID_WEAPON] + "";
            capacity_min.Commit();
            capacity_max.text = "" + WeaponsManager.bullets_max_max[ID_WEAPON];
            capacity_max.Commit();

            // tiempo infrarojo
            infrared_value.text = "" + (WeaponsManager.time_infrared_min[ID_WEAPON]) + "s";
            infrared_value.Commit();
            infrared_max.text = "" + WeaponsManager.time_infrared_max[ID_WEAPON] + "s";
            infrared_max.Commit();

            // Type 1 multiplies the per-round time by the current capacity, e.g. 0.5 × 6 = 3. Any
            // other type shows the single time.
            if (WeaponsManager.tipo_recarga[ID_WEAPON] == 1) // meter bala a bala
                reload_time_value.text = "" + (WeaponsManager.time_next_recarga[ID_WEAPON] * WeaponsManager.shop_actual_capacity);
            else
                reload_time_value.text = "" + WeaponsManager.time_next_recarga[ID_WEAPON];
            reload_time_value.Commit();
            
            fire_rate_value.text = "" + WeaponsManager.time_next_fire[ID_WEAPON];
            fire_rate_value.Commit();

            // critical hit rate
            criticalhitrate_value.text = "" + Mathf.CeilToInt(WeaponsManager.criticalhit_rate[ID_WEAPON] * 100);
            // The critical rate is stored as a fraction and shown as a rounded-up percentage, e.g.
            // 0.25 becomes 25.
            criticalhitrate_value.Commit();

            // si el arma no estan desbloqeada (gratis o comprada) bloqeuamos el texto
            if (WeaponsManager.is_primary[ID_WEAPON] != 2 && unlocked == 0 && !isoferta )
            {
                // Unowned items with no active offer hide their current stats. With an offer, the
                // stats stay visible so the offer's values show.
                power_value.text = "-";
                zoom_value.text = "-";
                stability_value.text = "-";
                capacity_value.text = "-";

                // Items not available in the player's region also lose the Buy button and show the
                // lock. Their label is built from the first character of region_asociada.
                if (!isavailableinregion)
                {
                    btn_comprar.SetActive(false);
                    ui_locked.SetActive(true);
                    weapon_region_asociada_text.text = string.Format(" {0} {1}", LoadLanguage.gettext("REGION_LOCKED"), WeaponsManager.region_asociada[ID_WEAPON][0]);
                    weapon_region_asociada_obj.SetActive(true);
                    weapon_region_asociada_text.Commit();
                }

            }

            // All four value texts are committed here, after the possible dash override.
            zoom_value.Commit();
            stability_value.Commit();
            capacity_value.Commit();
            power_value.Commit();

            // A region of "0" means none and hides the region label. Otherwise the full region
            // string is shown only when the item is available there, and the locked label set
            // above is left in place when it is not.
            if (WeaponsManager.region_asociada[ID_WEAPON]!="0")
            {
                if (isavailableinregion)
                {
                    weapon_region_asociada_text.text = WeaponsManager.region_asociada[ID_WEAPON];
                    weapon_region_asociada_text.Commit();
                    weapon_region_asociada_obj.SetActive(true);
                }
            }
            else
                weapon_region_asociada_obj.SetActive(false); 

            // mostraremos el texto para conseguir el defensor (weapon id = 26)
            if (ID_WEAPON == 26 && !PlayerPrefs.HasKey("nIAP"))
                if (!DeadHunter.MODE_EXTREMEv2)
                {
                    // Progress text for item 26, shown only while the nIAP key is absent and
                    // MODE_EXTREMEv2 is off; every other item hides it.
                    getfreeoncomplete_obj.SetActive(true);

                    int supervilllan1_rounddef = Mathf.Min(4, SaveLoadData.loadInt("last_zombie_day_unblocked_1"));
                    int supervilllan2_rounddef = Mathf.Min(4, SaveLoadData.loadInt("last_zombie_day_unblocked_2"));
                    int supervilllan3_rounddef = Mathf.Min(4, SaveLoadData.loadInt("last_zombie_day_unblocked_3"));
                    int supervilllan4_rounddef = Mathf.Min(4, SaveLoadData.loadInt("last_zombie_day_unblocked_4"));
                    int supervilllan5_rounddef = Mathf.Min(4, SaveLoadData.loadInt("last_zombie_day_unblocked_5"));

                    // Each of the five saved counts is capped at 4 before summing. Example: 6, 2,
                    // 0, 4, 1 give 4 + 2 + 0 + 4 + 1 = 11, shown as (11/18).
                    int totaldef = supervilllan1_rounddef + supervilllan2_rounddef + supervilllan3_rounddef + supervilllan4_rounddef + supervilllan5_rounddef;

                    getfreeoncomplete_t.text = LoadLanguage.gettext("GET FREE WHEN COMPLETE ALL SUPERZOMBIES") + " (" + totaldef + "/18)";
                    getfreeoncomplete_t.Commit();
                }
                else
                    getfreeoncomplete_obj.SetActive(false);
            else
                getfreeoncomplete_obj.SetActive(false);
		}
		else
		{
			// actualiza el texto referente al contenido de los consumibles
			consumibles_actual_value.text = SaveLoadData.loadInt(WeaponsManager.arma_prefab_name[ID_WEAPON]) + "";
            // Stock is read from the same prefab-name key that purchases and gifts add to. The
            // description key is the prefab name plus description.
            consumibles_actual_value.Commit();
			consumibles_description.text = LoadLanguage.gettext(WeaponsManager.arma_prefab_name[ID_WEAPON] + "description");
            consumibles_description.Commit();

            // All four icons are hidden first so only the one for the current item stays visible.
            // Item 15 and unlisted ids show none.
            consumible_icon_spankys.SetActive(false);
            consumible_icon_bullets.SetActive(false);
            consumible_icon_missiles.SetActive(false);
            consumible_icon_radar.SetActive(false);

            switch (ID_WEAPON)
            {
                case 15: //bengala
                    break;

                case 12: //pack revivir
                    consumible_icon_spankys.SetActive(true);
                    break;

                case 13: //pack balas
                    consumible_icon_bullets.SetActive(true);
                    break;

                case 14: 
                    consumible_icon_missiles.SetActive(true);
                    break;

                case 16:
                    consumible_icon_radar.SetActive(true);
                    break;
            }
		}
	}

	/// <summary>
	/// Destroys every created model and replaces the three model lists with empty ones, so the next
	/// select_* builds its carousel from scratch. The index lists are kept, since Start built them
	/// once for the screen.
	/// </summary>
	void destroyArmas()
	{
		foreach(GameObject a in weapons_primary_loaded)
			Destroy(a);
		foreach(GameObject a in weapons_secundary_loaded)
			Destroy(a);
		foreach(GameObject a in weapons_consumibles_loaded)
			Destroy(a);


		weapons_primary_loaded = new List<GameObject>();
		weapons_secundary_loaded = new List<GameObject>();
		weapons_consumibles_loaded = new List<GameObject>();
	}
	
	void open_IAP(int tipomoneda)
	{
        // Shows the confirmation panel again and sets the window flag, which blocks navigation
        // until something clears it.
        DeadHunter.is_ui_window_opened = true;

        ui_confirmar_compra.SetActive(true);
	}

    public void rechazarofertatrasverla()
    {
        if (DeadHunter.sendGA)
        {
            string GAheader = WeaponsManager.arma_name[ID_WEAPON];
        }
    }

    /// <summary>
    /// Back button, ignored while a dialog is open. From the chooser it loads the main scene. From
    /// the item view it either shows the last-chance offer prefab, when an offer was shown and no
    /// purchase accepted, or clears the offer flags, destroys the models and returns to the
    /// chooser.
    /// </summary>
    public void atras()
    {
        if (!DeadHunter.is_ui_window_opened)
        {
            if (ui_select_category.activeSelf)
            {
                Application.LoadLevel("main");
            }
            else
            {
                // si se esta ofreciendo oferta, esta activa, pero no se ha comprado O la oferta la vio y la rechazo pero no se ha comprado, resale
                if (ofertalanzada && !aceptastelaoferta)
                {
                    // The item view stays open while this prefab shows.
                    GameObject scaleofferlast = Instantiate(Resources.Load("Prefabs/ui_ontimeoffer_lastquestion")) as GameObject;
                }
                else
                {
                    isoferta = false;
                    DeadHunter.openIAPforOffer = false;

                    destroyArmas();
                    ui_select_category.SetActive(true);
                    ui_weapon_description.SetActive(false);

                    ui_container_weapon_descrp.SetActive(false);
                    ui_container_consumibles_descrp.SetActive(false);

                    ui_bg_metal.SetActive(false);
                }
            }
        }
    }
	

	
	void open_purchasepacks()
	{
		// Reuses the purchases UI found by name, or creates it and names it uiIAPurchases so the
		// next Find reuses it. It then preloads the store through its DHStorekit component when
		// one is attached.
		GameObject uiIAPurchasesObj = GameObject.Find("uiIAPurchases");
		if (!uiIAPurchasesObj)
		{
			uiIAPurchasesObj = Instantiate(Resources.Load("Prefabs/uiIAPurchases"))as GameObject;
			uiIAPurchasesObj.name = "uiIAPurchases";
		}
		DHStorekit dh = uiIAPurchasesObj.GetComponent<DHStorekit>();
        if (dh)
            dh.pre_load_store(3,null);
	}

    /// <summary>
    /// Grants an item for free. It first backs out to the chooser so that go_directly can rebuild
    /// the carousel. For unowned items it sets all four upgrade keys to level 1, unlocks and equips
    /// the item or adds consumable stock, plays the effect and shows the item. weaponID is used
    /// directly as the index into is_primary, arma_prefab_name and the save keys.
    /// </summary>
    public void giftWeapon(int weaponID)
    {
        if (!ui_select_category.activeSelf)
            atras();

        // The consumable branch never writes the unlocked key, so every gift of a consumable adds
        // stock again, while a weapon is granted only once.
        int isAlreadyOwned = SaveLoadData.loadInt("weapon_" + weaponID + "_unlocked", 0);

        if (isAlreadyOwned == 0)
        {
            // Upgrades.
            string pkeypower = "status_weapon_" + weaponID + "_power";
            string pkeystability = "status_weapon_" + weaponID + "_stability";
            string pkeycapacity = "status_weapon_" + weaponID + "_capacity";
            string pkeyzoom = "status_weapon_" + weaponID + "_zoom";

            SaveLoadData.saveInt(pkeypower, 1);
            SaveLoadData.saveInt(pkeystability, 1);
            SaveLoadData.saveInt(pkeycapacity, 1);
            SaveLoadData.saveInt(pkeyzoom, 1);

            Vector3 posfireexplosion = fireexplosion_weaponpoint.position;

            // The branch follows the gifted weapon's own category.
            if (WeaponsManager.is_primary[weaponID] == 1)
            {
                WeaponsManager.id_arma_primaria = weaponID;
                SaveLoadData.saveInt("id_arma_primaria", weaponID, false);
                SaveLoadData.saveInt("id_arma_selected", weaponID, false);
                WeaponsManager.id_arma_selected = weaponID;
                int unlocked = 1;
                SaveLoadData.saveInt("weapon_" + weaponID + "_unlocked", unlocked, false);                
            }
            else if (WeaponsManager.is_primary[weaponID] == 0)
            {
                WeaponsManager.id_arma_secundaria = weaponID;
                SaveLoadData.saveInt("id_arma_secundaria", weaponID, false);
                SaveLoadData.saveInt("id_arma_selected", weaponID, false);
                int unlocked = 1;
                SaveLoadData.saveInt("weapon_" + weaponID + "_unlocked", unlocked, false);
            }
            else if (WeaponsManager.is_primary[weaponID] == 2)
            {
                int poselements = SaveLoadData.loadInt(WeaponsManager.arma_prefab_name[weaponID]);

                // Same amounts as a purchase: 20 for item 14 and the pack count for other
                // consumables.
                if (weaponID != 14)
                    poselements += DeadHunter.shop_pack_consumibles_count;
                else
                    poselements += 20;

                SaveLoadData.saveInt(WeaponsManager.arma_prefab_name[weaponID], poselements, false);
                posfireexplosion = fireexplosion_consumiblepoint.position;
            }

            // Item 5 also adds the pack count to the shared missiles counter.
            if (weaponID == 5) // kit de misiles
            {
                int poselementsmisiles = SaveLoadData.loadInt("missiles");
                poselementsmisiles = poselementsmisiles + DeadHunter.shop_pack_consumibles_count;
                SaveLoadData.saveInt("missiles", poselementsmisiles, false);
            }

            GameObject fireexplosion = Instantiate(Resources.Load("Prefabs/fireExplosionFX"), posfireexplosion, Quaternion.identity) as GameObject;

            // Navigates only after the saves, so the refresh shows the item as owned.
            go_directly(weaponID);

            Debug.Log("+++ Gift Gived: " + WeaponsManager.arma_name[weaponID]);
        }
        else
            Debug.Log("+++ Gift " + WeaponsManager.arma_name[weaponID] + " Already Owned");

    }
}
