using UnityEngine;
using System.Collections.Generic;

public class ui_resultado : MonoBehaviour

{
    public GameObject uiFINAL;
    
    public tk2dTextMesh final_text;
    public tk2dTextMesh description_mission_text;
    public tk2dTextMesh objetivo_text;
    public tk2dTextMesh zombiesdied_text;
    public tk2dTextMesh headshots_text;
    public tk2dTextMesh safehumans_text;
    public tk2dTextMesh total_text;
    public moneycontrol mymoneycontrol;
    public HeartsControl heartscontrol;
    goldcontrol mygoldcontrol;
    rankcontrol myrankcontrol;
    bool activara_btn_reiniciar;
    public tk2dSlicedSprite btn_reiniciar;
    public tk2dTextMesh txt_reiniciar;
    public tk2dSlicedSprite btn_siguiente;
    public tk2dTextMesh txt_siguiente;
    bool unavez = false;
    int totalmoney;
    public GameObject uiuppermenu_prefab;
    public GameObject panel_newmissiontypeunlocked_template;
    public GameObject panel_newregionunlocked_template;
    public GameObject ui_arma_cedida_prefab;
    int id_weapon = 0;

    public GameObject ui_doble_coins;

    public GameObject secretbox_obj;

    public tk2dTextMesh secretbox_text;

    bool isperfect = false;

    public GameObject ui_resultado_perfect;
    public tk2dTextMesh ui_resultado_perfect_zombies;
    public tk2dTextMesh ui_resultado_perfect_total;

    public GameObject ui_resultado_normal;

    public GameObject ui_resultado_localmission;

    public tk2dTextMesh ui_levelname_txt;
    public tk2dTextMesh ui_zombies_txt;
    public tk2dTextMesh ui_dinerolocal_txt;

    public GameObject ui_dinerolocal_obj;

    public GameObject ui_result_icon_ok;
    public GameObject ui_result_icon_nook;

    public GameObject btn_comparte_fb;

    public GameObject replayvideo_obj;

    public GameObject ui_result_main_icon_ok;
    public GameObject ui_result_main_icon_nook;


    //extras
    public tk2dTextMesh doble_coins_text;
    public GameObject promo_doblecoins_obj;
    public GameObject ui_weaponspack;

    public GameObject extra_premio_obj;
    public tk2dTextMesh extra_premio_text;
    public tk2dTextMesh extra_premio_title_text;
    public int extra_coins;

    bool requestingvideo=false;
    bool extra_premio_unavez=false;

    bool pressRequestVideo       = false;

    private void Awake()
    {
        IAPManager.OnPackPurchased += HandleOnPackPurchased;
    }
    void HandleOnPackPurchased(string obj)
    {
        if(ui_weaponspack!=null)
        if (ui_weaponspack.activeSelf)
        {
            ui_weaponspack.SetActive(false);
        }
        if (promo_doblecoins_obj != null)
        if (promo_doblecoins_obj.activeSelf)
        {
            promo_doblecoins_obj.SetActive(false);
        }
    }
    void go_double_pack()
    {
        if (!DeadHunter.is_ui_window_opened)
        {
            GameObject go_p = Instantiate(Resources.Load("Prefabs/uiIAPurchases"), new Vector3(-412.6f, 14.27f, 86.14f), Quaternion.identity) as GameObject;
            DHStorekit st = go_p.GetComponent<DHStorekit>();
            if (st != null)
            {
                st.pre_load_store(4);
            }
        }
    }
    void go_video_reward(){
        if (!DeadHunter.is_ui_window_opened)
        {
            startFYBERSDK();
            Invoke("show_video", 0.1f);
            pressRequestVideo = true;
        }
    }
    private bool istartfyber = false;
    private void startFYBERSDK()
    {
        Debug.Log("The Function is Deleted");
    }
    public void show_video()
    {
        Debug.Log("+++ ui_resultdao.show_video");

        AdTool.Instance.ShowAdAndVideo(AdTool.AdShowType.OverDoubleVideo, 999, DoubleRewardCallback);
    }

    public void DoubleRewardCallback()
    {
        mymoneycontrol.sumacoins(extra_coins, false);
        AdTool.Instance.showRewardMessage("YOU GOT " + (extra_coins * 2) + " TOTALLY THIS LEVEL");
        extra_premio_title_text.text = LoadLanguage.gettext("EXTRA REWARD!");
        extra_premio_title_text.Commit();
        extra_premio_obj.SetActive(false);
    }

