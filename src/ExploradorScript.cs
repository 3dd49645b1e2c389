/*
 * Runs a real-time expedition for one of three explorers chosen by ExplorerID: the player sends
 * one out, it finds loot and takes damage while time passes, is called back, and on arrival its
 * haul is moved into the game's currencies and consumables. Every bit of progress lives in
 * PlayerPrefs keys ending in ExplorerID. Starting reloads the current explorer's timestamps and
 * totals, replays the time spent away through add_multiple_events, and then drives the live run
 * with a self-rescheduling addevent chain and a once-per-second update_main. update_main works out
 * the state from the saved timestamps, shows the matching button, turns the explorer into a zombie
 * at zero life and restarts it after a 30-second countdown. Switching explorers, resuming from
 * pause and resetting cancel both timers before Starting runs again, so the timers do not stack.
 */
using UnityEngine;

public class ExploradorScript : MonoBehaviour {

    /// <summary>
    /// When true, Starting treats the current explorer as new and wipes its saved data. Start turns
    /// it on when explorer 1 has never saved a start time, and only empezar_a_explorar turns it
    /// off, so until the first expedition every Starting call resets, including the one after
    /// switching explorer.
    /// </summary>
    public bool resetOnStart;
    public Animator anim_banner;
    public GameObject obj_banner;
    public GameObject mainWindow;
    public tk2dSlicedSprite banner_sprite;
    public tk2dTextMesh bannertitle_text;
    /// <summary>
    /// Ranges from 1 to 3. It ends every PlayerPrefs key, and minus one it indexes human_textures
    /// and zombie_textures, so those arrays need an entry for each ID used.
    /// </summary>
    public int ExplorerID = 1;
    public Animator anim;
    
    public Material human_mat;
    public Renderer human_renderer;
    public Texture[] human_textures;
    public Texture human_texture;
    public Texture[] zombie_textures;
    public Texture zombie_texture;
    public Transform zombieTr;
    public Transform zombieTrBanner;
    public tk2dTextMesh maintitle_text;
    public tk2dTextMesh subtitle_text;
    public tk2dTextMesh descriptionexploration_text;
    public tk2dUIScrollableArea myscrollarea;
    public tk2dTextMesh valuetxt_coins;
    public tk2dTextMesh valuetxt_gold;
    public tk2dTextMesh valuetxt_spankys;
    public tk2dTextMesh valuetxt_hollow;
    public tk2dTextMesh valuetxt_radar;
    public tk2dTextMesh valuetxt_dogs;
    public tk2dTextMesh valuetxt_missiles;
    public tk2dTextMesh valuetxt_energy;
    public tk2dBaseSprite icon_money;
    public tk2dBaseSprite icon_gold;
    public tk2dBaseSprite icon_spankys;
    public tk2dBaseSprite icon_hollow;
    public tk2dBaseSprite icon_radar;
    public tk2dBaseSprite icon_dogs;
    public tk2dBaseSprite icon_missiles;
    public tk2dBaseSprite icon_energy;
    public tk2dSlicedSprite energia_explorador_sprite;
    public tk2dTextMesh barralife_text;

    /// <summary>
    /// Outbound sets only esta_explorando, returning sets both flags, and idle clears both.
    /// recuperar_datos_explorador rebuilds them from the saved start and return times.
    /// </summary>
    bool esta_explorando = true;
    bool esta_volviendo = false;
    /// <summary>
    /// Set once the explorer is home and its loot is waiting to be collected. While it is set,
    /// every addevent overload logs nothing.
    /// </summary>
    bool is_recogerpremio = false;
    /// <summary>
    /// Life from 0 to 100. It sets the health bar width and the zombie overlay alpha, and the
    /// explorer dies when it reaches zero or below.
    /// </summary>
    int energia_explorador = 100;
    bool is_dead = false;

    /// <summary>
    /// Seconds values from ConvertTime.convert_seconds, with zero meaning not set. Only their
    /// differences from each other and from the current time are used.
    /// </summary>
    int datetime_empezo_explorar = 0;
    int datetime_decidio_regresar = 0;
    int datetime_ultimo_login = 0;
    /// <summary>
    /// Loot from the current expedition. Each total is written to PlayerPrefs the moment it
    /// changes, so a restart keeps it.
    /// </summary>
    int boy_coins = 0;
    int boy_gold = 0;
    int boy_spankys = 0;
    int boy_hollow = 0;
    int boy_radar = 0;
    int boy_dogs = 0;
    int boy_missiles = 0;
    int boy_energy = 0;

    public GameObject btn_close;
    public GameObject btn_recoger;
    public GameObject btn_explorar;
    public GameObject btn_regresar;

    int datetime_ultimo_evento = 0;

    /// <summary>
    /// Saves when the player left, so the next Starting can replay the missed time. It is skipped
    /// after hack_Clock or a time error, which leaves the older saved value in place.
    /// </summary>
    void OnDisable()
    {
        if(!temp_disable && !errorTime)
        {
            Debug.Log("disable Explorador");
            datetime_ultimo_login = (int)ConvertTime.convert_seconds(System.DateTime.Now);
            PlayerPrefs.SetInt("boy_lastlogintime" + ExplorerID, datetime_ultimo_login);
        }
    }

    /// <summary>
    /// Once hack_Clock sets this, nothing in this class clears it, so every later OnDisable skips
    /// saving the last-login time.
    /// </summary>
    bool temp_disable = false;
    void hack_Clock()
    {
        temp_disable = true;
    }

    /// <summary>
    /// On resume, both timers are cancelled and Starting runs again, so the time spent paused is
    /// replayed as catch-up events. On pause, the current time is saved as the last login, which is
    /// where that replay starts.
    /// </summary>
    void OnApplicationPause(bool pauseStatus) {
        if (!errorTime)
        {
            if (!pauseStatus)
            {
                Debug.LogWarning("EXPLORADOR VIENE DE UNA PAUSA");
                CancelInvoke("update_main");
                CancelInvoke("addevent");
                Starting();
            }
            else
            {
                Debug.LogWarning("EXPLORADOR SE VA A PAUSA");
                datetime_ultimo_login = (int)ConvertTime.convert_seconds(System.DateTime.Now);
                PlayerPrefs.SetInt("boy_lastlogintime" + ExplorerID, datetime_ultimo_login);
            }
        }
    }

   


    void OnEnable()
    {

    }

