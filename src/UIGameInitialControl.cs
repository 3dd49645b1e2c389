/*
 * Drives the pre-mission screen. Start turns off the game UI and player cameras and fills the
 * title, objective and reward texts from LoadMission according to mission type. It then picks an
 * objective zombie and enables the start button. startGame triggers CameraBlack if it exists.
 * After 0.5 s, startGame2 turns both cameras back on, starts AutoFireCS and destroys this object.
 */
using UnityEngine;

/// <summary>
/// When user has started the initial game
/// Call when start:
/// 1. Set mission name
/// 2. Disabled cameraUIGAME the camera in game starting has his own camera
/// 3. Disabled cameraPLAYERS the camera in game starting has his own camera
/// </summary>


public class UIGameInitialControl : MonoBehaviour {
    public AutoFireCS autofire;
    createmutantes creamutantes;
    public GameObject CameraUI;
    public Camera CameraPlayer;
    public Transform camerarenderreference;
    public tk2dTextMesh description_mission_text;
    public tk2dTextMesh description_mission_text2;
    public tk2dTextMesh reward_mission_text;
    public RenderTexture myrt;
    Transform zombieseleccionado;
	public tk2dBaseSprite button_start;
	public BoxCollider button_start_collider;
    public GameObject cameraZombie;
    public GameObject BrokenScreen;
    public tk2dTextMesh title_region;
    public GameObject reward_obj;
    public GameObject record_obj;
    
    public bool isrecordvideo;
    public GameObject recordvideo_ON;
    public GameObject recordvideo_OFF;

    public tk2dSprite weather_sprite;
	// Use this for initialization


