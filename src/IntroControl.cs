using UnityEngine;
using System.Collections;

public class IntroControl : MonoBehaviour {

    public Material[] mymaterials;
    public bool reset_textures;
    public Texture[] NormalResolution;
    public Texture[] SuperResolution;
    public tk2dTextMesh loading_text;
    private bool resetvalues;
    AsyncOperation async;
    private bool yapuedespasardenivel = true;
    private void Awake()
    {
    }
            // Use this for initialization
    IEnumerator Start () {

        Adunion4Unity.Instance.AdandPayInit();
        
        LoadLanguage.check_language();
        loading_text.text = LoadLanguage.gettext("LOADING") + "...";
        loading_text.Commit();
        Metricas.flurry_start_session();

        ServerData.checkLocalPath();
        ServerData.getLocalData();

        ServerOffersLoader serverOffers = FindObjectOfType<ServerOffersLoader>();
        if (serverOffers) yield return StartCoroutine(serverOffers.DownloadOffersFromServer());
        else yield return 0;

        ServerWeaponsLoader serverWeapons = FindObjectOfType<ServerWeaponsLoader>();
        if (serverWeapons) yield return StartCoroutine(serverWeapons.DownloadWeaponsFromServer());
        
        yapuedespasardenivel = true;
        Starting();
    }
	
    private void alertButtonClicked( string text )
    {
        if (text == "RESTORE")
        {
            if (!DeadHunter.doBackup)
                return;

            Backup.Recovering_data();
            
            Starting();
        }
        else if (text == "NO")
        {
            Starting();
        }
    }