    // Use this for initialization
    void Start() {

        // Unlocks explorer 2 once the consecutive-day count passes the first threshold, and
        // explorer 3 once it passes the second. These flags are only set here and are never
        // cleared in this class.
        if(DeadHunter.dayslogged > diaslogueadosobjetive1 && PlayerPrefs.GetInt("ExplorerAvailable2", 0) == 0)
        {
            PlayerPrefs.SetInt("ExplorerAvailable2", 1);
        }
        if (DeadHunter.dayslogged > diaslogueadosobjetive2 && PlayerPrefs.GetInt("ExplorerAvailable3", 0) == 0)
        {
            PlayerPrefs.SetInt("ExplorerAvailable3", 1);
        }

        if (anim_banner.isActiveAndEnabled)
            anim_banner.SetBool("isRunning", true);
        // No saved start time for explorer 1 is taken as a first run, so all saved data is wiped
        // below.
        if (!PlayerPrefs.HasKey("boy_starttime1"))
        {
            resetOnStart = true;
        }
        if (resetOnStart)
        {
            reset_datos_explorador();
            update_human_body();
        }

        Invoke("Starting", 0.1f);
    }

    /// <summary>
    /// Shows the detail window in place of the banner and refreshes the body, scroll position and
    /// arrows. The global flag tells other code that a UI window is open until close clears it.
    /// </summary>
    void OpenMainWindow()
    {
        mainWindow.SetActive(true);
        obj_banner.SetActive(false);

        update_human_body();
        update_scrollArea();

        DeadHunter.is_ui_window_opened = true;
        update_btn_leftRight();
    }
    
    public GameObject btn_right;
    public GameObject btn_left;
    public GameObject Blocked_Obj;

    public tk2dTextMesh diaslogueados_txt;
    public tk2dTextMesh diaslogueadosObjetivo_txt;

    /// <summary>
    /// Set by recuperar_datos_explorador when the saved last-login time is later than now. No
    /// member here clears it, so from then on OnDisable, pause handling and explorer switching skip
    /// their work, and Starting keeps the action buttons hidden.
    /// </summary>
    bool errorTime = false;
    int idLast_Action;
    int idLast_SubAction;
    int idLast_SubActionTwo;