	void Awake () {
		// Runs in Awake, so type 3 swaps the zombie camera for BrokenScreen before any Start runs.
		if (LoadMission.mission_type == 3) {
			cameraZombie.SetActive(false);
			BrokenScreen.SetActive(true);
		}
	}
	void Start () {
		autofire = FindObjectOfType<AutoFireCS>().GetComponent<AutoFireCS>();
		creamutantes = FindObjectOfType<createmutantes>().GetComponent<createmutantes>();

		CameraUI = GameObject.Find("CameraGUI");
		CameraPlayer = GameObject.Find("CameraPlayer").GetComponent<Camera>();
		// Both are found by name before being switched off, because GameObject.Find skips inactive
		// objects. startGame2 needs these references to turn them back on.
		CameraUI.SetActive(false);
		CameraPlayer.enabled = false;

		// Set the description text mission
	

		string texto = string.Empty;
		string subtexto = string.Empty;

		switch (LoadMission.mission_type) {
		case 1:
			texto = LoadLanguage.gettext("DAY") + " " + LoadMission.number_mission;

			// When more than one human death is allowed, a generic text is shown. Otherwise the
			// kill count is shown: an objective of 1 gives the one-zombie text, and 5 gives KILL,
			// 5 and the plural text.
			if (LoadMission.human_died_permitted > 1)
				subtexto = LoadLanguage.gettext("misiontext2");
			else {
				if (LoadMission.mission_zombies_objetive == 1)
					subtexto = LoadLanguage.gettext("KILL") + " " + LoadLanguage.gettext("ONE ZOMBIE");
				else
					subtexto = LoadLanguage.gettext("KILL") + " " + LoadMission.mission_zombies_objetive + " " + LoadLanguage.gettext("ZOMBIESS");
			}

                // WEATHER
                weather_sprite.gameObject.SetActive(true);
                // Each known weather name selects a sprite id. Any other value hides the icon.
                switch (LoadMission.weather) {
                    case "sunny": weather_sprite.spriteId = 1; break;
                    case "rain": weather_sprite.spriteId = 0; break;
                    case "night": weather_sprite.spriteId = 2; break;
                    default: weather_sprite.gameObject.SetActive(false); break;
                }
			break;
		case 4: // es una daily mission
			// Weapons are loaded on demand so that arma_name can be indexed by the lent weapon's
			// id.
			if (!WeaponsManager.weapons_loaded) WeaponsManager.Load_armas();
			texto = LoadLanguage.gettext("DAILY MISSION");
			subtexto = WeaponsManager.arma_name[LoadMission.temporal_arma_cedida_id];
			break;
		case 3:
			// Values 0 to 3 select a title. Any other value leaves texto empty.
			int numerorandom = LoadMission.tipo3_mision_secundaria(LoadMission.mission_map, 3, LoadMission.number_mission);
			switch (numerorandom)
			{
			case 0:  texto = LoadLanguage.gettext("WHERE ARE THE ZOMBIES"); break;
			case 1:  texto = LoadLanguage.gettext("HELICOPTER"); break;
			case 2:  texto = LoadLanguage.gettext("PARTY ZOMBIE"); break;
			case 3:  texto = LoadLanguage.gettext("SPEEDY ZOMBIE");	 break;
			}

			if (LoadMission.mission_zombies_objetive == 1)
				subtexto = LoadLanguage.gettext("KILL") + " " + LoadLanguage.gettext("ONE ZOMBIE");
			else
				subtexto = LoadLanguage.gettext("KILL") + " " + LoadMission.mission_zombies_objetive + " " + LoadLanguage.gettext("ZOMBIESS");
			break;
		case 2:
			texto = LoadLanguage.gettext("SUPERZOMBIE'S DAY") + ": " + ZombiesNames.NombreDelZombie(LoadMission.mission_id_superzombie);
			// Superzombie id 0 leaves the second line empty.
			subtexto = LoadMission.mission_id_superzombie==0 ? string.Empty : subtexto = LoadLanguage.gettext("misiontext1");
			break;
		}

		description_mission_text.text = texto + string.Empty;
		// Commit is needed for tk2dTextMesh to rebuild with the new text.
		description_mission_text.Commit();
		description_mission_text2.text = subtexto + string.Empty;
		description_mission_text2.Commit();
		reward_mission_text.text = LoadMission.mission_reward + string.Empty;
		reward_mission_text.Commit();

		// Needs at least one objective zombie. With exactly one, index 0 is used.
		if (creamutantes.zombiesObjetive.Count > 1) 
			zombieseleccionado = creamutantes.zombiesObjetive[Random.Range(0, creamutantes.zombiesObjetive.Count-1)].transform;
		else
			zombieseleccionado = creamutantes.zombiesObjetive[0].transform;
		
		// The button starts dimmed and inactive. activeButton at the end of Start restores full
		// color and the collider.
		button_start.color = new Color(1,1,1,0.2f);
		button_start_collider.enabled  = false;
        title_region.text = LoadMission.actual_map_title;
        title_region.Commit();
        // In local test mode the map description replaces the title. Maps that are neither tested
        // nor user-made show their difficulty as the reward; all others hide the reward.
        if (DeadHunter.MODE_TEST_LOCALMISSION) {
            if (ServerMaps.local_map_selected != null) {
                title_region.text = ServerMaps.local_map_selected.description.ToUpper();
                title_region.Commit();
                if (!ServerMaps.local_map_selected.istestedOK && !ServerMaps.local_map_selected.iscreatedbyuser) {
                    reward_mission_text.text = (ServerMaps.local_map_selected.difficult * 1) + string.Empty;
                    reward_mission_text.Commit();
                }
                else {
                    reward_obj.SetActive(false);
                }
            }
        }
        activeButton();
        // The record toggle stays visible only when show_everyplay is set.
        if (!DeadHunter.show_everyplay) record_obj.SetActive(false);
	}
    /// <summary>
    /// Flips isrecordvideo and shows the matching ON or OFF icon.
    /// </summary>
    void press_record() {
        if (isrecordvideo) {
            recordvideo_OFF.SetActive(true);
            recordvideo_ON.SetActive(false);
            isrecordvideo = false;
        }
        else {
            recordvideo_OFF.SetActive(false);
            recordvideo_ON.SetActive(true);
            isrecordvideo = true;
        }
    }

	void activeButton()
	{
		button_start.color = Color.white;
		button_start_collider.enabled  = true;

	}
	// Update is called once per frame

	void update_cam() {
        // Moves the render reference to a random objective zombie and reschedules itself every 1.5
        // to 3.5 s until startGame cancels it.
        camerarenderreference.position = creamutantes.zombiesObjetive[ Random.Range(0, creamutantes.zombiesObjetive.Count-1) ].transform.position;
        Invoke("update_cam", Random.Range(1.5f, 3.5f));
	}
	void Update () {
        
    }
    void startGame()
    {
        // Stops the update_cam chain before this object is destroyed.
        CancelInvoke("update_cam");       
        float time = 0.5f;
        GameObject activecam = GameObject.Find("CameraBlack");
        if ((bool)activecam) {
            // DontRequireReceiver avoids an error if nothing handles activar. Both branches wait
            // the same 0.5 s.
            activecam.SendMessage("activar", SendMessageOptions.DontRequireReceiver);
            Invoke("startGame2", time);
        } else Invoke("startGame2", time);
    }
    void startGame2()
    {
        CameraUI.SetActive(true);
        CameraPlayer.enabled = true;
        autofire.startgame();
        Destroy(gameObject); 
    }

}
