using System;
using System.Collections.Generic;
using UnityEngine;

public static class DeadHunter
{
	// build, services and switches
	public static string version = Application.version;
	// base URL of the shared-level service; callers append "levels/..." and "uploader_simple.php"
	public static string ZHunterEditorURL = ReadEditorURL();
	public static int ZHunterAssetBundleVersion = 1;
	// missions come from Resources (and a downloaded bundle first), not copies in the data folder
	public static bool MODE_LEVEL_LOADFROMRESOURCES = false;
	public static bool FirstLoadFromAssetBundle = true;
	public static bool SAVEDATA_ENCRYPTED = false;
	public static bool doBackup = false;
	public static bool sendGA = false;
	public static bool REGISTRY_METRICAS_LOCALLY = false;
	// switched off by IntroControl once their dates have passed
	public static bool ALLOW_LOGGER = true;
	public static bool ALLOW_M16GIFT = true;
	public static bool firstrun = false;

	// modes
	public static bool MODE_DEVELOPER = false;
	public static bool MODE_CUTSCENE = false;
	public static bool MODE_TRAILER = false;
	public static bool MODE_BONUS = false;
	public static bool MODE_EXTREME = false;
	public static bool MODE_EXTREMEv2 = false;
	public static bool show_MODE_EXTREME = false;
	public static bool MODE_SCENEPREVIEW = false;
	public static int SCENEPREVIEW = 0;
	public static bool MODE_LEVEL_EDITOR = false;
	public static bool MODE_LEVEL_LOCAL_EDITOR = false;
	public static bool MODE_LEVEL_TEST = false;
	public static bool MODE_TEST_LOCALMISSION = false;
	public static bool MODE_MULTIPLAYER = false;
	public static bool MODE_MULTIPLAYER_ISZOMBIE = false;
	public static int region_multiplayer = 0;

	// graphics: resolucion holds one of the calidad values (0 is the lowest)
	public static class calidad
	{
		public const int minimal = 0;
		public const int normal = 1;
	}
	public static class ResolutionGame
	{
		public const int High = 2;
	}
	public static int resolucion = calidad.minimal;
	public static bool show_shadows = false;
	public static bool show_GLOW_EFFECTS = true;
	public static bool show_HIGH_EFFECTS = false;
	public static bool show_SpecialEffectsFX = false;
	public static bool show_bloodfx = true;
	public static bool show_admob = false;
	public static bool show_everyplay = false;
	public static float multiplier_cam_size_aditional = 0.7f;
	public static int maxFramesPerSecond = 60;
	public static float TimeScaleGame = 1f;
	public static float SpeedSlowMotions = 0.4f;

	// sound and controls (defaults as the prefs' defaults)
	public static float music_volumen = 0.15f;
	public static float effects_volumen = 1f;
	public static int ejes = 1;
	public static float move_sensibilidad_min = 1f;
	public static float move_sensibilidad_scalon = 0.5f;
	public static float move_sensibilidad_default = 3f;

	// UI state and navigation
	public static bool is_ui_window_opened = false;
	public static bool open_ui_options = false;
	public static bool press_android_button = false;
	public static bool nopausestatus = false;
	public static string ultima_pantalla_visitada = "";
	public static int tutorial_status = 0;
	public static int show_note_unlocked = 0;
	public static int lastTipNumber = 19;
	public static bool HasPassFirstPreviewScene = false;
	public static bool hasPassFirstPreviewSceneThisRunTime = false;
	public static bool HasPassFirstWeaponTrialScene = false;
	public static int partidasjugadas = 0;
	public static bool downloadFromURL = false;
	public static string URLLevel = "";
	public static string TestScene = "";

	// shop and purchases
	public static int shop_show_id_weapon = 0;
	public static bool shop_show_best_weapon = false;
	public static int shop_pack_consumibles_count = 10;	// items a consumable pack adds (the dogs pack adds 20)
	public static bool openIAPforOffer = false;
	public static string lastIAPPurchased = string.Empty;
	public static bool hasupdateeweapon = false;
	public static int heart_every_minutes = 10;	// the double pack lowers it to 5
	public static int multiplier_coins = 1;
	public static int multiplier_secretbox = 1;
	public static int counter_show_offer_powerups = 0;
	public static int starterpackSecondsAvailable = 7200;
	public static int contadorsegundosjugados = 0;
	public static string missiontoshowstarterpack = "";
	public static bool starterlastopportunidad = false;
	public static int initial_spankys = 0;
	public static int initial_bullets_hollow = 0;
	public static int initial_radarcells = 0;