    /// <summary>
    /// Day-count thresholds compared with a strict greater-than in Start and shown to the player
    /// for explorers 2 and 3.
    /// </summary>
    int diaslogueadosobjetive1 = 3, diaslogueadosobjetive2 = 6;
	/// <summary>
	/// Explorer 1 is always unlocked. The others need their ExplorerAvailable flag. A locked
	/// explorer gets the blocking overlay and no action buttons, and update_main is not called for
	/// it.
	/// </summary>
	void update_lockedOrNot () {
        if (PlayerPrefs.GetInt("ExplorerAvailable" + ExplorerID, 0) == 1 || ExplorerID == 1)
        {
            Blocked_Obj.SetActive(false);
            update_main();
        }
        else
        {
            Blocked_Obj.SetActive(true);

            if (btn_explorar.activeSelf)
                btn_explorar.SetActive(false);
            if (btn_regresar.activeSelf)
                btn_regresar.SetActive(false);
            if (btn_recoger.activeSelf)
                btn_recoger.SetActive(false);

            // Shows dayslogged plus one, so a stored count of zero is displayed as 1.
            diaslogueados_txt.text = LoadLanguage.gettext("Dias consecutivos jugados") + ":" + (DeadHunter.dayslogged + 1);
            diaslogueados_txt.Commit();

            // Each locked explorer shows its own threshold. For any other ID the objective text
            // keeps its previous value.
            if (ExplorerID == 2)
                diaslogueadosObjetivo_txt.text = LoadLanguage.gettext("Dias consecutivos jugados necesarios para desbloquear este explorador") + ":" + diaslogueadosobjetive1;
            if (ExplorerID == 3)
                diaslogueadosObjetivo_txt.text = LoadLanguage.gettext("Dias consecutivos jugados necesarios para desbloquear este explorador") + ":" + diaslogueadosobjetive2;
            diaslogueadosObjetivo_txt.Commit();
        }
	}
    /// <summary>
    /// Keeps the arrows inside the 1 to 3 range: the first explorer has no left arrow and the third
    /// has no right arrow. Any other ID leaves both arrows as they are.
    /// </summary>
    void update_btn_leftRight()
    {
        switch (ExplorerID)
        {
            case 1: //si es 1 no se puede ir a izquierda
                if (!btn_right.activeSelf)
                    btn_right.SetActive(true);
                if (btn_left.activeSelf)
                    btn_left.SetActive(false);
                break;
            case 2://si es 2 estan todos activos
                if (!btn_right.activeSelf)
                    btn_right.SetActive(true);
                if (!btn_left.activeSelf)
                    btn_left.SetActive(true);
                break;
            case 3://si es 3 no se puede ir a derecha
                if (btn_right.activeSelf)
                    btn_right.SetActive(false);
                if (!btn_left.activeSelf)
                    btn_left.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Saves the current explorer's last-login time so its absence is replayed later, then moves up
    /// and clamps at 3. Both timers are cancelled before Starting loads the next explorer;
    /// otherwise the old InvokeRepeating and addevent chain would keep running beside the new ones.
    /// </summary>
    void NextExplorer()
    {
        if (!errorTime)
        {
            datetime_ultimo_login = (int)ConvertTime.convert_seconds(System.DateTime.Now);
            PlayerPrefs.SetInt("boy_lastlogintime" + ExplorerID, datetime_ultimo_login);
            ExplorerID++;
            if (ExplorerID > 3)
                ExplorerID = 3;
            CancelInvoke("addevent");
            CancelInvoke("update_main");
            Starting();
        }
    }

    /// <summary>
    /// Same as NextExplorer in the other direction, clamped at 1.
    /// </summary>
    void PreviousExplorer()
    {
        if (!errorTime)
        {
            datetime_ultimo_login = (int)ConvertTime.convert_seconds(System.DateTime.Now);
            PlayerPrefs.SetInt("boy_lastlogintime" + ExplorerID, datetime_ultimo_login);
            ExplorerID--;
            if (ExplorerID < 1)
                ExplorerID = 1;
            CancelInvoke("addevent");
            CancelInvoke("update_main");
            Starting();
        }
    }
    
    /// <summary>
    /// The single entry point that loads the state of the current ExplorerID, starts the timers
    /// that state needs and refreshes every part of the display. Callers cancel both timers first.
    /// </summary>
    void Starting()
    {
        obj_banner.SetActive(true);
        // While resetOnStart is set, the saved data is ignored and the explorer is put back to
        // idle.
        if (resetOnStart)
        {
            listo_para_explorar();
        }
        else
        {
            recuperar_datos_explorador();
            // A clock that moved backwards stops everything for this explorer, including the
            // display refreshes below.
            if (errorTime)
            {
                if (btn_explorar.activeSelf)
                    btn_explorar.SetActive(false);
                if (btn_regresar.activeSelf)
                    btn_regresar.SetActive(false);
                if (btn_recoger.activeSelf)
                    btn_recoger.SetActive(false);
                return;
            }
            
            // Alive and outbound: replay the time since the last login, then restart the random
            // event chain after 5 seconds. A returning explorer gets no events, only the
            // per-second countdown.
            if (!is_dead && esta_explorando)
            {
                if (!esta_volviendo)
                {
                    add_multiple_events();
                    Invoke("addevent", 5f);
                }
                InvokeRepeating("update_main", 0f, 1f);
            }
            else if (!esta_explorando && !esta_volviendo)
            {
                // Idle and alive: resets the saved data and writes the intro lines, so a finished
                // or never-started expedition shows the Explore button.
                listo_para_explorar();
            }
            else
            {
                // The remaining cases are a dead explorer or one on its way back. In both,
                // update_main runs the resurrection or arrival countdown.
                InvokeRepeating("update_main", 0f, 1f);
            }
            
        }
        // These refreshes run on every path except the time-error return, so the screen matches
        // the state just loaded.
        update_human_body();
        update_main();
        update_values_text();
        update_description_text();
        update_scrollArea();
        update_btn_leftRight();
        update_lockedOrNot();
    }

    /// <summary>
    /// Puts the explorer into the idle state and writes two intro lines. The -1 selects the int
    /// overload of addevent, which leaves out the timestamp.
    /// </summary>
    void listo_para_explorar()
    {
        reset_datos_explorador();

        addevent("^5" + LoadLanguage.gettext("The further out he go, the better the rewards he will find") + "^2", -1);
        addevent(LoadLanguage.gettext("Make sure you bring him home before he die!"), -1);
    }

    /// <summary>
    /// Clears resetOnStart so later Starting calls load saved data again. Saving the start time is
    /// what makes recuperar_datos_explorador see this explorer as outbound. Passing true to
    /// addevent starts the random event chain.
    /// </summary>
    void empezar_a_explorar()
    {
        Debug.Log("empezar a explorar");
        resetOnStart = false;
        
        reset_datos_explorador();
        datetime_empezo_explorar = (int)ConvertTime.convert_seconds(System.DateTime.Now);
        PlayerPrefs.SetInt("boy_starttime" + ExplorerID, datetime_empezo_explorar);
     
        esta_explorando = true;
        InvokeRepeating("update_main", 0f, 1f);
        addevent(LoadLanguage.gettext("Comienza la aventura") + "!",true);
        update_human_body();
    }

    /// <summary>
    /// Brings the current explorer back to a fresh idle state in memory and in PlayerPrefs. Timers
    /// are cancelled first so no pending addevent or update_main can act on the wiped data.
    /// </summary>
    void reset_datos_explorador()
    {
        CancelInvoke("addevent");
        CancelInvoke("update_main");
        datetime_empezo_explorar = 0;
        datetime_decidio_regresar = 0;
        datetime_ultimo_login = 0;
        datetime_ultimo_evento = 0;

        PlayerPrefs.SetInt("boy_starttime" + ExplorerID, datetime_empezo_explorar);
        PlayerPrefs.SetInt("boy_returntime" + ExplorerID, 0);
        PlayerPrefs.SetInt("boy_lastlogintime" + ExplorerID, 0);

        PlayerPrefs.SetInt("boy_life" + ExplorerID, 100);

        PlayerPrefs.SetInt("boy_coins" + ExplorerID, 0);
        PlayerPrefs.SetInt("boy_gold" + ExplorerID, 0);
        PlayerPrefs.SetInt("boy_spankys" + ExplorerID, 0);
        PlayerPrefs.SetInt("boy_hollow" + ExplorerID, 0);
        PlayerPrefs.SetInt("boy_radar" + ExplorerID, 0);
        PlayerPrefs.SetInt("boy_dogs" + ExplorerID, 0);
        PlayerPrefs.SetInt("boy_missiles" + ExplorerID, 0);
        PlayerPrefs.SetInt("boy_energy" + ExplorerID, 0);

        energia_explorador = 100;

        boy_coins = 0;
        boy_gold = 0;
        boy_spankys = 0;
        boy_hollow = 0;
        boy_radar = 0;
        boy_dogs = 0;
        boy_missiles = 0;
        boy_energy = 0;

        esta_explorando = false;
        esta_volviendo = false;
        is_dead = false;
        PlayerPrefs.SetInt("boy_isdead" + ExplorerID, 0);
        is_recogerpremio = false;
        PlayerPrefs.SetInt("boy_recogerpremio" + ExplorerID, 0);

        // Sets the bar back to green and full text, because update_main only recolours it on its
        // next tick.
        energia_explorador_sprite.color = new Color(0f, 1f, 0f, 1f);
        barralife_text.text = "100/100";
        barralife_text.Commit();

        // Removes the resurrection deadline written when the explorer died.
        PlayerPrefs.DeleteKey("boy_resucita" + ExplorerID);

        ExploradorLogger.explorator_add_line(string.Empty, true, ExplorerID);
    }
    /// <summary>
    /// Material 0 carries the human texture and material 1 a zombie texture on top. Fading the
    /// zombie layer in as life drops shows damage, and the body pose follows the current state.
    /// </summary>
    void update_human_body()
    {
      

        human_renderer.materials[0].mainTexture = human_textures[ExplorerID - 1];
        human_renderer.materials[1].mainTexture = zombie_textures[ExplorerID - 1];

       
        if (!is_dead)
        {
            // Overlay alpha is (100 - life) / 100. At full life it is invisible, and at 40 life
            // the alpha is 0.6.
            human_renderer.materials[1].SetColor("_Color", new Color(1f, 1f, 1f, 0.01f * (100 - energia_explorador)));

            if (esta_explorando && !esta_volviendo)
            {
                if (anim && anim.isActiveAndEnabled)
                    anim.SetBool("isRunning", true);
                // The outbound pose faces one way. Returning and idle share the other rotation.
                zombieTr.eulerAngles = new Vector3(1f, -92f, 382f);
            }
            else if (esta_explorando && esta_volviendo)
            {
                if (anim && anim.isActiveAndEnabled)
                    anim.SetBool("isRunning", true);
                zombieTr.eulerAngles = new Vector3(6f, 113f, 340f);
            }

            else if (!esta_explorando && !esta_volviendo)
            {

                zombieTr.eulerAngles = new Vector3(6f, 113f, 340f);
                if (anim && anim.isActiveAndEnabled)
                    anim.SetBool("isRunning", false);


            }

        }
        else
        {
            // A dead explorer shows the zombie layer fully opaque and stops running.
            human_renderer.materials[1].SetColor("_Color", new Color(1f, 1f, 1f, 1f));
            if (anim && anim.isActiveAndEnabled)
            {
                anim.SetBool("isZombie", true);
                anim.SetBool("isRunning", false);
            }
        }
    }

    /// <summary>
    /// Reloads the current explorer's saved state and rebuilds the status flags from the
    /// timestamps.
    /// </summary>
    void recuperar_datos_explorador()
    {
        datetime_empezo_explorar = PlayerPrefs.GetInt("boy_starttime" + ExplorerID, 0);
        datetime_decidio_regresar = PlayerPrefs.GetInt("boy_returntime" + ExplorerID, 0);
        datetime_ultimo_login = PlayerPrefs.GetInt("boy_lastlogintime" + ExplorerID, 0);

        int currenttime = (int)ConvertTime.convert_seconds(System.DateTime.Now);
        // Checks for a clock that moved backwards: a last-login time later than now, while an
        // expedition was started. It logs an error line and sets errorTime.
        if (datetime_ultimo_login > 0 && datetime_empezo_explorar > 0 && datetime_ultimo_login > currenttime)
        {
            addevent("^5" + LoadLanguage.gettext("Time Error!") + "^2", -1);
            errorTime = true;
        }

        // Start set and no return time means outbound. Both set means returning. No start time
        // means idle.
        if (datetime_empezo_explorar > 0 && datetime_decidio_regresar == 0)
        {
            esta_explorando = true;
            esta_volviendo = false;

        }
        else if (datetime_empezo_explorar > 0 && datetime_decidio_regresar > 0)
        {
            esta_explorando = true;
            esta_volviendo = true;
        }
        else
        {
            esta_explorando = false;
            esta_volviendo = false;

        }

        if (PlayerPrefs.GetInt("boy_isdead" + ExplorerID, 0) == 0)
            is_dead = false;
        else
            is_dead = true;

        if (PlayerPrefs.GetInt("boy_recogerpremio" + ExplorerID, 0) == 0)
            is_recogerpremio = false;
        else
            is_recogerpremio = true;

        update_human_body();

        // Missing keys read as 0. For life, that value makes update_main treat the explorer as
        // dead.
        energia_explorador = PlayerPrefs.GetInt("boy_life" + ExplorerID, 0);
        boy_coins = PlayerPrefs.GetInt("boy_coins" + ExplorerID, 0);
        boy_gold = PlayerPrefs.GetInt("boy_gold" + ExplorerID, 0);
        boy_spankys = PlayerPrefs.GetInt("boy_spankys" + ExplorerID, 0);
        boy_hollow = PlayerPrefs.GetInt("boy_hollow" + ExplorerID, 0);
        boy_radar = PlayerPrefs.GetInt("boy_radar" + ExplorerID, 0);
        boy_dogs = PlayerPrefs.GetInt("boy_dogs" + ExplorerID, 0);
        boy_missiles = PlayerPrefs.GetInt("boy_missiles" + ExplorerID, 0);
        boy_energy = PlayerPrefs.GetInt("boy_energy" + ExplorerID, 0);
    }

    /// <summary>
    /// The parameterless form is what Invoke("addevent") calls by name. It generates a random event
    /// and keeps the chain going.
    /// </summary>
    void addevent()
    {
        addevent(string.Empty,true);
    }
    void addevent(bool invokerandom)
    {
        addevent(string.Empty, invokerandom);
    }
    /// <summary>
    /// Logs only while the explorer is outbound and alive and no loot is waiting. Fixed text gets
    /// the elapsed-time stamp; empty text rolls a random event through EventoGenerado.
    /// </summary>
    void addevent(string eventotxt, bool invokerandom)
    {
        if (!is_recogerpremio && !is_dead && !esta_volviendo)
        {
            int currenttime = (int)ConvertTime.convert_seconds(System.DateTime.Now);
            // Elapsed seconds since departure, or 0 before the expedition has started.
            int momento_determinado = (currenttime - datetime_empezo_explorar);
            if (datetime_empezo_explorar == 0)
                momento_determinado = 0;
            string evento = string.Empty;
            if (eventotxt != string.Empty)
            {
                evento = secondsToFormatEvents(momento_determinado) + " " + eventotxt;
            }
            else
            {
                evento = EventoGenerado(momento_determinado);
            }
            ExploradorLogger.explorator_add_line(evento, ExplorerID);

            update_description_text();
            update_values_text();


            // Each call schedules the next one 4 to 8 seconds later. The chain ends when the guard
            // above fails, because nothing is rescheduled then, or when CancelInvoke removes the
            // pending call.
            if(invokerandom)
                Invoke("addevent", Random.Range(4f, 8f));
        }
       
    }
    /// <summary>
    /// Wraps the stamped line in the same ^ markers the literal messages use: the given number at
    /// the start and ^2 at the end. Unlike the bool overload, it also logs while returning.
    /// </summary>
    void addevent(string eventotxt, int momento_determinado,int GradientColor)
    {
        if (!is_recogerpremio && !is_dead)
        {
            string evento = "^" + GradientColor + secondsToFormatEvents(momento_determinado) + " " + eventotxt + "^2";
            ExploradorLogger.explorator_add_line(evento, ExplorerID);

            update_description_text();
        }
    }
    /// <summary>
    /// Has no returning check, so the home and arrival messages from regresar and update_main are
    /// still logged. A negative moment drops the timestamp.
    /// </summary>
    void addevent(string eventotxt, int momento_determinado)
    {
        if (!is_recogerpremio && !is_dead)
        {
            string evento = secondsToFormatEvents(momento_determinado) + " " + eventotxt;
            if (momento_determinado < 0)
                evento = eventotxt;
            ExploradorLogger.explorator_add_line(evento, ExplorerID);


            update_description_text();
        }
    }

    /// <summary>
    /// Catches up on an absence by simulating one event per 10 seconds away. Every simulated event
    /// applies its rewards and damage, but only the most recent ones are written to the log.
    /// </summary>
    void add_multiple_events()
    {
        if (!is_recogerpremio && !is_dead && !esta_volviendo)
        {
            int currenttime = (int)ConvertTime.convert_seconds(System.DateTime.Now);
            int segundos_por_evento = 10;// 1 evento cada los segundos especificados aqui
            int eventos_border_1 = 80; //evento donde los mensajes sobre duracion y progreso de exploracion se detendran
            int eventos_maximo_posible = 3200;//numero maximo de eventos
            // For example, 1000 seconds away with integer division gives 100 events.
            int num_segundos = Mathf.FloorToInt((currenttime - datetime_ultimo_login) / segundos_por_evento);
            if(esta_volviendo)
            {
                int mitad = Mathf.FloorToInt((datetime_decidio_regresar - datetime_empezo_explorar) / 4);
                int falta = (datetime_decidio_regresar + mitad - currenttime);
                num_segundos = Mathf.FloorToInt(falta / segundos_por_evento);
            }
            // The cap of 3200 events covers at most 32000 seconds of absence.
            if (num_segundos > eventos_maximo_posible)
                num_segundos = eventos_maximo_posible;

            for (int x = 0; x < num_segundos; x++)
            {
                // Each simulated event is stamped from the moment of the last login, 10 seconds
                // apart.
                int momento_determinado = (datetime_ultimo_login - datetime_empezo_explorar) + (x * segundos_por_evento);
                string evento = EventoGenerado(momento_determinado);

                // Only the last 80 events are logged. With 100 events, that means x from 21 to 99.
                // Events are also logged once life drops to 3 or below, so the lead-up to death is
                // always visible.
                if (num_segundos - x < eventos_border_1|| energia_explorador <= 3)
                    ExploradorLogger.explorator_add_line(evento, ExplorerID);

                // Stops the replay on death. The update_main call below then sees zero life and
                // runs the death handling.
                if (energia_explorador <= 0)
                {
                    break;
                }
            }
            update_main();
            update_description_text();
            update_values_text();
        }
    }
    /// <summary>
    /// Rolls one action through ExplorerActions with the current totals, reads the outcome from
    /// ExplorerActions.myLastAction, adds it to the totals and saves it, and returns the log line
    /// with every gain or loss added.
    /// </summary>
    string EventoGenerado(int segundo_explorado)
    {
        // Spankys, hollow bullets and radar cells count together as the energy bonus passed to the
        // roll.
        int energyBonus = boy_spankys +boy_hollow + boy_radar;
        ExplorerActions.random_action(segundo_explorado, boy_coins, boy_gold, boy_energy, energyBonus, boy_dogs, boy_missiles);
        string evento = secondsToFormatEvents(segundo_explorado) + " " + ExplorerActions.myLastAction.title;
        if (ExplorerActions.myLastAction.coins > 0 || ExplorerActions.myLastAction.spankys > 0)
            Debug.Log("evento:" + evento + " coins:" + ExplorerActions.myLastAction.coins + " Spankys:" + ExplorerActions.myLastAction.spankys);
        if (ExplorerActions.myLastAction.coins > 0)
        {
            // Unity's integer Random.Range leaves out the upper bound. A cap of 10 gives 1 to 9,
            // and a cap of 1 gives 1.
            int amount = Random.Range(1, ExplorerActions.myLastAction.coins);
            boy_coins += amount;
            evento += ".^5" + LoadLanguage.gettext("Que suerte! he encontrado Dinero") + ":" + amount + "^2";
            PlayerPrefs.SetInt("boy_coins" + ExplorerID, boy_coins);
        }
        if (ExplorerActions.myLastAction.damageMax > 0)
        {
            int amount = Random.Range(1, ExplorerActions.myLastAction.damageMax);
            // Damage is halved and rounded down while returning, so a roll of 7 becomes 3.
            if (esta_volviendo)
                amount = Mathf.FloorToInt(amount * 0.5f);
            evento += ".^5" + LoadLanguage.gettext("Sufro") + " " + amount + " " + LoadLanguage.gettext("damage") + "^2";
            energia_explorador -= amount;
            PlayerPrefs.SetInt("boy_life" + ExplorerID, energia_explorador);
        }
        // Gold, spankys, bullets and radar cells are only gained while not returning. The last
        // three add their full amount, with no random roll.
        if (ExplorerActions.myLastAction.gold > 0 && !esta_volviendo)
        {
            int amount = Random.Range(1, ExplorerActions.myLastAction.gold);
            evento += ".^5" + LoadLanguage.gettext("He encontrado Oro") + " " + amount + "^2";
            boy_gold += amount;
            PlayerPrefs.SetInt("boy_gold" + ExplorerID, boy_gold);
        }
        if (ExplorerActions.myLastAction.spankys > 0 && !esta_volviendo)
        {
            int amount = ExplorerActions.myLastAction.spankys;
            evento += ".^5" + LoadLanguage.gettext("He encontrado Spankys") + " " + amount + "^2";
            boy_spankys += amount;
            PlayerPrefs.SetInt("boy_spankys" + ExplorerID, boy_spankys);
        }
        if (ExplorerActions.myLastAction.bullets > 0 && !esta_volviendo)
        {
            int amount = ExplorerActions.myLastAction.bullets;
            evento += ".^5" + LoadLanguage.gettext("He encontrado Hollow Bullets") + " " + amount + "^2";
            boy_hollow += amount;
            PlayerPrefs.SetInt("boy_hollow" + ExplorerID, boy_hollow);
        }
        if (ExplorerActions.myLastAction.radar > 0 && !esta_volviendo)
        {
            int amount = ExplorerActions.myLastAction.radar;
            evento += ".^5" + LoadLanguage.gettext("He encontrado Celulas de Radar") + " " + amount + "^2";
            boy_radar += amount;
            PlayerPrefs.SetInt("boy_radar" + ExplorerID, boy_radar);
        }
        // Dogs and missiles have no returning check and use the same random range as coins.
        if (ExplorerActions.myLastAction.dogs > 0)
        {
            int amount = Random.Range(1, ExplorerActions.myLastAction.dogs);
            evento += ".^5" + LoadLanguage.gettext("He encontrado Perros de ayuda") + " " + amount + "^2";
            boy_dogs += amount;
            PlayerPrefs.SetInt("boy_dogs" + ExplorerID, boy_dogs);
        }
        if (ExplorerActions.myLastAction.missil > 0)
        {
            int amount = Random.Range(1, ExplorerActions.myLastAction.missil);
            evento += ".^5" + LoadLanguage.gettext("He encontrado Misiles de Bazooka") + " " + amount + "^2";
            boy_missiles += amount;
            PlayerPrefs.SetInt("boy_missiles" + ExplorerID, boy_missiles);
        }
        if (ExplorerActions.myLastAction.energy > 0)
        {
            // Energy always grows by exactly one, whatever the action's value.
            int amount = 1;
            evento += ".^5" + LoadLanguage.gettext("He encontrado Energia") + " " + amount + "^2";
            boy_energy += amount;
            PlayerPrefs.SetInt("boy_energy" + ExplorerID, boy_energy);
        }
        return evento;
    }

    /// <summary>
    /// Puts the whole log for this explorer into the text mesh, resizes the scroll area to the text
    /// height with a minimum of 20, and jumps to the bottom. It only jumps when the player was
    /// already near the bottom or the content is still short.
    /// </summary>
    void update_description_text()
    {
        string stringtxt = ExploradorLogger.loggertxt(ExplorerID);
        descriptionexploration_text.text = stringtxt;
        descriptionexploration_text.Commit();

        if (myscrollarea.isActiveAndEnabled) {
            Vector3 bounds = descriptionexploration_text.GetEstimatedMeshBoundsForString(stringtxt).size;
            float contentHeight = bounds.y;
            myscrollarea.ContentLength = Mathf.Max(20f, contentHeight);

            if (update_scroll || myscrollarea.ContentLength < 80f)
            {
                myscrollarea.SetScrollPercentWithoutEvent(1f);
            }
        }
    }
    /// <summary>
    /// Same resize as update_description_text, but it always jumps to the bottom. It is used when
    /// the window opens or the explorer changes.
    /// </summary>
    void update_scrollArea()
    {
        if (myscrollarea.isActiveAndEnabled) {
            string stringtxt = ExploradorLogger.loggertxt(ExplorerID);
            Vector3 bounds = descriptionexploration_text.GetEstimatedMeshBoundsForString(stringtxt).size;
            float contentHeight = bounds.y;
            myscrollarea.ContentLength = Mathf.Max(20f, contentHeight);
            myscrollarea.SetScrollPercentWithoutEvent(1f);
        }
    }
    /// <summary>
    /// Set by check_scroll from the scroll position. It stops new log lines from pulling the view
    /// away while the player reads older lines.
    /// </summary>
    bool update_scroll = true;
    /// <summary>
    /// Above 80% scrolled counts as following the newest lines.
    /// </summary>
    void check_scroll()
    {
        if (myscrollarea.isActiveAndEnabled) {
            if (myscrollarea.Value > 0.8f)
                update_scroll = true;
            else
                update_scroll = false;
        }
    }

    /// <summary>
    /// Runs once per second while a countdown matters. It sets the title and buttons for the
    /// current state, finishes the return trip, redraws the health bar, handles death the first
    /// time life reaches zero, and runs the 30-second resurrection countdown.
    /// </summary>
    void update_main()
    {
        int currenttime = (int)ConvertTime.convert_seconds(System.DateTime.Now);
        int input_time = currenttime - datetime_empezo_explorar;

        if (esta_explorando && !esta_volviendo)
        {
            maintitle_text.text = LoadLanguage.gettext("Explorando durante") + " " + secondsToFormatTitle(input_time);
            if (btn_explorar.activeSelf)
                btn_explorar.SetActive(false);
            if (!btn_regresar.activeSelf)
                btn_regresar.SetActive(true);
            if (btn_recoger.activeSelf)
                btn_recoger.SetActive(false);
        }
        else if (esta_explorando && esta_volviendo)
        {
            // The return trip takes one eighth of the time spent outbound. Leaving at 1000 and
            // turning back at 1800 means arrival at 1900.
            int input_time_2 = datetime_decidio_regresar + Mathf.FloorToInt((datetime_decidio_regresar - datetime_empezo_explorar) / 8) - currenttime;
            maintitle_text.text = LoadLanguage.gettext("Regresando en") + " " + secondsToFormatTitle(input_time_2);
            // On arrival, the repeating timer stops, the explorer becomes idle with loot waiting,
            // and only the collect button is left.
            if (input_time_2<=0)
            {
                CancelInvoke("update_main");
                maintitle_text.text = LoadLanguage.gettext("Has llegado a salvo!");
                maintitle_text.Commit();
                // The stamp is the arrival moment relative to departure. At now = 1905 with
                // input_time_2 = -5, it is 905 - 5 = 900.
                addevent(LoadLanguage.gettext("Por fin he llegado, creia que no llegaria nunca"), currenttime - datetime_empezo_explorar + input_time_2);
                is_recogerpremio = true;
                PlayerPrefs.SetInt("boy_recogerpremio" + ExplorerID, 1);
                esta_explorando = false;
                esta_volviendo = false;

                update_human_body();

                if (btn_explorar.activeSelf)
                    btn_explorar.SetActive(false);
                if (btn_regresar.activeSelf)
                    btn_regresar.SetActive(false);
                if (!btn_recoger.activeSelf)
                    btn_recoger.SetActive(true);
            }
            else
            {
                if (btn_explorar.activeSelf)
                    btn_explorar.SetActive(false);
                if (btn_regresar.activeSelf)
                    btn_regresar.SetActive(false);
                if (btn_recoger.activeSelf)
                    btn_recoger.SetActive(false);
            }
        }
        else if (!esta_explorando && !esta_volviendo)
        {
            // Loot waiting after a reload: timers stop and only collect is offered until
            // recoger_recompensas resets the explorer.
            if (is_recogerpremio && !is_dead)
            {
                CancelInvoke("update_main");
                CancelInvoke("addevent");
                maintitle_text.text = LoadLanguage.gettext("Has llegado a salvo!");
                if (btn_explorar.activeSelf)
                    btn_explorar.SetActive(false);
                if (btn_regresar.activeSelf)
                    btn_regresar.SetActive(false);
                if (!btn_recoger.activeSelf)
                    btn_recoger.SetActive(true);


            }
            else if (!is_recogerpremio && !is_dead)
            {
                maintitle_text.text = LoadLanguage.gettext("Esperando a salir");
                if (!btn_explorar.activeSelf)
                    btn_explorar.SetActive(true);
                if (btn_regresar.activeSelf)
                    btn_regresar.SetActive(false);
                if (btn_recoger.activeSelf)
                    btn_recoger.SetActive(false);

            }

        }

        // Bar width scales life to 255 units with integer maths and never goes below 1. For
        // example, 40 life gives a width of 102.
        energia_explorador_sprite.dimensions = new Vector2(Mathf.Max(1, energia_explorador * 255 / 100), 32f);
        barralife_text.text = energia_explorador + "/100";
        barralife_text.Commit();

        // Death overrides whatever title and buttons the state branches above set.
        if (energia_explorador <= 0)
        {
            energia_explorador_sprite.color = new Color(1f, 0f, 0f, 1f);
            maintitle_text.text = LoadLanguage.gettext("Has muerto por el camino!");
            if (!btn_close.activeSelf)
                btn_close.SetActive(true);
            if (btn_explorar.activeSelf)
                btn_explorar.SetActive(false);
            if (btn_regresar.activeSelf)
                btn_regresar.SetActive(false);
            if (btn_recoger.activeSelf)
                btn_recoger.SetActive(false);
                        

            // Runs once per death: saves the dead flag, clears any waiting loot and stores a
            // resurrection time 30 seconds from now.
            if (!is_dead)
            {
                is_dead = true;
                anim.SetBool("isZombie", true);
                anim.SetBool("isRunning", false);
                CancelInvoke("addevent");
                PlayerPrefs.SetInt("boy_isdead" + ExplorerID, 1);
                is_recogerpremio = false;
                PlayerPrefs.SetInt("boy_recogerpremio" + ExplorerID, 0);

                int tiempo = (int)ConvertTime.convert_seconds(System.DateTime.Now.AddSeconds(30));
                PlayerPrefs.SetInt("boy_resucita" + ExplorerID, tiempo);
            }

        }
        else
        {
            energia_explorador_sprite.color = new Color(0f, 1f, 0f, 1f);
            if (anim.isActiveAndEnabled)
                anim.SetBool("isZombie", false);
        }

        // When the stored resurrection time has passed, the explorer is reset and Starting loads
        // it again as idle. A missing key gives a negative remainder and leads straight to the
        // reset.
        if (is_dead)
        {
            int input_time3 = PlayerPrefs.GetInt("boy_resucita" + ExplorerID, 0) - currenttime;
            if (input_time3 > 0)
            {
                maintitle_text.text = LoadLanguage.gettext("Proximo explorador en") + " " + input_time3 + " " + LoadLanguage.gettext("segundos");
                maintitle_text.Commit();
            }
            else
            {
                reset_datos_explorador();
                Starting();
            }
        }

        maintitle_text.Commit();




    }

    /// <summary>
    /// Each loot type shows its count, or an empty label with its icon dimmed to 25% alpha when the
    /// count is zero or below.
    /// </summary>
    void update_values_text()
    {
        if (boy_coins > 0)
        {
            valuetxt_coins.text = boy_coins + "";
            icon_money.color = new Color(1f, 1f, 1f, 1.0f);
        }
        else
        {
            valuetxt_coins.text = "";
            icon_money.color = new Color(1f, 1f, 1f, 0.25f);
        }
        valuetxt_coins.Commit();

        if (boy_gold > 0)
        {
            valuetxt_gold.text = boy_gold + "";
            icon_gold.color = new Color(1f, 1f, 1f, 1.0f);
        }
        else
        {
            valuetxt_gold.text = "";
            icon_gold.color = new Color(1f, 1f, 1f, 0.25f);
        }
        valuetxt_gold.Commit();

        if (boy_spankys > 0)
        {
            valuetxt_spankys.text = boy_spankys + "";
            icon_spankys.color = new Color(1f, 1f, 1f, 1.0f);
        }
        else
        {
            valuetxt_spankys.text = "";
            icon_spankys.color = new Color(1f, 1f, 1f, 0.25f);
        }
        valuetxt_spankys.Commit();

        if (boy_hollow > 0)
        {
            valuetxt_hollow.text = boy_hollow + "";
            icon_hollow.color = new Color(1f, 1f, 1f, 1.0f);
        }
        else
        {
            valuetxt_hollow.text = "";
            icon_hollow.color = new Color(1f, 1f, 1f, 0.25f);
        }
        valuetxt_hollow.Commit();

        if (boy_radar > 0)
        {
            valuetxt_radar.text = boy_radar + "";
            icon_radar.color = new Color(1f, 1f, 1f, 1.0f);
        }
        else
        {
            valuetxt_radar.text = "";
            icon_radar.color = new Color(1f, 1f, 1f, 0.25f);
        }
        valuetxt_radar.Commit();

        if (boy_dogs > 0)
        {
            valuetxt_dogs.text = boy_dogs + "";
            icon_dogs.color = new Color(1f, 1f, 1f, 1.0f);
        }
        else
        {
            valuetxt_dogs.text = "";
            icon_dogs.color = new Color(1f, 1f, 1f, 0.25f);
        }
        valuetxt_dogs.Commit();

        if (boy_missiles > 0)
        {
            valuetxt_missiles.text = boy_missiles + "";
            icon_missiles.color = new Color(1f, 1f, 1f, 1.0f);
        }
        else
        {
            valuetxt_missiles.text = "";
            icon_missiles.color = new Color(1f, 1f, 1f, 0.25f);
        }
        valuetxt_missiles.Commit();

        if (boy_energy > 0)
        {
            valuetxt_energy.text = boy_energy + "";
            icon_energy.color = new Color(1f, 1f, 1f, 1.0f);
        }
        else
        {
            valuetxt_energy.text = "";
            icon_energy.color = new Color(1f, 1f, 1f, 0.25f);
        }
        valuetxt_energy.Commit();

    }



    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// Refreshes every ui_consumibles in the scene so the new consumable totals show at once.
    /// </summary>
    void update_consumibles_ui()
    {
        ui_consumibles[] list = FindObjectsOfType<ui_consumibles>();
        foreach (ui_consumibles ui in list)
        {
            if (ui)
                ui.update_values();
        }
    }
    /// <summary>
    /// Pays out the explorer's loot: coins and gold through their controllers, consumables added to
    /// their saved totals, and energy into hearts. It then wipes the loot and closes the window.
    /// </summary>
    public void recoger_recompensas()
    {
        //** GANANCIA DE COINS Y GOLD EN MONEDERO **///
        if (boy_coins > 0)
        {
            moneycontrol coins = FindObjectOfType<moneycontrol>();
            if (coins)
            {
                coins.sumacoins(boy_coins, true);
            }
        }
        if (boy_gold > 0)
        {
            goldcontrol gold = FindObjectOfType<goldcontrol>();
            if (gold)
            {
                gold.sumacoins(boy_gold, true);
            }
        }

        //** GANANCIA DE WEAPONS,STONES,CELLS & SKULLS ****///
        if (boy_hollow > 0)
        {
            int actual_hollow = SaveLoadData.loadInt("bullets_hollow", 0);
            actual_hollow = actual_hollow + boy_hollow;
            SaveLoadData.saveInt("bullets_hollow", actual_hollow, false);
            update_consumibles_ui();
        }

        if (boy_dogs > 0)
        {
            int actual_dogs = SaveLoadData.loadInt("dogs_received", 0);
            actual_dogs = actual_dogs + boy_dogs;
            SaveLoadData.saveInt("dogs_received", actual_dogs, false);
            update_consumibles_ui();
        }

        if (boy_missiles > 0)
        {
            int actual_missiles = SaveLoadData.loadInt("missiles", 0);
            actual_missiles = actual_missiles + boy_missiles;
            SaveLoadData.saveInt("missiles", actual_missiles,true);
            update_consumibles_ui();
        }

        if (boy_radar > 0)
        {
            int actual_radar = SaveLoadData.loadInt("radarcells", 0);
            actual_radar = actual_radar + boy_radar;
            SaveLoadData.saveInt("radarcells", actual_radar, false);
            update_consumibles_ui();
        }

        if (boy_spankys > 0)
        {
            int actual_spankys = SaveLoadData.loadInt("spankys", 0);
            actual_spankys = actual_spankys + boy_spankys;
            SaveLoadData.saveInt("spankys", actual_spankys, false);
            update_consumibles_ui();
        }

        if (boy_energy > 0)
        {
            HeartsControl heart = FindObjectOfType<HeartsControl>();
            
            if (heart)
            {
                // Energy that fits under the heart maximum is added directly. With max 5, 3
                // current hearts and 4 energy, hearts are filled to 5 and the 2 left over are
                // added to heartGift.
                if (heart.actual_hearts + boy_energy <= heart.maxHearts)
                {
                    heart.update_hearts(heart.actual_hearts + boy_energy);
                }
                else
                {
                    int repairs = boy_energy - (heart.maxHearts - heart.actual_hearts);
                    // A stored negative heartGift is treated as zero before the overflow is added.
                    int guardadaheartGift = Mathf.Max(0, PlayerPrefs.GetInt("heartGift", 0));
                    guardadaheartGift += repairs;
                    heart.update_hearts(heart.maxHearts);
                    PlayerPrefs.SetInt("heartGift", guardadaheartGift);
                }


            }
        }

        //** RESETEO DE VALORES *****////////////
        reset_datos_explorador();
        // After the reset just above, Starting loads the explorer as idle and shows the Explore
        // button again, so the loot cannot be collected twice.
        Starting();

        close();
    }

    /// <summary>
    /// Only an outbound explorer can turn back. Setting esta_volviendo also ends the random
    /// addevent chain at its next call, and saving the return time lets recuperar_datos_explorador
    /// restore the returning state.
    /// </summary>
    public void regresar()
    {
        if (esta_explorando && !esta_volviendo)
        {
            addevent("^5" + LoadLanguage.gettext("Vuelvo a casa!") + "^2", -1);
            esta_volviendo = true;
            datetime_decidio_regresar = (int)ConvertTime.convert_seconds(System.DateTime.Now);
            PlayerPrefs.SetInt("boy_returntime" + ExplorerID, datetime_decidio_regresar);

            update_human_body();
            update_main();
        }
    }
    /// <summary>
    /// Swaps the detail window back for the banner and clears the global window flag set by
    /// OpenMainWindow.
    /// </summary>
    public void close()
    {
        mainWindow.SetActive(false);
        obj_banner.SetActive(true);
        DeadHunter.is_ui_window_opened = false;

        if (anim_banner.isActiveAndEnabled)
            anim_banner.SetBool("isRunning", true);
    }

    /// <summary>
    /// A saved per-explorer countdown that starts at 30 and goes down once per second through
    /// Invoke. Because each step is saved, the count carries over restarts. At zero it resets the
    /// explorer and calls Starting.
    /// </summary>
    void check_enviar_nuevo_explorador()
    {
        int errorTimerExplorador = PlayerPrefs.GetInt("chkNE" + ExplorerID, 30);
        if (errorTimerExplorador > 0)
        {
            errorTimerExplorador--;
            PlayerPrefs.SetInt("chkNE" + ExplorerID, errorTimerExplorador);
            Invoke("check_enviar_nuevo_explorador", 1f);
            maintitle_text.text = LoadLanguage.gettext("Proximo explorador en") + " " + errorTimerExplorador + " " + LoadLanguage.gettext("segundos");
            maintitle_text.Commit();
        }
        else
        {
            reset_datos_explorador();
            Starting();
        }
    }

    /// <summary>
    /// Splits seconds into hours, minutes and seconds with integer division, so 3725 becomes
    /// 1:02:05'.
    /// </summary>
    string secondsToFormatTitle(int segundos)
    {
        int hours = Mathf.FloorToInt(segundos / 3600);
        int minutes = Mathf.FloorToInt((segundos - (hours * 3600)) / 60);
        int seconds = Mathf.FloorToInt(segundos - ((hours * 3600) + (minutes * 60)));

        return hours.ToString("D1") + ":" + minutes.ToString("D2") + ":" + seconds.ToString("D2") + "'";
    }

    /// <summary>
    /// Same format as secondsToFormatTitle, used for the time stamps on log lines.
    /// </summary>
    string secondsToFormatEvents(int segundos)
    {
        int hours = Mathf.FloorToInt(segundos / 3600);
        int minutes = Mathf.FloorToInt((segundos - (hours * 3600)) / 60);
        int seconds = Mathf.FloorToInt(segundos - ((hours * 3600) + (minutes * 60)));

        return hours.ToString("D1") + ":" + minutes.ToString("D2") + ":" + seconds.ToString("D2") + "'";
    }



}
