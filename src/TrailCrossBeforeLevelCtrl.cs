/*
 * Runs the pre-level intro screen. Awake swaps the zombie camera for a broken-screen object in
 * mission type 3. Start finds the fire controller, mutant spawner and cameras, turns the GUI and
 * player cameras off, builds a title and subtitle from the mission type, sets the weather icon and
 * picks a target zombie. startGame, then startGame2 half a second later, turn the cameras back on,
 * start auto-fire and destroy this object, so the intro runs once per level.
 */
using System;
using UnityEngine;

public class TrailCrossBeforeLevelCtrl : MonoBehaviour
{
	public AutoFireCS autofire;

	/// <summary>
	/// Found in Start; its zombiesObjetive list supplies both the selected zombie and the camera
	/// jumps.
	/// </summary>
	private createmutantes creamutantes;

	public GameObject CameraUI;

	public Camera CameraPlayer;

	public Transform camerarenderreference;

	public RenderTexture myrt;

	private Transform zombieseleccionado;

	public tk2dBaseSprite button_start;

	public BoxCollider button_start_collider;

	public GameObject cameraZombie;

	public GameObject BrokenScreen;

	public GameObject reward_obj;

	public GameObject record_obj;

	public bool isrecordvideo;

	public GameObject recordvideo_ON;

	public GameObject recordvideo_OFF;

	public tk2dSprite weather_sprite;

	public TrailCrossBeforeLevelCtrl()
	{
	}

	private void activeButton()
	{
		this.button_start.color = Color.white;
		this.button_start_collider.enabled = true;
	}

	/// <summary>
	/// Runs before Start, so the swap is in place before the first frame.
	/// </summary>
	private void Awake()
	{
		if (LoadMission.mission_type == 3)
		{
			this.cameraZombie.SetActive(false);
			this.BrokenScreen.SetActive(true);
		}
	}

	/// <summary>
	/// Flips the recording flag and swaps which ON/OFF indicator is shown.
	/// </summary>
	private void press_record()
	{
		if (this.isrecordvideo)
		{
			this.recordvideo_OFF.SetActive(true);
			this.recordvideo_ON.SetActive(false);
			this.isrecordvideo = false;
			return;
		}
		this.recordvideo_OFF.SetActive(false);
		this.recordvideo_ON.SetActive(true);
		this.isrecordvideo = true;
	}

	/// <summary>
	/// Stops the camera jumps first. If a CameraBlack object exists, its fade starts through a
	/// message; in both cases startGame2 follows after 0.5 s.
	/// </summary>
	private void startGame()
	{
		base.CancelInvoke("update_cam");
		float single = 0.5f;
		GameObject gameObject = GameObject.Find("CameraBlack");
		if (gameObject)
		{
			gameObject.SendMessage("activar", SendMessageOptions.DontRequireReceiver);
			base.Invoke("startGame2", single);
			return;
		}
		base.Invoke("startGame2", single);
	}