	// weapon limits: upgrade levels run 0..num_max_status; zoom shows as (zoom_max_value - zoom) * 0.5
	public static int num_max_status = 4;
	public static float zoom_max_value = 60f;
	public static float stability_max_value = 8f;

	// missions
	public static int numero_regiones = 5;
	public static int ultimo_id_superzombie = 38;
	public static int nivel_id_completado = 0;
	public static float multiplicador_rank = 1f;
	public static float factor_damage_objetive = 1f;
	public static float multiplicador_potencia_misionessecundarias = 1f;
	public static int not_recomended_requeriments_weapon = 0;
	public static int partidas_multiplo_daily_weapons = 5;
	public static int secondsNextDaily = 86400;
	public static int zombie_permitted_inRoom = 0;
	public static bool es_arma_cedida = false;
	// how long a dog holds the zombie it bites, and a spanky or a radar cell lasts (seconds)
	public static float action_dog_time = 5f;
	public static float tiempo_para_consumibles = 10f;
	public static float time_to_destroy_zombies_fired = 0f;

	// match state, cleared by resetgamevalues (1 set up, 2 running, 99 paused)
	public static int status_game = 0;
	public static int zombies_objetivo = 0;
	public static int zombies_died = 0;
	public static int humanos_alcanzados = 0;
	public static int headshots = 0;
	public static int safehumans = 0;
	public static int disparos = 0;
	public static int money_objetivo = 0;
	public static int secretbox_dinero_conseguido = 0;
	public static bool iscompleted = false;
	public static bool has_disparado_humano = false;
	public static bool iszoom = false;
	public static bool CriticalHit = false;
	public static string ultimo_zombie = "";

	// match rewards
	public static int money_for_each_extra = 0;
	public static int money_for_headshot = 0;
	// the secret box's draws: reward types (0 money, 1 gold, 2 spankys, 3 hollow, 4 radar, 5 dog; the
	// last entry is never drawn), money (some negative; the last never drawn) and the other amounts
	public static int[] secretbox_master_types_series = new int[] { 0, 0, 0, 0, 1, 2, 3, 4, 5, 0 };
	public static int[] secretbox_money_values = new int[] { 25, 50, 50, 75, 100, -25, -50, 150 };
	public static int[] secretbox_max_other = new int[] { 1, 1, 2, 3 };

	// daily rewards; the day turns at hour_daily:minutes_daily
	public static int actualday = 0;
	public static int dayslogged = 0;
	public static bool show_daily_reward = false;
	public static bool new_daily_reward_shown = false;
	// the old daily reward, by days since install (later days get the last): type 1 coins, 2 gold,
	// 3 spankys, 4 hollow bullets, 5 radar cells, 6 dogs; value the amount
	public static int[] daily_reward_type = new int[] { 1, 1, 2, 3, 4, 5, 6 };
	public static int[] daily_reward_value = new int[] { 500, 500, 10, 3, 3, 3, 1 };
	public static int hour_daily = 6;
	public static int minutes_daily = 0;

	// notifications and push gifts
	public static bool ALLOW_NOTIFICATIONS = true;
	public static bool allow_temp_notifications = true;
	public static List<string> notif_id = new List<string>();
	public static List<int> notif_upgrade_weapon = new List<int>();
	public static List<string> notif_upgrade_mejoraname = new List<string>();
	public static List<string> notif_upgrade_mejoraarmaname = new List<string>();
	public static string PUSH_GIFT = "";
	public static bool PUSH_active = false;
	public static string push_message_id = "";
	public static string push_message_description = "";
	public static bool push_message_opened = false;

	// Facebook dogs and gifts (seconds between dogs)
	public static int OneDogEverySeconds = 0;
	public static int GetOneDogEverySeconds = 0;
	public static int RequestOneDogEverySeconds = 0;
	public static int max_dogs_received_facebook_each_time = 0;
	public static int gold_for_login_facebook = 0;
	public static int dogs_for_login_facebook = 0;

	// be-a-zombie mode
	public static int counter_playbeZombie = 0;

	public static void resetgamevalues()
	{
		status_game = 0;
		zombies_objetivo = 0;
		zombies_died = 0;
		humanos_alcanzados = 0;
		headshots = 0;
		safehumans = 0;
		disparos = 0;
		money_objetivo = 0;
		secretbox_dinero_conseguido = 0;
		iscompleted = false;
		has_disparado_humano = false;
		iszoom = false;
		CriticalHit = false;
		ultimo_zombie = "";
	}

	static string ReadEditorURL()
	{
		string url = Environment.GetEnvironmentVariable("GAME_EDITOR_URL");
		return string.IsNullOrEmpty(url) ? "http://127.0.0.1/" : url;
	}
}