    public void OnNativeExceptionReceivedFromSDK(string message)
    {
        Debug.Log("ERROR EN FYBER:" + message);
        if (pressRequestVideo)
        {
            extra_premio_title_text.text = LoadLanguage.gettext("NO VIDEO AVAILABLE");
            extra_premio_title_text.Commit();
            if (extra_premio_obj.collider != null)
                extra_premio_obj.collider.enabled = false;
        }
        pressRequestVideo = false;
        activar_boton_siguiente();

    }


    public void OnMBEResultReceived(string message)
    {
        if (requestingvideo)
        {
            requestingvideo = false;
            Debug.Log("OFERTA VISTA!:" + message);
            if (message != "CLOSE_ABORTED")
            {
                if (extra_premio_unavez == false)
                {
                    extra_premio_unavez = true;
                    if (mymoneycontrol != null) mymoneycontrol.sumacoins(extra_coins, false);
                    extra_premio_title_text.text = LoadLanguage.gettext("EXTRA REWARD!");
                    extra_premio_title_text.Commit();
                    extra_premio_obj.SetActive(false);
                }
            }
        }
        activar_boton_siguiente();
    }

    public void OnSPBrandEngageResponseReceived(bool offersAvailable)
    {
        Debug.Log("The Function is Deleted");
    }

    public void OnSPBrandEngageErrorReceived(string message)
    {
        Debug.Log("The Function is Deleted");
    }