	/// <summary>
	/// Called through Invoke by name, so renaming it breaks startGame.
	/// </summary>
	private void startGame2()
	{
		this.CameraUI.SetActive(true);
		this.CameraPlayer.enabled = true;
		this.autofire.startgame();
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Start()
	{
		// FindObjectOfType returns null when these are missing and the next call throws, so the
		// gameplay scene must contain them.
		this.autofire = UnityEngine.Object.FindObjectOfType<AutoFireCS>().GetComponent<AutoFireCS>();
		this.creamutantes = UnityEngine.Object.FindObjectOfType<createmutantes>().GetComponent<createmutantes>();
		this.CameraUI = GameObject.Find("CameraGUI");
		this.CameraPlayer = GameObject.Find("CameraPlayer").GetComponent<Camera>();
		this.CameraUI.SetActive(false);
		this.CameraPlayer.enabled = false;
		string empty = string.Empty;
		string str = string.Empty;
		int missionType = LoadMission.mission_type;
		// Type 2 shows a superzombie title; the subtitle is empty when the superzombie id is 0.
		if (missionType == 2)
		{
			empty = string.Concat(LoadLanguage.gettext("SUPERZOMBIE'S DAY"), ": ", ZombiesNames.NombreDelZombie(LoadMission.mission_id_superzombie));
			if (LoadMission.mission_id_superzombie != 0)
			{
				str = LoadLanguage.gettext("misiontext1");
			}
			else
			{
				str = string.Empty;
			}
		}
		else if (missionType == 3)
		{
			// The type 3 title comes from secondary mission kinds 0 to 3; any other value leaves
			// it empty.
			switch (LoadMission.tipo3_mision_secundaria(LoadMission.mission_map, 3, LoadMission.number_mission))
			{
				case 0:
				{
					empty = LoadLanguage.gettext("WHERE ARE THE ZOMBIES");
					break;
				}
				case 1:
				{
					empty = LoadLanguage.gettext("HELICOPTER");
					break;
				}
				case 2:
				{
					empty = LoadLanguage.gettext("PARTY ZOMBIE");
					break;
				}
				case 3:
				{
					empty = LoadLanguage.gettext("SPEEDY ZOMBIE");
					break;
				}
			}
			// Uses the singular wording when the goal is exactly one zombie.
			if (LoadMission.mission_zombies_objetive != 1)
			{
				str = string.Concat(new object[] { LoadLanguage.gettext("KILL"), " ", LoadMission.mission_zombies_objetive, " ", LoadLanguage.gettext("ZOMBIESS") });
			}
			else
			{
				str = string.Concat(LoadLanguage.gettext("KILL"), " ", LoadLanguage.gettext("ONE ZOMBIE"));
			}
		}
		else if (missionType == 4)
		{
			// Loads weapons on demand so the lent weapon's name can be looked up.
			if (!WeaponsManager.weapons_loaded)
			{
				WeaponsManager.Load_armas();
			}
			empty = LoadLanguage.gettext("DAILY MISSION");
			str = WeaponsManager.arma_name[LoadMission.temporal_arma_cedida_id];
		}
		else if (missionType == 1)
		{
			empty = string.Concat(LoadLanguage.gettext("DAY"), " ", LoadMission.number_mission);
			// When more than one human death is allowed, the kill goal is replaced by a different
			// text.
			if (LoadMission.human_died_permitted <= 1)
			{
				if (LoadMission.mission_zombies_objetive != 1)
				{
					str = string.Concat(new object[] { LoadLanguage.gettext("KILL"), " ", LoadMission.mission_zombies_objetive, " ", LoadLanguage.gettext("ZOMBIESS") });
				}
				else
				{
					str = string.Concat(LoadLanguage.gettext("KILL"), " ", LoadLanguage.gettext("ONE ZOMBIE"));
				}
			}
			else
			{
				str = LoadLanguage.gettext("misiontext2");
			}
			this.weather_sprite.gameObject.SetActive(true);
			string str1 = LoadMission.weather;
			// sunny, rain and night select sprite ids 1, 0 and 2; any other weather hides the
			// icon.
			switch (str1)
			{
				case "sunny":
				{
					this.weather_sprite.spriteId = 1;
					break;
				}
				case "rain":
				{
					this.weather_sprite.spriteId = 0;
					break;
				}
				case "night":
				{
					this.weather_sprite.spriteId = 2;
					break;
				}
				default:
				{
					this.weather_sprite.gameObject.SetActive(false);
					break;
				}
			}
		}
		// An empty target list throws here, so the spawner must have filled it before Start.
		if (this.creamutantes.zombiesObjetive.Count <= 1)
		{
			this.zombieseleccionado = this.creamutantes.zombiesObjetive[0].transform;
		}
		else
		{
			this.zombieseleccionado = this.creamutantes.zombiesObjetive[UnityEngine.Random.Range(0, this.creamutantes.zombiesObjetive.Count - 1)].transform;
		}
		this.button_start.color = new Color(1f, 1f, 1f, 0.2f);
		this.button_start_collider.enabled = false;
		this.activeButton();
		// Hides the record control when show_everyplay is off.
		if (!DeadHunter.show_everyplay)
		{
			this.record_obj.SetActive(false);
		}
	}

	/// <summary>
	/// Moves the render reference to a target zombie and reschedules itself every 1.5 to 3.5
	/// seconds until startGame cancels it.
	/// </summary>
	private void update_cam()
	{
		this.camerarenderreference.position = this.creamutantes.zombiesObjetive[UnityEngine.Random.Range(0, this.creamutantes.zombiesObjetive.Count - 1)].transform.position;
		base.Invoke("update_cam", UnityEngine.Random.Range(1.5f, 3.5f));
	}

	private void Update()
	{
	}
}