    IEnumerator serverdata()
    {
        
        Invoke("forzarpasarnivel", 10);
        yield return StartCoroutine(ServerData.GetServerData());        
        Debug.Log("YA HA TERMINADO EL SERVERDATA");
        if (DeadHunter.doBackup)
            Backup.Backup_load_from_file();

        yapuedespasardenivel = true;
        bool debeempezar = true;
        //-- si el jugador es nuevo; -- y tenemos algun backup; pues lo recuperamos
		if (!PlayerPrefs.HasKey("money") && !PlayerPrefs.HasKey("gold") && !PlayerPrefs.HasKey("install_date") && !PlayerPrefs.HasKey("sesiones")){
            if (DeadHunter.doBackup && Backup.backup_loaded)
                Backup.sample_data();
        }
        if (debeempezar)
            Starting();
        
    }
    void forzarpasarnivel()
    {
        Debug.LogWarning("FORZADO PASAR DE NIVEL!!!");
        yapuedespasardenivel = true;
    }
    void Starting()
    {

        if (!Metricas.estadisticas_fileloaded)
            Metricas.estadisticas_load_from_file();

        Debug.Log("Screen_width:"+Screen.width);

        if (Screen.width <= 960)
        {
            DeadHunter.resolucion = DeadHunter.calidad.minimal;
            DeadHunter.show_GLOW_EFFECTS = false;
        }
        else
            DeadHunter.resolucion = DeadHunter.calidad.normal;


        if (Screen.width <= 960){
                        
        }else{
            

		 }

                

		 if(Screen.width > 960 && Screen.width != 1136){
             
            }	

        if (!PlayerPrefs.HasKey("cam_aditional") && Screen.width > 960 && Screen.width == 1136)
                {
                     
        }

		QualitySettings.blendWeights = BlendWeights.OneBone;

		if(Screen.width > 960)
			DeadHunter.show_shadows = true;
		else
			DeadHunter.show_shadows = false;

        DeadHunter.show_shadows = false;
        DeadHunter.multiplier_cam_size_aditional = 0.7f;
		
        if (!PlayerPrefs.HasKey("allow_shadows"))
        {
            PlayerPrefs.SetInt("allow_shadows", 0);
        }
        else if(PlayerPrefs.GetInt("allow_shadows")==1){
            DeadHunter.show_shadows = true;
        }                  

        if (!PlayerPrefs.HasKey("fov_effect"))
        {
            DeadHunter.show_HIGH_EFFECTS = false;
            PlayerPrefs.SetInt("fov_effect", 0);
        }
        else
        {
            if (PlayerPrefs.GetInt("fov_effect") == 1)
                DeadHunter.show_HIGH_EFFECTS = true;
            else
                DeadHunter.show_HIGH_EFFECTS = false;
        }

        DeadHunter.show_SpecialEffectsFX = false; 

        
        //cargamos la sensibilidad del movimiento interior
        if (SaveLoadData.exist("move_sensibilidad"))
        {
            float _sensibilidad = SaveLoadData.loadFloat("move_sensibilidad", DeadHunter.move_sensibilidad_default);
            if (_sensibilidad <= DeadHunter.move_sensibilidad_min)
            {
                SaveLoadData.saveFloat("move_sensibilidad", DeadHunter.move_sensibilidad_default,false);

            }
        }
       
        if(!DeadHunter.firstrun)
		{
			DeadHunter.firstrun = true;
            if (DeadHunter.resolucion == DeadHunter.calidad.minimal)
            {
			}
		}	


        Application.targetFrameRate = DeadHunter.maxFramesPerSecond;

        //chequeo de la fecha de caducidad de la aplicacion

        long _datenowinseconds = convert_seconds(System.DateTime.Now);
        long estamos28demayo = (long)1438600014;

        if (estamos28demayo <= _datenowinseconds || PlayerPrefs.GetInt("pirate") == 1)
        {
            DeadHunter.ALLOW_LOGGER = false;

        }
        Debug.Log("datenow:" + _datenowinseconds);
        System.DateTime _dateendgifmachine16 = System.DateTime.ParseExact("31/08/2017", "dd/MM/yyyy", null);
        long _dtendgifm16 = convert_seconds(_dateendgifmachine16);
        if (_datenowinseconds > _dtendgifm16)
        {
            DeadHunter.ALLOW_M16GIFT = false;
        }

        if (!PlayerPrefs.HasKey("money") && !PlayerPrefs.HasKey("gold") && !PlayerPrefs.HasKey("install_date") && !PlayerPrefs.HasKey("sesiones")) {
			
		    Debug.Log("valores reseteados");
            EncryptedPlayerPrefs.SaveVersion();
            resetvalues = true;
            PlayerPrefs.SetInt("savePrefs",1);
            #if UNITY_ANDROID
            if(INITIAL_CONTENT.EXPLORER_AVAILABLE)				
            	PlayerPrefs.SetInt("ExplorerAvailable1",1);
            #endif
            
            PlayerPrefs.SetInt("nArm",INITIAL_CONTENT.N_ARM);
            PlayerPrefs.SetInt("nRev",INITIAL_CONTENT.N_REV);
            PlayerPrefs.SetInt("nPack",INITIAL_CONTENT.N_PACK);
            PlayerPrefs.SetInt("nIAP",INITIAL_CONTENT.N_IAP);
            PlayerPrefs.SetInt("nuevoFlurry",INITIAL_CONTENT.N_FLURRY);
		    PlayerPrefs.SetInt(INITIAL_CONTENT.REWARD_SYSTEMS[INITIAL_CONTENT.REWARD_SYSTEM_USED], INITIAL_CONTENT.REWARD_SYSTEM);

            PlayerPrefs.SetInt("narmas",INITIAL_CONTENT.N_ARMAS);
            PlayerPrefs.SetInt("gifm16", INITIAL_CONTENT.GIFT_M16);
            SaveLoadData.saveInt("money", INITIAL_CONTENT.MONEY,false);
            SaveLoadData.saveInt("gold", INITIAL_CONTENT.GOLD,false);
			
            SaveLoadData.saveFloat("rank", INITIAL_CONTENT.RANK,false);
            SaveLoadData.saveInt("id_arma_selected", INITIAL_CONTENT.SELECTED_WEAPON_ID, false);
            SaveLoadData.saveInt("id_arma_primaria", INITIAL_CONTENT.PRIMARY_WEAPON_ID, false);
            SaveLoadData.saveInt("id_arma_secundaria", INITIAL_CONTENT.SECONDARY_WEAPON_ID, false);
            SaveLoadData.saveInt("weapon_0_unlocked", INITIAL_CONTENT.WEAPON_0_UNLOCKED, false);
            SaveLoadData.saveInt("weapon_1_unlocked", INITIAL_CONTENT.WEAPON_1_UNLOCKED, false);
            SaveLoadData.saveInt("spankys", DeadHunter.initial_spankys, false);
            SaveLoadData.saveInt("bullets_hollow", DeadHunter.initial_bullets_hollow, false);
            SaveLoadData.saveInt("radarcells", DeadHunter.initial_radarcells, false);
            SaveLoadData.saveInt("tutorial_status", INITIAL_CONTENT.TUTORIAL_STATUS, false);

            //the status to show the improve weapon tutorial at start (boxes barrels and explosives)
            
            SaveLoadData.saveInt("show_improve_tutorial", INITIAL_CONTENT.IMPROVE_TUTORIAL, false);

            SaveLoadData.saveInt("status_weapon_0_zoom", INITIAL_CONTENT.STATUS_WEAPON_0_ZOOM, false);

            SaveLoadData.saveFloat("last_scrollzoom", INITIAL_CONTENT.LAST_SCROLL_ZOOM, false);
            WeaponsManager.id_arma_selected = -1;


            EncryptedPlayerPrefs.SetInt("actual_hearts",INITIAL_CONTENT.ACTUAL_HEARTS);
            
            int _currentdate = (int)convert_seconds(System.DateTime.Now);
            
			EncryptedPlayerPrefs.SetInt("install_date", _currentdate);
            SaveLoadData.saveInt("lastday_reward", INITIAL_CONTENT.LASTDAY_REWARD, false);

            LoadLanguage.init_automatic_language();
            
            //setup iPadAir /iPad new users

            if (Screen.width == 1024 || Screen.width == 2048)
            {
                SaveLoadData.saveFloat("btn_fire_x", 1.038f, false);
                SaveLoadData.saveFloat("btn_fire_y", -0.036f, false);
                SaveLoadData.saveFloat("btn_swap_x", 1.004f, false);
                SaveLoadData.saveFloat("btn_swap_y", -0.0348f, false);
                SaveLoadData.saveFloat("btn_zoom_x", 1.037f, false);
                SaveLoadData.saveFloat("btn_zoom_y", -0.0157f, false);

                SaveLoadData.saveFloat("btn_extras_x", 0.4847f, false);
                SaveLoadData.saveFloat("btn_extras_y", -0.032f, false);
                SaveLoadData.saveFloat("ui_panelbalas_x", 1.035f, false);
                SaveLoadData.saveFloat("ui_panelbalas_y", -0.026f, false);



            }
            //fin de setup iPadAir


        }
        DeadHunter.tutorial_status = SaveLoadData.loadInt("tutorial_status", 99);
        Debug.Log("TUTORIAL STATUS:" + DeadHunter.tutorial_status);
          // new session
            int sesiones = PlayerPrefs.GetInt("sesiones");
            sesiones++;

            PlayerPrefs.SetInt("sesiones", sesiones);

            if (!WeaponsManager.weapons_loaded || WeaponsManager.id_arma_selected == -1)
            {
                WeaponsManager.Load_armas();

                WeaponsManager.id_arma_selected = SaveLoadData.loadInt("id_arma_selected", 0);
                WeaponsManager.id_arma_primaria = SaveLoadData.loadInt("id_arma_primaria", 0);
                WeaponsManager.id_arma_secundaria = SaveLoadData.loadInt("id_arma_secundaria", 1);
            }

        if (resetvalues)
        {
           

            //comprobamos si existe el directorio de misiones o lo creamos

            SaveMissions.checkpath();
            int _iscopy = SaveLoadData.loadInt("isCopyScenes", 0);
			
            if (_iscopy != 1 && !DeadHunter.MODE_LEVEL_LOADFROMRESOURCES)
            {
                SaveMissions.copyResourcesToDocuments();
                SaveLoadData.saveInt("isCopyScenes",1, false);
            }

            LoadMission.check_available_regions();
            LoadMission.load_regions_names();
            LoadMission.busca_misiones_existentes(REGION.AFRICA);
            
            LoadMission.last_type_mission_selected = REGION.AFRICA;
            Invoke("nexttutorial",1);
        }
        else
        {
            Invoke("next",1);
        }

        EtceteraAndroid.cancelAllNotifications();
    }
    void next()
    {
        CancelInvoke("forzarpasarnivel");
        async = Application.LoadLevelAsync("main");

        StartCoroutine(Load());
    }
    void nextDownloadScene()
    {
        if (!yapuedespasardenivel)
        {
            Invoke("nextDownloadScene", 1);

        }
        else
        {
            CancelInvoke("forzarpasarnivel");
            async = Application.LoadLevelAsync("ServerMaps");
            
            StartCoroutine(Load());
        }
    }


    void nexttutorial()
    {
        if (!yapuedespasardenivel)
        {
            Invoke("nexttutorial", 1);

        }
        else
        {
            CancelInvoke("forzarpasarnivel");
            LoadMission.actual_map_title = "JACKSONVILLE - 12 DAYS LATER";
            LoadMission.carga_mision("", REGION.AFRICA, 1, MISSION_TYPE.CLASSIC);

            DeadHunter.MODE_CUTSCENE = true;

            async = Application.LoadLevelAsync("room");

            StartCoroutine(Load());
        }
    }

	
    IEnumerator Load() {
        
		yield return async;		
    }
    
    void Update () {

        if (async != null)
        {
            int percentComplete = Mathf.CeilToInt(async.progress * 100);
            loading_text.text = LoadLanguage.gettext("LOADING") + "... " + percentComplete + "%";
            loading_text.Commit();
        }
	
    }

    private long convert_seconds(System.DateTime mytime)
    {
        System.DateTime _dtvalue = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        System.TimeSpan _value = mytime - _dtvalue;
        return (long)_value.Days * 24 * 3600 + _value.Hours * 3600 + _value.Minutes * 60 + _value.Seconds;
    }

   
}