    // Use this for initialization
    void Start()
    {
        ui_weaponspack.SetActive(false);
        promo_doblecoins_obj.SetActive(false);

        extra_premio_obj.SetActive(false);
        Invoke("Start01", 0.1f);
    }
    int offertoshow = -1;
    void OnDisable()
    {

    }
    void Start01()
    {
        GameObject ui_menu = GameObject.Find("UIUpperMenu");
        if (ui_menu == null)
        {
            Debug.Log("create menu upper");
            Instantiate(uiuppermenu_prefab);
        }
        Invoke("Start02", 0.1f);
    }
    string fyber_credentialsToken = string.Empty;
    void Start02()
    {

        Debug.Log("+++ui_resultdao.Start2");

        AdTool.Instance.commitTimeAfterEnd("YouXiJieMian", "JieSuanJieMian");

        Invoke("ShowX5Popup", 2f);
        AdTool.Instance.isFromGameUI = true;

        if (unavez == false)
        {
            unavez = true;
            uiFINAL.SetActive(true);

            if (DeadHunter.MODE_CUTSCENE)
            {
                if (DeadHunter.iscompleted)
                {
                    DeadHunter.MODE_CUTSCENE = false;
                }
            }

            if (DeadHunter.MODE_TEST_LOCALMISSION)
            {
                ui_resultado_normal.SetActive(false);
                ui_resultado_localmission.SetActive(true);
                DeadHunter.money_objetivo = 0;
                ui_dinerolocal_obj.SetActive(false);

                ui_levelname_txt.text = LoadMission.mission_description;
                ui_levelname_txt.Commit();
                ui_zombies_txt.text = DeadHunter.zombies_died + "/" + LoadMission.mission_zombies_objetive;
                ui_zombies_txt.Commit();
                activar_boton_siguiente();
                final_text.text = LoadMission.mission_description;

                if (DeadHunter.iscompleted)
                {
                    if (ServerMaps.local_map_selected.iscreatedbyuser == false)
                        btn_comparte_fb.SetActive(true);
                    else
                        btn_comparte_fb.SetActive(false);

                    Debug.Log("isTested?" + LoadMission.localfilename);
                    if (LoadMission.localfilename != string.Empty)
                        PlayerPrefs.SetInt(LoadMission.localfilename + "_tested", 1);
                    
                    ui_result_icon_ok.SetActive(true);
                    ui_result_icon_nook.SetActive(false);

                    final_text.text = LoadLanguage.gettext("MISION COMPLETADA");
                    desactivar_boton_reiniciar();
                    if (ServerMaps.local_map_selected.istestedOK == false &&
                        ServerMaps.local_map_selected.iscreatedbyuser == false)
                    {
                        ui_dinerolocal_obj.SetActive(true);
                        if (mymoneycontrol == null) mymoneycontrol = FindObjectOfType<moneycontrol>();

                        switch (ServerMaps.local_map_selected.difficult)
                        {
                            case 50:
                            case 100:
                            case 150:
                            case 200:
                                DeadHunter.money_objetivo = ServerMaps.local_map_selected.difficult;
                                break;
                        }

                        

                        if (mymoneycontrol != null)
                        {
                            ui_dinerolocal_obj.SetActive(true);
                            ui_dinerolocal_txt.text = DeadHunter.money_objetivo + "";
                            ui_dinerolocal_txt.Commit();
                            totalmoney = DeadHunter.money_objetivo;
                            Invoke("contarmoney", 0.25f);
                        }
                    }
                    else
                        ui_dinerolocal_obj.SetActive(false);
                }
                else if (DeadHunter.has_disparado_humano)
                {
                    btn_comparte_fb.SetActive(false);
                    final_text.text = LoadLanguage.gettext("HAS DISPARADO A UN HUMANO");
                    activar_boton_reiniciar();

                    ui_result_icon_ok.SetActive(false);
                    ui_result_icon_nook.SetActive(true);
                }
                else
                {
                    btn_comparte_fb.SetActive(false);
                    final_text.text = LoadLanguage.gettext("MISION FALLIDA");
                    activar_boton_reiniciar();

                    ui_result_icon_ok.SetActive(false);
                    ui_result_icon_nook.SetActive(true);
                }
                final_text.Commit();
                return;

            }
            else
            {
                ui_resultado_normal.SetActive(true);
                if (mymoneycontrol == null) mymoneycontrol = FindObjectOfType<moneycontrol>();
                if (mygoldcontrol == null) mygoldcontrol = FindObjectOfType<goldcontrol>();
                if (myrankcontrol == null) myrankcontrol = FindObjectOfType<rankcontrol>();
                if (heartscontrol == null) heartscontrol = FindObjectOfType<HeartsControl>();
                Metricas.played_tiempo_final = Time.time;
                Metricas.played_tiempousado = Metricas.played_tiempo_final - Metricas.played_tiempo_inicial;
                desactivar_boton_siguiente();
                desactivar_boton_reiniciar();

                // partidas jugadas en total
                int nps = SaveLoadData.loadInt("partidasjugadas", 0);
                SaveLoadData.saveInt("partidasjugadas", nps + 1);
                // partidas jugadas en esta región
                int npsr = SaveLoadData.loadInt("partidasjugadas_" + LoadMission.mission_map, 0);
                SaveLoadData.saveInt("partidasjugadas_" + LoadMission.mission_map, npsr + 1);

                if (OffersManager.OffersLoaded == false)
                    OffersManager.Load_Offers();
                if (OffersManager.OffersLoaded)
                    offertoshow = OffersManager.checkifShowOffers();

                // NO LOCAL MISSION TEST
                ui_resultado_localmission.SetActive(false);

                if (DeadHunter.iscompleted)
                {
                    DeadHunter.money_objetivo = LoadMission.mission_reward;
                    final_text.text = LoadLanguage.gettext("MISION COMPLETADA");

                    if (ui_result_main_icon_ok != null)
                    {
                        ui_result_main_icon_ok.SetActive(true);
                        iTween.ScaleFrom(ui_result_main_icon_ok.gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.45f, "delay", 0.05f, "easetype", "spring"));
                    }
                    activara_btn_reiniciar = false;

                    Metricas.played_mission_completada = 1;
                    LoadMission.last_mission_completado_played = 1; // mision completada normal
                    if (DeadHunter.es_arma_cedida)
                    {
                        id_weapon = LoadMission.temporal_arma_cedida_id;

                        if (offertoshow > -1)
                        {
                            IOffer io = OffersManager.GetOfferToShow();
                            if (io.WeaponID == id_weapon)
                            {
                                GameObject go_cap = Instantiate(Resources.Load("Prefabs/ui_ontimeoffer")) as GameObject;
                            }
                            else
                            {
                                GameObject go_cap = Instantiate(ui_arma_cedida_prefab) as GameObject;
                            }
                        }
                        else
                        {
                            GameObject go_cap = Instantiate(ui_arma_cedida_prefab) as GameObject;
                        }
                    }
                }
                else
                { //no completada
                    activara_btn_reiniciar = true;
                    DeadHunter.money_objetivo = 0;

                    if (ui_result_main_icon_nook != null)
                    {
                        ui_result_main_icon_nook.SetActive(true);
                        iTween.ScaleFrom(ui_result_main_icon_nook.gameObject, iTween.Hash("x", 1.2f, "y", 1.2f, "time", 0.45f, "delay", 0.05f, "easetype", "spring"));
                    }

                    if (DeadHunter.es_arma_cedida) activara_btn_reiniciar = false;

                    if (DeadHunter.has_disparado_humano)
                    {
                        final_text.text = LoadLanguage.gettext("HAS DISPARADO A UN HUMANO");
                        Metricas.played_mission_completada = 2;
                        LoadMission.last_mission_completado_played = 2;
                    }
                    else
                    {
                        final_text.text = LoadLanguage.gettext("MISION FALLIDA");
                        Metricas.played_mission_completada = 3;
                        LoadMission.last_mission_completado_played = 3; // mision pifiada
                    }

                    if (DeadHunter.es_arma_cedida)
                    {
                        id_weapon = LoadMission.temporal_arma_cedida_id;

                        if (offertoshow > -1)
                        {
                            IOffer io = OffersManager.GetOfferToShow();
                            if (io.WeaponID == id_weapon)
                            {
                                GameObject go_cap = Instantiate(Resources.Load("Prefabs/ui_ontimeoffer")) as GameObject;
                            }
                            else
                            {
                                GameObject go_cap = Instantiate(ui_arma_cedida_prefab) as GameObject;
                            }
                        }
                        else
                        {
                            GameObject go_cap = Instantiate(ui_arma_cedida_prefab) as GameObject;
                        }
                    }
                }

                final_text.Commit();
                description_mission_text.text = LoadLanguage.gettext(LoadMission.mission_description);
                description_mission_text.Commit();
                objetivo_text.text = DeadHunter.money_objetivo + "";
                objetivo_text.Commit();
                zombiesdied_text.text = "";
                zombiesdied_text.Commit();
                headshots_text.text = "";
                headshots_text.Commit();
                safehumans_text.text = "";
                safehumans_text.Commit();
                totalmoney = DeadHunter.money_objetivo + (DeadHunter.zombies_died * DeadHunter.money_for_each_extra) + (DeadHunter.headshots * DeadHunter.money_for_headshot);
                totalmoney *= DeadHunter.multiplier_coins;

                if ((DeadHunter.disparos <= LoadMission.mission_zombies_objetive) && DeadHunter.iscompleted)
                {
                    isperfect = true;
                    totalmoney = (int)(totalmoney * 1.2f);
                    ui_resultado_perfect.SetActive(true);
                    ui_resultado_perfect_zombies.text = LoadMission.mission_zombies_objetive + " " + LoadLanguage.gettext("zombies") + " " + DeadHunter.disparos + " " + LoadLanguage.gettext("shots") + "!";
                    ui_resultado_perfect_zombies.Commit();
                    ui_resultado_perfect_total.text = totalmoney + "";
                    ui_resultado_perfect_total.Commit();
                }

                total_text.text = "";
                total_text.Commit();

                if (DeadHunter.secretbox_dinero_conseguido != 0)
                {
                    if (secretbox_obj != null) secretbox_obj.SetActive(true);
                    secretbox_text.text = DeadHunter.secretbox_dinero_conseguido + "";
                    secretbox_text.Commit();
                }


                Metricas.played_monedas_ganadas = totalmoney;
                Metricas.sendMissionToFlurry();
                Metricas.add_datos_to_file();
                string reg_type_num = Metricas.formatMission(Metricas.played_region, Metricas.played_type_mission, Metricas.played_mission_number);

                if (DeadHunter.ALLOW_LOGGER)
                    if (DeadHunter.iscompleted)
                        ScreenCapture.logger_add_line("MISION COMPLETADA " + reg_type_num);
                    else
                        if (DeadHunter.has_disparado_humano)
                            ScreenCapture.logger_add_line("MISION NO COMPLETADA HUMANO DISPARADO " + reg_type_num);
                        else
                            ScreenCapture.logger_add_line("MISION NO COMPLETADA HUMANO MORDIDO " + reg_type_num);
                if(heartscontrol!=null)
                    heartscontrol.check_energy_flurry();
            }
        }

        Invoke("paso1", 0.2f);
        Invoke("contarmoney", 0.25f);
    }
    void paso1()
    {
        if (DeadHunter.iscompleted && !DeadHunter.MODE_TEST_LOCALMISSION)
        {
            // aumentar rank
            myrankcontrol.suma(LoadMission.aumento_rank, 0.5f, false);
        }
        zombiesdied_text.text = (DeadHunter.zombies_died * DeadHunter.money_for_each_extra) + "";
        zombiesdied_text.Commit();
        Invoke("paso2", 0.2f);
    }
    void paso2()
    {
        headshots_text.text = (DeadHunter.headshots * DeadHunter.money_for_headshot) + "";
        headshots_text.Commit();
        Invoke("paso4", 0.2f);
    }
    void paso3()
    {
        safehumans_text.text = (DeadHunter.safehumans * DeadHunter.money_for_each_extra) + "";
        safehumans_text.Commit();
        Invoke("paso4", 0.2f);
    }
    void paso4()
    {
        total_text.text = (totalmoney + DeadHunter.secretbox_dinero_conseguido) + "";
        total_text.Commit();

        if (DeadHunter.multiplier_coins > 1)
            ui_doble_coins.SetActive(true);

        Metricas.estadisticas_save_to_file();
        if (activara_btn_reiniciar)
            activar_boton_reiniciar();

        if (LoadMission.unblock_next_map != 0)
        {
            Metricas.flurry_logRegionCompletada(LoadMission.mission_map.ToString());
        }

        if (LoadMission.unblock_next_type == 99)
        {
            Metricas.flurry_logScene("ModoExtreme");
        }

        

        Invoke("paso5", 0.2f);
    }
    private void paso5()
    {

        bool mostrarpacks = true;
        if (LoadMission.mission_map == 1 && LoadMission.mission_type == 1 && LoadMission.number_mission <= 4)
        {
            mostrarpacks = false;
        }
        if (!IAPManager.IAPlist_PRE_loaded) IAPManager.Load_IAPs();

        //check si hay pack NO COMPRADO DE ARMA
        int weaponpacknotpurchased = 1;

        
        

        List<Pack> pl = IAPManager.ObtainWeaponsPack();
        int currentregion = GetCurrentRegion();
        for (int i = 0; i < pl.Count; i++)
        {
            Pack ipack = pl[i];
            if (ipack.Region == currentregion)
            {
                weaponpacknotpurchased = 0;
            }
        }
        if (mostrarpacks)
        {
            if (weaponpacknotpurchased == 0)
                ui_weaponspack.SetActive(true);
            else
            {
                if (DeadHunter.multiplier_coins <= 1)
                    promo_doblecoins_obj.SetActive(true);
            }
        }
        if (promo_doblecoins_obj.activeSelf)
        {
            doble_coins_text.text = "(" + (totalmoney * 2) + ")";
            doble_coins_text.Commit();
        }
        Invoke("paso6", 0.2f);
    }

    public int GetCurrentRegion()
    {
        int r = 0;
        for (int i = 1; i <= 5; i++)
        {
            int isUnlocked = SaveLoadData.loadInt("region_unlocked_" + i, 0);
            if (isUnlocked == 1)
            {
                r = i;
            }
        }
        return r;
    }
    private void paso6()
    {
        /* NO VIDEO EN INTERNET! */
        if ((Application.internetReachability != NetworkReachability.NotReachable))
        {
            // si gana una mision de moho extremo o ataque extremo
            if (LoadMission.mission_type == 1 || LoadMission.mission_type == 3)
            {
                if (DeadHunter.iscompleted)
                    extra_premio_obj.SetActive(true);
            }
        }
        if (extra_premio_obj.activeSelf)
        {
            extra_coins = (int)(totalmoney * 2.0f);

            if (PlayerPrefs.GetInt("nArm", 0) == 1)
            {
                extra_coins = totalmoney;
            }
            else
            {
                extra_coins = (int)((float)totalmoney * 0.5f);
            }
            extra_premio_title_text.text = LoadLanguage.gettext("SEE VIDEO AND GET");
            extra_premio_title_text.Commit();
            extra_premio_text.text = "+" + extra_coins;
            extra_premio_text.Commit();
        }
        activar_boton_siguiente();
    }

    void contarmoney()
    {
        mymoneycontrol.sumacoins(totalmoney, false);
    }
    public void desactivar_boton_reiniciar()
    {
        btn_reiniciar.color = new Color32(255, 255, 255, 60);
        txt_reiniciar.color = new Color32(255, 255, 255, 60);
        BoxCollider bc = btn_reiniciar.GetComponent<BoxCollider>();
        if (bc != null) bc.enabled = false;
    }
    public void activar_boton_reiniciar()
    {
        btn_reiniciar.color = new Color32(255, 255, 255, 255);
        txt_reiniciar.color = new Color32(255, 255, 255, 255);
        BoxCollider bc = btn_reiniciar.GetComponent<BoxCollider>();
        if (bc != null) bc.enabled = true;
    }
    public void desactivar_boton_siguiente()
    {
        btn_siguiente.color = new Color32(255, 255, 255, 60);
        txt_siguiente.color = new Color32(255, 255, 255, 60);
        BoxCollider bc = btn_siguiente.GetComponent<BoxCollider>();
        if (bc != null) bc.enabled = false;
    }
    public void activar_boton_siguiente()
    {
        btn_siguiente.color = new Color32(255, 255, 255, 255);
        txt_siguiente.color = new Color32(255, 255, 255, 255);
        BoxCollider bc = btn_siguiente.GetComponent<BoxCollider>();
        if (bc != null) bc.enabled = true;
    }

    void Update()
    {
    }

    void comparte_en_facebook()
    {

    }

    void go_to_main_menu()
    {
        AdTool.Instance.showFullScreenAdDelay(AdTool.AdShowType.MissionOver, 0.3f);
        if (DeadHunter.MODE_TEST_LOCALMISSION)
        {
#if UNITY_WP8
            WP8Native.deletecurrentlocalmissionfromselectedlist();
#endif

            DeadHunter.MODE_TEST_LOCALMISSION = false;
            Application.LoadLevel("ServerMaps");
        }
        if (!DeadHunter.MODE_LEVEL_TEST)
            Invoke("go_to_main_menu2", 0.3f);
        else
        {
            DeadHunter.MODE_LEVEL_TEST = false;
            DeadHunter.MODE_LEVEL_EDITOR = true;
            Application.LoadLevel(LoadMission.scenename);
        }
    }
    void go_to_main_menu2()
    {
        Application.LoadLevel("main");
    }

    void go_to_weapon_shop()
    {
        DeadHunter.shop_show_id_weapon = id_weapon;
        Invoke("go_to_weapon_shop2", 0.3f);
    }
    void go_to_weapon_shop2()
    {
        Application.LoadLevel("tienda");
    }
    void go_to_improve_weapon()
    {
        Application.LoadLevel("improveweapon");
    }
    public void reiniciar()
    {

        DeadHunter.counter_show_offer_powerups++;
        if (DeadHunter.counter_show_offer_powerups > 2)
        {
            DeadHunter.counter_show_offer_powerups = 0;
        }
        if (heartscontrol == null) heartscontrol = FindObjectOfType<HeartsControl>().GetComponent<HeartsControl>();
        if (heartscontrol.presstoplay == false)
        {
            if (heartscontrol.actual_hearts > 0)
            {
                heartscontrol.presstoplay = true;
                heartscontrol.delete_heart();
                Invoke("load_game_scene", 0.5f);
            }
            else
            {
                heartscontrol.show_more_energy();
                activar_boton_reiniciar();
                activar_boton_siguiente();

            }
        }
    }
    void load_game_scene()
    {
        string levelscene = "room";
        if (LoadMission.scenename != string.Empty && LoadMission.scenename != null)
            levelscene = LoadMission.scenename;

        Application.LoadLevel(levelscene);
    }
    void replay_video()
    {
    }

    void share_video()
    {
    }

    void OnDestroy()
    {
        IAPManager.OnPackPurchased -= HandleOnPackPurchased;
    }



    void ShowX5Popup()
    {
        bool flag = PlayerPrefs.GetInt("HAS_PASS_LEVEL_3", 0) == 1;

        int rad = UnityEngine.Random.Range(0, 10);
        if (rad < 4 && flag != false)
        {
            Debug.Log("+++ Show X5,rad== " + rad);
            popupObj.SetActive(true);
            blackBack.SetActive(true);
            extra_premio_obj.SetActive(false);
            DeadHunter.is_ui_window_opened = true;
        }
        else
        {
            Debug.Log("+++ Shouldn't show X5,rad== " + rad + " ,flag== " + flag);
        }
    }

    public void HideX5PopUp()
    {
        popupObj.SetActive(false);
        blackBack.SetActive(false);
        DeadHunter.is_ui_window_opened = false;
    }

    public GameObject blackBack;
    public GameObject popupObj;

    void watchVideoX5()
    {
        AdTool.Instance.ShowAdAndVideo(AdTool.AdShowType.OverX5Video,
            999, X5RewardCallback);
    }

    public void X5RewardCallback()
    {
        HideX5PopUp();
        mymoneycontrol.sumacoins(totalmoney * 4, false);
        AdTool.Instance.showRewardMessage("YOU GOT " + (totalmoney * 5) + " TOTAL THIS LEVEL");
        extra_premio_title_text.text = LoadLanguage.gettext("EXTRA REWARD!");
        extra_premio_title_text.Commit();
        extra_premio_obj.SetActive(false);
    }
}
