/*
 * Loads a semicolon-separated weapons table into parallel static lists and derives the stats used
 * by the game, the shop and mission checks. Load_armas prefers an asset-bundle copy of the table
 * and falls back to the built-in resource, and parseWeapons fills one entry per line in every
 * list. The other methods read those lists by weapon id. They interpolate a stat between its base
 * and maximum column by upgrade level, pick levels or weapons that meet LoadMission's recommended
 * values, and build ZHunterWeapon objects or prefab instances. Load_armas must run before any
 * lookup, and id_arma_selected must hold a valid id before the "selected" methods run.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Apart from BuildCurrentWeaponSelected, every method is static, so all weapon data is shared
/// process-wide state rather than per-component state.
/// </summary>
public class WeaponsManager : MonoBehaviour {

	//Variables configuración armas donde recuperamos de external file
	public static bool weapons_loaded = false;
	/// <summary>
	/// These counters are rebuilt on each parse from the is_primary column: 0 counts as secondary,
	/// 1 as primary and 2 as consumable. A row with any other value is stored but counted in none
	/// of the three.
	/// </summary>
	public static int armas_primarias_total = 0;
	public static int armas_secundarias_total = 0;
	public static int armas_consumibles_total = 0;
	public static int id_arma_primaria = 0;												//guardamos el arma que hemos seleccionado antes de entrar en la misión id
	public static int id_arma_secundaria = 0;											//guardamos el arma que hemos seleccionado antes de entrar en la misión id
	/// <summary>
	/// The starting value of -1 is not a valid index. mejora_*_selected, update_parameters_selected
	/// and BuildCurrentWeaponSelected all index lists with it, so one of the update methods or the
	/// caller must set it first.
	/// </summary>
	public static int id_arma_selected = -1;											//guardamos el arma que hemos seleccionado para utilizarla en la corte actual
	/// <summary>
	/// After a parse that reaches the end of the table, this holds the number of lines read. If
	/// parsing throws first, it keeps its earlier value.
	/// </summary>
	public static int numWeapons = 14;													//numero de armas actual		
	
	public static List<int> orden_listado_arma;											//ordenacion de listado de arma
	
	/// <summary>
	/// All per-weapon lists below are parallel. Entry k of each list comes from line k of the
	/// table, and every lookup uses the weapon id as that position, so ids have to match row order.
	/// </summary>
	public static List<int> id_arma;													//cada arma tiene una id unica
	public static List<int> is_primary;													//Indica si es arma primaria
	public static List<string> arma_name;												//nombre del arma
	public static List<string> arma_prefab_name;										//nombre del prefab del arma
	/// <summary>
	/// Set per row by parseExtraParams. InstantiateWeapon uses it to choose between the asset
	/// bundle and Resources.
	/// </summary>
	public static List<bool> is_frombundle;

	/// <summary>
	/// Only the x component of these vectors enters the derived stability values and the stability
	/// requirement checks.
	/// </summary>
	public static List<Vector3> stability_amplitude;									//desviación provocada por el propio arma (vector3)
	public static List<Vector3> stability_amplitude_max;								//desviación provocada por el propio arma al maximo (vector3)	

	public static List<float> pulso;													//mientras mas alto, más tiempo desde el ultimo disparo hasta que vuelve a ponerse erratico el disparo

	public static List<float> zoom_max;													//zoom maximo
	public static List<float> zoom_min;													//zoom minimo

	public static List<int> bullets_max;												//capacidad de balas por cada arma
	public static List<int> bullets_max_max;											//capacidad de balas por cada arma al maximo
	public static List<float> time_next_fire;											//tiempo que tarda en disparar la proxima vez
	public static List<float> time_next_recarga;										//tiempo que tarda en recargar la proxima vez
	public static List<float> criticalhit_rate;											//numero de ocasiones de acertar el tiro crítico
	public static List<float> forceShoot;												//potencias de disparo / fuerza de disparo
																																					
	public static List<float> damageShoot;												//potencias del daño de cada arma en base a la técnica
	public static List<float> damageShoot_max;											//potencia máxima de daño del arma
	
	public static List<float> time_infrared_min;										//tiempo que tarda infrarojo en apagarse
	public static List<float> time_infrared_max;										//tiempo que tarda infrarojo en apagarse	
	
	public static List<int> has_mirilla_zoom;											//indica si tiene mirilla de zoom
	public static List<string> zoom_text; 												//listado de textos por cada pulsación del botón de zoom

	public static List<int> mejora_power_1; 											//mejoras asociadas a la potencia del arma 1
	public static List<int> mejora_power_2; 											//mejoras asociadas a la potencia del arma 2	
	public static List<int> mejora_power_3; 											//mejoras asociadas a la potencia del arma 3
	public static List<int> mejora_power_4; 											//mejoras asociadas a la potencia del arma 4	

	public static List<int> mejora_stability_1; 										//mejoras asociadas a la estabilidad del arma 1
	public static List<int> mejora_stability_2; 										//mejoras asociadas a la estabilidad del arma 2
	public static List<int> mejora_stability_3; 										//mejoras asociadas a la estabilidad del arma 3
	public static List<int> mejora_stability_4; 										//mejoras asociadas a la estabilidad del arma 4

	public static List<int> mejora_zoom_1; 												//mejoras asociadas al zoom del arma 1
	public static List<int> mejora_zoom_2; 												//mejoras asociadas al zoom del arma 2
	public static List<int> mejora_zoom_3; 												//mejoras asociadas al zoom del arma 3
	public static List<int> mejora_zoom_4; 												//mejoras asociadas al zoom del arma 4

	public static List<int> mejora_capacity_1; 											//mejoras asociadas a la capacidad del arma 1
	public static List<int> mejora_capacity_2; 											//mejoras asociadas a la capacidad del arma 2
	public static List<int> mejora_capacity_3; 											//mejoras asociadas a la capacidad del arma 3
	public static List<int> mejora_capacity_4; 											//mejoras asociadas a la capacidad del arma 4

	public static List<int> price; 														//precio sin mejorar del arma
	public static List<int> ismoneyorgold; 												//indicador si el precio está en oro o en monedas (1=money, 2=gold)

	public static List<string> weapon_description; 										//descripción de cada arma

	public static List<float> muzzle_offset; 											//indica la distancia que tiene que hacerse la iluminación
	public static List<int> automatic; 													//indica si es automatica o no
	public static List<int> tipo_recarga; 												//1=caja, 2=cartucho, 3=balin

	/// <summary>
	/// Holds either "0" or a dash-separated string whose first part is a region number.
	/// CheckRegionAvailability and GetWeaponRegion read only that first part.
	/// </summary>
	public static List<string> region_asociada; 										//indica si una región del mapa debe estar completada para tenerla
							
	/// <summary>
	/// BuildWeaponData uses the same time and gold columns for power, stability, zoom and capacity
	/// upgrades, so slot N costs the same in every category.
	/// </summary>
	public static List<int> upgrade_times_1; 											//indica el tiempo en segs de la mejora 1
	public static List<int> upgrade_times_2; 											//indica el tiempo en segs de la mejora 2
	public static List<int> upgrade_times_3; 											//indica el tiempo en segs de la mejora 3
	public static List<int> upgrade_times_4; 											//indica el tiempo en segs de la mejora 4
	
	public static List<int> upgrade_gold_1; 											//indica el oro necesario de la mejora 1
	public static List<int> upgrade_gold_2; 											//indica el oro necesario de la mejora 2
	public static List<int> upgrade_gold_3; 											//indica el oro necesario de la mejora 3
	public static List<int> upgrade_gold_4; 											//indica el oro necesario de la mejora 4

	//Variables armas del jugador
	public static int selected_status_upgrade_power = 0; 								//nivel de mejora de POTENCIA en el que nos encontramos
	public static int selected_status_upgrade_stability = 0; 							//nivel de mejora de ESTABILIDAD en el que nos encontramos
	public static int selected_status_upgrade_zoom = 0; 								//nivel de mejora de ZOOM en el que nos encontramos
	public static int selected_status_upgrade_capacity = 0; 							//nivel de mejora de CAPACIDAD en el que nos encontramos

	/// <summary>
	/// Filled by update_parameters_selected or update_parameters_arma_cedida. Each value is the
	/// base column moved toward its max column in proportion to the matching
	/// selected_status_upgrade_* level.
	/// </summary>
	public static float selected_actual_power; 											//potencia original + potencia adquirida
	public static float selected_actual_stability;										//estabilidad original + estabilidad adquirida
	public static float selected_actual_zoom;											//zoom original + zoom adquirido
	public static int selected_actual_capacity; 										//capacidad original + capacidad adquirida
	public static int selected_actual_automatic; 										//disparo automatico o no

	//Variables armas de la shop
	public static int shop_status_upgrade_power = 0; 									//nivel de mejora de POTENCIA en el que nos encontramos
	public static int shop_status_upgrade_stability = 0; 								//nivel de mejora de ESTABILIDAD en el que nos encontramos
	public static int shop_status_upgrade_zoom = 0; 									//nivel de mejora de ZOOM en el que nos encontramos
	public static int shop_status_upgrade_capacity = 0; 								//nivel de mejora de CAPACIDAD en el que nos encontramos

	/// <summary>
	/// Filled by update_parameters_shop or update_parameters_shop_for_offerts with the same
	/// interpolation as the selected_* values, so the shop can preview a weapon without touching
	/// the selected weapon's state.
	/// </summary>
	public static float shop_actual_power; 												//potencia original + potencia adquirirda
	public static float shop_actual_stability; 											//estabilidad original + estabilidad adquirida
	public static float shop_actual_zoom; 												//zoom original + zoom adquirido
	public static int shop_actual_capacity; 											//capacidad original + capacidad adquirida

	// Static methods
	public static void Load_armas() {

		// The table name is chosen from saved flags, and "nArm" wins because it is checked last.
		// For example, narmas=1 and nArm=1 give "armamento_new", narmas=1 alone gives "armamento",
		// and neither gives "armamento_old".
		string armfilename = "armamento_old";
		if (PlayerPrefs.GetInt ("narmas") == 1) armfilename = "armamento";
		if (PlayerPrefs.GetInt ("nArm", 0) == 1) armfilename = "armamento_new";

		Debug.Log ("LOAD ARMAS");
		//First try to load from asset bundle:
		AssetBundle assetBundle = AssetBundleLoaderManager.getAssetBundle (ServerWeaponsLoader.BUNDLE_NAME);
		TextAsset data = new TextAsset();
		bool shouldLoadFromResource = true;
		if (assetBundle) {
				TextAsset objdata = assetBundle.Load ("armamento", typeof(TextAsset)) as TextAsset;
				if (objdata && objdata.text.Length > 0) {
						// Only the second semicolon-separated field is checked; a bundle file
						// whose first row does not have "primary" there is ignored and the
						// built-in table is used instead. A text with no semicolon is ignored
						// the same way.
						string[] firstFields = objdata.text.Split (';');
						string firstLine = firstFields.Length > 1 ? firstFields [1] : "";
						if (firstLine == "primary") {
						Debug.Log ("Load_armas, CACHE ASSET BUNDLE:" + armfilename);	
						data = objdata as TextAsset;
						shouldLoadFromResource = false;
						}
				}
		}

		// Reached when there is no bundle, the bundle has no usable text, or its first row fails
		// the check above.
		if (shouldLoadFromResource) {
			data = Resources.Load (armfilename, typeof(TextAsset)) as TextAsset;
		}

		// Parse bundle/embedded asset
		try
		{
			// On success every list is rebuilt from data. Any parse error surfaces here as
			// ParsingWeaponException.
			parseWeapons(data);
		}
		catch(ParsingWeaponException e)
		{
			//If parsing failed downloaded bundle is corrupted -> rollback:
			Debug.LogError(e.Message + "Rolling back to built in version");
			// Re-reads the built-in table and parses it again before the bundle is unloaded. A
			// failure in this second parse is not caught here and propagates to the caller of
			// Load_armas.
			data = Resources.Load (armfilename, typeof(TextAsset)) as TextAsset;
			parseWeapons(data);
			AssetBundleLoaderManager.Unload(ServerWeaponsLoader.BUNDLE_NAME,true);
		}
	}

	/// <summary>
	/// Replaces all per-weapon lists with fresh ones and appends one entry per table line. Any
	/// exception inside the loop, such as a missing field or a non-numeric value, is rethrown as
	/// ParsingWeaponException. In that case, the lists already replaced keep whatever rows were
	/// added before the failing line.
	/// </summary>
	private static void parseWeapons(TextAsset data)
	{
		Stream stream = new MemoryStream(data.bytes); 
		
		// New lists are created instead of cleared ones, so a second call to Load_armas never
		// appends onto the previous table.
		id_arma = new List<int>();
		is_primary = new List<int>();
		arma_name = new List<string>();
		arma_prefab_name = new List<string>();
		is_frombundle = new List<bool>();
		
		stability_amplitude = new List<Vector3>();
		stability_amplitude_max = new List<Vector3>();
		
		pulso = new List<float>();
		
		zoom_max = new List<float>();
		zoom_min = new List<float>();
		
		bullets_max = new List<int>();
		bullets_max_max = new List<int>();
		time_next_fire = new List<float>();
		time_next_recarga = new List<float>();
		
		criticalhit_rate = new List<float>();	

		forceShoot = new List<float>();	
		
		damageShoot = new List<float>();	
		damageShoot_max = new List<float>();	
		
		time_infrared_min = new List<float>();	
		time_infrared_max = new List<float>();	
		
		has_mirilla_zoom = new List<int>();	
		zoom_text = new List<string>();
		
		mejora_power_1 = new List<int>();
		mejora_power_2 = new List<int>();
		mejora_power_3 = new List<int>();
		mejora_power_4 = new List<int>();
		
		mejora_stability_1 = new List<int>();
		mejora_stability_2 = new List<int>();
		mejora_stability_3 = new List<int>();
		mejora_stability_4 = new List<int>();
		
		mejora_zoom_1 = new List<int>();
		mejora_zoom_2 = new List<int>();
		mejora_zoom_3 = new List<int>();
		mejora_zoom_4 = new List<int>(); 
		
		mejora_capacity_1 = new List<int>();
		mejora_capacity_2 = new List<int>();
		mejora_capacity_3 = new List<int>();
		mejora_capacity_4 = new List<int>();
		

		upgrade_times_1 = new List<int>();
		upgrade_times_2 = new List<int>();
		upgrade_times_3 = new List<int>();
		upgrade_times_4 = new List<int>();					
		
		upgrade_gold_1 = new List<int>();
		upgrade_gold_2 = new List<int>();
		upgrade_gold_3 = new List<int>();
		upgrade_gold_4 = new List<int>();
		
		orden_listado_arma = new List<int>();
		ismoneyorgold = new List<int>();
		region_asociada = new List<string>();
		
		// Reset together with the lists, so that the counts always describe the table just parsed.
		armas_primarias_total = 0;
		armas_secundarias_total = 0;
		armas_consumibles_total = 0;

		price = new List<int>();	
		weapon_description = new List<string>();
		
		muzzle_offset = new List<float>();
		automatic = new List<int>();
		tipo_recarga = new List<int>();
		
		string line;
		
		try
		{
		// Disposing the reader at the end of the using block also disposes the MemoryStream it
		// wraps.
		using (StreamReader sr = new StreamReader(stream))
		{
			int ind=0;
			// Every line is treated as a weapon row. An empty line in the middle of the table
			// splits into a single empty field, int.Parse fails on it, and the whole parse is
			// rejected.
			while ((line = sr.ReadLine()) != null)
			{
				ind++;
			
				// Fixed columns are read by their WEAPON_PARAMS position. A row with fewer fields
				// than the highest position used throws IndexOutOfRangeException, which becomes
				// ParsingWeaponException.
				string[] weapondata = line.Split(';');

				id_arma.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.IDWEAPON]));
				int isprimary = int.Parse(weapondata[(int)WEAPON_PARAMS.IS_PRIMARY_OR_SECUNDARY]);
				is_primary.Add(isprimary);

				// The raw value is stored in is_primary before this switch, so later filters
				// compare against it directly.
				switch(isprimary){
				case 0:
					armas_secundarias_total++;
					break;
				case 1:
					armas_primarias_total++;
					break;
				case 2:
					armas_consumibles_total++;
					break;
				}

				arma_name.Add(weapondata[(int)WEAPON_PARAMS.NAME]);
				arma_prefab_name.Add(weapondata[(int)WEAPON_PARAMS.PREFAB_NAME]);
				
				// float.Parse here uses the current culture's number format, so the decimal
				// separator in the table must match it.
				stability_amplitude.Add(new Vector3(float.Parse(weapondata[(int)WEAPON_PARAMS.AMPLITUDE_X]),float.Parse(weapondata[(int)WEAPON_PARAMS.AMPLITUDE_Y]),float.Parse(weapondata[(int)WEAPON_PARAMS.AMPLITUDE_Z])));
				stability_amplitude_max.Add(new Vector3(float.Parse(weapondata[(int)WEAPON_PARAMS.AMPLITUDE_MAX_X]),float.Parse(weapondata[(int)WEAPON_PARAMS.AMPLITUDE_MAX_Y]),float.Parse(weapondata[(int)WEAPON_PARAMS.AMPLITUDE_MAX_Z])));
				
				pulso.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.ERRATIC_PULSE]));
				
				zoom_max.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.MAX_ZOOM]));
				zoom_min.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.MIN_ZOOM]));
				
				bullets_max.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.MAX_BULLETS]));
				bullets_max_max.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.MAX_BULLETS_MAX]));
				time_next_fire.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.TIME_TO_FIRE]));
				time_next_recarga.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.TIME_TO_RECHARGE]));
				
				forceShoot.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.SHOOT_FORCE]));
				
				damageShoot.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.DAMAGE_POWER]));
				damageShoot_max.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.DAMAGE_POWER_MAX]));
				
				time_infrared_min.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.INFRARROJO_TIME]));
				time_infrared_max.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.INFRARROJO_TIME_MAX]));
				
				has_mirilla_zoom.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.PRISMATIC_LUNETTE]));
				zoom_text.Add(weapondata[(int)WEAPON_PARAMS.ZOOM_STRINGS]);
				
				mejora_power_1.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.POWER_UPGRADE_1]));
				mejora_power_2.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.POWER_UPGRADE_2]));
				mejora_power_3.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.POWER_UPGRADE_3]));
				mejora_power_4.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.POWER_UPGRADE_4]));
				
				mejora_stability_1.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.STABILITY_UPGRADE_1]));
				mejora_stability_2.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.STABILITY_UPGRADE_2]));
				mejora_stability_3.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.STABILITY_UPGRADE_3]));
				mejora_stability_4.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.STABILITY_UPGRADE_4]));
				
				mejora_zoom_1.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.ZOOM_UPGRADE_1]));
				mejora_zoom_2.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.ZOOM_UPGRADE_2]));
				mejora_zoom_3.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.ZOOM_UPGRADE_3]));
				mejora_zoom_4.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.ZOOM_UPGRADE_4]));
				
				mejora_capacity_1.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.MAX_BULLETS_UPGRADE_1]));
				mejora_capacity_2.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.MAX_BULLETS_UPGRADE_2]));
				mejora_capacity_3.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.MAX_BULLETS_UPGRADE_3]));
				mejora_capacity_4.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.MAX_BULLETS_UPGRADE_4]));

				price.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.PRICE]));
				weapon_description.Add(weapondata[(int)WEAPON_PARAMS.WEAPON_DESCRIPTION]);
				
				muzzle_offset.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.BULLET_OFFSET]));
				automatic.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.AUTOMATIC]));
				tipo_recarga.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.TIPO_RECARGA]));
				
				upgrade_times_1.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.UPGRADE_TIMES_1]));
				upgrade_times_2.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.UPGRADE_TIMES_2]));
				upgrade_times_3.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.UPGRADE_TIMES_3]));
				upgrade_times_4.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.UPGRADE_TIMES_4]));				
				
				upgrade_gold_1.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.UPGRADE_GOLD_1]));
				upgrade_gold_2.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.UPGRADE_GOLD_2]));
				upgrade_gold_3.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.UPGRADE_GOLD_3]));
				upgrade_gold_4.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.UPGRADE_GOLD_4]));

				orden_listado_arma.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.ORDER]));
				ismoneyorgold.Add(int.Parse(weapondata[(int)WEAPON_PARAMS.ISMONEYORGOLD]));
				region_asociada.Add(weapondata[(int)WEAPON_PARAMS.REGION]);
				
				criticalhit_rate.Add(float.Parse(weapondata[(int)WEAPON_PARAMS.CRITICALHIT_RATE]));
				
				// Runs after all fixed columns have been added, and adds exactly one is_frombundle
				// entry for this row, which keeps that list aligned with the others.
				parseExtraParams(weapondata);
			}
			
			// ind counts every line read, which equals id_arma.Count once the loop ends normally.
			numWeapons = ind;
			}
			
			//Si se ha cargado el array importante, marcamos con un flag a true para que una vez cargado se sepa que no hay que recargar
			if (id_arma.Count > 0) 
				weapons_loaded = true;
				
			}
			catch(Exception)
			{
				//Let calling function know about the problem:
				throw new ParsingWeaponException("Error while parsing weapons");
			}
			finally{

			// Runs on both success and failure, so the buffer is closed even when
			// ParsingWeaponException is thrown.
			stream.Close();
			}

	}

	/// <summary>
	/// Optional trailing fields are read as key/value pairs. The row first gets false, then any
	/// "BUNDLE" key overwrites that last entry with whether its value is 1. For example,
	/// ...;BUNDLE;1 marks the row as loaded from the bundle, and ...;BUNDLE;0 or no key leaves it
	/// false.
	/// </summary>
	private static void parseExtraParams(string[] weapondata)
	{
		is_frombundle.Add(false);
		// Stepping by 2 assumes a key always sits at BUNDLE_FLAG plus an even offset and its value
		// follows it directly.
		for(int i=(int)WEAPON_OPTIONAL_PARAMS.BUNDLE_FLAG; i<weapondata.Length; i+=2 )
		{
			if (weapondata[i]  == "BUNDLE")
			{
				
				// If "BUNDLE" is the last field there is no value after it. The read throws, and
				// the whole table parse fails.
				int valor = int.Parse(weapondata[i+1]);
				is_frombundle [is_frombundle.Count-1] = valor == 1;
			}
		}
	}

	/// <summary>
	/// Returns the power upgrade value of slot indice for the selected weapon. Slots 0 to 3 come
	/// from the four columns and slot 4 is a fixed 0. Any indice outside 0 to 4 throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static int mejora_power_selected(int indice) {
		List<int> temporal = new List<int> ();
		temporal.Add (mejora_power_1 [id_arma_selected]);
		temporal.Add (mejora_power_2 [id_arma_selected]);
		temporal.Add (mejora_power_3 [id_arma_selected]);
		temporal.Add (mejora_power_4 [id_arma_selected]);
		// The trailing 0 gives callers at the last level a value to read instead of running past
		// the list. The same five-slot layout is used by the other mejora_*_selected methods and
		// by BuildWeaponData.
		temporal.Add (0);

		return temporal [indice];
	}

	public static int mejora_stability_selected(int indice) {
		List<int> temporal = new List<int> ();
		temporal.Add (mejora_stability_1 [id_arma_selected]);
		temporal.Add (mejora_stability_2 [id_arma_selected]);
		temporal.Add (mejora_stability_3 [id_arma_selected]);
		temporal.Add (mejora_stability_4 [id_arma_selected]);
		temporal.Add (0);
		
		return temporal [indice];
	}

	public static int mejora_zoom_selected(int indice) {
		List<int> temporal = new List<int> ();
		temporal.Add (mejora_zoom_1 [id_arma_selected]);
		temporal.Add (mejora_zoom_2 [id_arma_selected]);
		temporal.Add (mejora_zoom_3 [id_arma_selected]);
		temporal.Add (mejora_zoom_4 [id_arma_selected]);
		temporal.Add (0);
		
		return temporal [indice];
	}

	public static int mejora_capacity_selected(int indice) {
		List<int> temporal = new List<int> ();
		temporal.Add (mejora_capacity_1 [id_arma_selected]);
		temporal.Add (mejora_capacity_2 [id_arma_selected]);
		temporal.Add (mejora_capacity_3 [id_arma_selected]);
		temporal.Add (mejora_capacity_4 [id_arma_selected]);
		temporal.Add (0);
		
		return temporal [indice];
	}


	/// <summary>
	/// Reads the four saved upgrade levels for id_arma_selected from keys such as
	/// "status_weapon_3_power" and recomputes the selected_actual_* values. Each value is base +
	/// (max - base) * level / DeadHunter.num_max_status.
	/// </summary>
	public static void update_parameters_selected(){
		string playerpref_name = "status_weapon_" + id_arma_selected + "_power";
		selected_status_upgrade_power = SaveLoadData.loadInt (playerpref_name);
		
		playerpref_name = "status_weapon_" + id_arma_selected + "_stability";
		selected_status_upgrade_stability = SaveLoadData.loadInt (playerpref_name);
		
		playerpref_name = "status_weapon_" + id_arma_selected + "_zoom";
		selected_status_upgrade_zoom = SaveLoadData.loadInt (playerpref_name);
		
		playerpref_name = "status_weapon_" + id_arma_selected + "_capacity";
		selected_status_upgrade_capacity = SaveLoadData.loadInt (playerpref_name);	
		
		//ARMAS SELECCIONADAS Y MEJORADAS
		selected_actual_power = damageShoot [id_arma_selected] + (((damageShoot_max [id_arma_selected] - damageShoot [id_arma_selected]) * selected_status_upgrade_power) / DeadHunter.num_max_status);
		selected_actual_zoom = zoom_min [id_arma_selected] + (((zoom_max [id_arma_selected] - zoom_min [id_arma_selected]) * selected_status_upgrade_zoom) / DeadHunter.num_max_status);
		// Uses only the x axis of the base and max amplitude vectors.
		selected_actual_stability =  stability_amplitude [id_arma_selected].x + (((stability_amplitude_max [id_arma_selected].x - stability_amplitude [id_arma_selected].x) * selected_status_upgrade_stability) / DeadHunter.num_max_status);
		// Because the capacity columns are ints and the result is stored in an int, the division
		// here is integer division and truncates. For example, with base 10, max 30, level 2 and
		// num_max_status 4, the result is 10 + (20*2)/4 = 20. With level 1 and num_max_status 3,
		// it is 10 + 20/3 = 16.
		selected_actual_capacity = bullets_max [id_arma_selected] + (((bullets_max_max [id_arma_selected] - bullets_max [id_arma_selected]) * selected_status_upgrade_capacity) / DeadHunter.num_max_status);		
		selected_actual_automatic = automatic [id_arma_selected];		
	}

	/// <summary>
	/// Switches the selected weapon to the one LoadMission holds as the lent weapon, along with its
	/// upgrade levels. It takes these from LoadMission instead of saved data, then recomputes the
	/// same selected_actual_* values as update_parameters_selected.
	/// </summary>
	public static void update_parameters_arma_cedida(){
		id_arma_selected = LoadMission.temporal_arma_cedida_id;

		selected_status_upgrade_power = LoadMission.temporal_level_power_arma_cedida;
		selected_status_upgrade_stability = LoadMission.temporal_level_stability_arma_cedida;
		selected_status_upgrade_zoom = LoadMission.temporal_level_zoom_arma_cedida;
		selected_status_upgrade_capacity = LoadMission.temporal_level_capacity_arma_cedida;	
		
		//ARMAS SELECCIONADAS Y MEJORADAS
		selected_actual_power = damageShoot [id_arma_selected] + ((((damageShoot_max [id_arma_selected] - damageShoot [id_arma_selected])) * selected_status_upgrade_power) / DeadHunter.num_max_status);
		// This line divides the zoom range before multiplying by the level. Since the range is a
		// float, the result matches the multiply-first form in the other methods up to float
		// rounding.
		selected_actual_zoom = zoom_min [id_arma_selected] + ((((zoom_max [id_arma_selected] - zoom_min [id_arma_selected])) / DeadHunter.num_max_status) * selected_status_upgrade_zoom);
		selected_actual_stability =  stability_amplitude [id_arma_selected].x + (((stability_amplitude_max [id_arma_selected].x - stability_amplitude [id_arma_selected].x) * selected_status_upgrade_stability) / DeadHunter.num_max_status);
		selected_actual_capacity = bullets_max [id_arma_selected] + (((bullets_max_max [id_arma_selected] - bullets_max [id_arma_selected]) * selected_status_upgrade_capacity) / DeadHunter.num_max_status);
		selected_actual_automatic = automatic [id_arma_selected];		
	}
	
	/// <summary>
	/// Same computation as update_parameters_selected, but for any weapon id and written to the
	/// shop_* fields. It leaves the selected_* state and the automatic flag untouched.
	/// </summary>
	public static void update_parameters_shop(int idweapon){
		string playerpref_name = "status_weapon_" + idweapon + "_power";
		shop_status_upgrade_power = SaveLoadData.loadInt (playerpref_name);
		
		playerpref_name = "status_weapon_" + idweapon + "_stability";
		shop_status_upgrade_stability = SaveLoadData.loadInt (playerpref_name);
		
		playerpref_name = "status_weapon_" + idweapon + "_zoom";
		shop_status_upgrade_zoom = SaveLoadData.loadInt (playerpref_name);
		
		playerpref_name = "status_weapon_" + idweapon + "_capacity";
		shop_status_upgrade_capacity = SaveLoadData.loadInt (playerpref_name);	
		
		//ARMAS SELECCIONADAS Y MEJORADAS
		shop_actual_power = damageShoot [idweapon] + ((((damageShoot_max [idweapon] - damageShoot [idweapon])) * shop_status_upgrade_power) / DeadHunter.num_max_status);
		shop_actual_zoom = zoom_min [idweapon] + ((((zoom_max [idweapon] - zoom_min [idweapon])) * shop_status_upgrade_zoom) / DeadHunter.num_max_status);
		shop_actual_stability = stability_amplitude [idweapon].x + (((stability_amplitude_max [idweapon].x - stability_amplitude [idweapon].x) * shop_status_upgrade_stability) / DeadHunter.num_max_status);
		shop_actual_capacity = bullets_max [idweapon] + (((bullets_max_max [idweapon] - bullets_max [idweapon]) * shop_status_upgrade_capacity) / DeadHunter.num_max_status);
	}

	/// <summary>
	/// Previews a weapon with all four stats at the single level offer_upgrade. For example,
	/// offer_upgrade 2 sets every shop_status_upgrade_* to 2 and interpolates each stat at level 2.
	/// No saved levels are read.
	/// </summary>
	public static void update_parameters_shop_for_offerts(int idweapon, int offer_upgrade){
		shop_status_upgrade_power = offer_upgrade;
		shop_status_upgrade_stability = offer_upgrade;
		shop_status_upgrade_zoom = offer_upgrade;
		shop_status_upgrade_capacity = offer_upgrade;
		
		//ARMAS SELECCIONADAS Y MEJORADAS
		shop_actual_power = damageShoot [idweapon] + ((((damageShoot_max [idweapon] - damageShoot [idweapon])) * offer_upgrade) / DeadHunter.num_max_status);
		shop_actual_zoom = zoom_min [idweapon] + ((((zoom_max [idweapon] - zoom_min [idweapon])) * offer_upgrade) / DeadHunter.num_max_status);
		shop_actual_stability = stability_amplitude [idweapon].x + (((stability_amplitude_max [idweapon].x - stability_amplitude [idweapon].x) * offer_upgrade) / DeadHunter.num_max_status);
		shop_actual_capacity = bullets_max [idweapon] + (((bullets_max_max [idweapon] - bullets_max [idweapon]) * offer_upgrade) / DeadHunter.num_max_status);
	}
	
	/// <summary>
	/// Returns the lowest upgrade level, from 0 to 5, whose interpolated damage reaches
	/// LoadMission.mission_recomended_power. The loop runs downward and overwrites temporal on
	/// every match, so the last match is the smallest level. For example, if levels 3, 4 and 5
	/// qualify, the result is 3. When none qualify, it returns 0, the same as when level 0 already
	/// qualifies.
	/// </summary>
	public static int status_power_needed(){
		int temporal = 0;
		for (int j= 5; j>=0; j--) {
			float tmp_power = damageShoot [id_arma_primaria] + ((((damageShoot_max [id_arma_primaria] - damageShoot [id_arma_primaria])) * j) / DeadHunter.num_max_status);
			// The primary weapon is used unless the selected id equals the secondary id; then the
			// value is recomputed from the secondary weapon's columns. The other status_*_needed
			// methods make the same choice.
			if(id_arma_selected == id_arma_secundaria) tmp_power = damageShoot [id_arma_secundaria] + ((((damageShoot_max [id_arma_secundaria] - damageShoot [id_arma_secundaria])) * j) / DeadHunter.num_max_status);
			if(tmp_power >= LoadMission.mission_recomended_power){
				temporal = j;
			}
		}
		return temporal;
	}

	/// <summary>
	/// Same lowest-qualifying-level search as status_power_needed, using bullet capacity against
	/// mission_recomended_capacity. The integer division truncates before the value is compared.
	/// </summary>
	public static int status_capacidad_needed(){
		int temporal = 0;
		for (int j= 5; j>=0; j--) {
			float tmp_capacidad = bullets_max [id_arma_primaria] + ((((bullets_max_max [id_arma_primaria] - bullets_max [id_arma_primaria])) * j) / DeadHunter.num_max_status);
			if(id_arma_selected == id_arma_secundaria) tmp_capacidad = bullets_max [id_arma_secundaria] + ((((bullets_max_max [id_arma_secundaria] - bullets_max [id_arma_secundaria])) * j) / DeadHunter.num_max_status);
			if(tmp_capacidad >= LoadMission.mission_recomended_capacity){
				temporal = j;
			}
		}
		return temporal;
	}

	/// <summary>
	/// Both sides are mapped through (zoom_max_value - z) * 0.5. This mapping reverses order, so
	/// the test passes when the level's zoom value is at or below the recommended zoom. For
	/// example, with zoom_max_value 60 and a recommendation of 30, the threshold is 15, so a level
	/// with zoom 25 scores 17.5 and passes, while a level with zoom 40 scores 10 and fails.
	/// </summary>
	public static int status_zoom_needed(){
		int temporal = 0;
		float tmp_zoom_max = ((DeadHunter.zoom_max_value - LoadMission.mission_recomended_zoom) * 0.5f);
		for (int j=5; j>=0; j--) {
			float tmp_min_zoom = zoom_min [id_arma_primaria] + ((((zoom_max [id_arma_primaria] - zoom_min [id_arma_primaria])) * j) / DeadHunter.num_max_status);
			if(id_arma_selected == id_arma_secundaria) tmp_min_zoom = zoom_min [id_arma_secundaria] + ((((zoom_max [id_arma_secundaria] - zoom_min [id_arma_secundaria])) * j) / DeadHunter.num_max_status);
			tmp_min_zoom = (DeadHunter.zoom_max_value - tmp_min_zoom) * 0.5f;
			if(tmp_min_zoom >= tmp_zoom_max){
				temporal = j;
			}
		}
		return temporal;
	}

	/// <summary>
	/// Turns amplitude into a 0 to 100 score, 100 - ceil(100 * amplitude / stability_max_value), so
	/// a smaller amplitude scores higher. For example, amplitude 2 with max 10 scores 80. The
	/// method then returns the lowest level, from 0 to 5, whose score reaches
	/// mission_recomended_stability.
	/// </summary>
	public static int status_stability_needed(){
		int temporal = 0;
		for (int j= 5; j>=0; j--) {
			float tmp_stability = stability_amplitude [id_arma_primaria].x + (((stability_amplitude_max [id_arma_primaria].x - stability_amplitude [id_arma_primaria].x) * j) / DeadHunter.num_max_status);
			if(id_arma_selected == id_arma_secundaria) tmp_stability = stability_amplitude [id_arma_secundaria].x + (((stability_amplitude_max [id_arma_secundaria].x - stability_amplitude [id_arma_secundaria].x) * j) / DeadHunter.num_max_status);
			
			float tmp_final_stability = 100 - Mathf.CeilToInt(100 * (tmp_stability/ DeadHunter.stability_max_value));		
			
			if(tmp_final_stability >= LoadMission.mission_recomended_stability){
				temporal = j;
			}
		}
		
		return temporal;
	}

	/// <summary>
	/// Among weapons in the same is_primary class as the selected one, finds those that meet every
	/// non-zero requirement at base level or at level 4, and returns the id with the lowest listing
	/// order. A requirement of 0 is ignored. With all four at 0, every weapon in the class
	/// qualifies.
	/// </summary>
	public static int idweapon_minimum_requeriments(float req_power,float req_stab,float req_cap, float req_zoom){
		int lowest_weapon = 0;		
		int contador_armas = 0;
		// The class is read by id and compared per row through is_primary[id_arma[i]], which
		// relies on ids equalling row positions.
		int is_primary_temporal = is_primary[id_arma_selected];
		for (int i= 0; i<id_arma.Count; i++) 
		if(is_primary[id_arma[i]]==is_primary_temporal){
			
			float tmp_power = damageShoot [id_arma[i]];
			// Level 4 is the fixed upper point for power, stability, capacity and zoom here. The
			// level-0 values and the level-4 values are both accepted.
			float tmp_power_max = damageShoot [id_arma[i]] + ((((damageShoot_max [id_arma[i]] - damageShoot [id_arma[i]])) * 4) / DeadHunter.num_max_status);
			
			float tmp_stability_min = stability_amplitude [id_arma[i]].x;
			
			float tmp_final_stability_min = 100 - Mathf.CeilToInt(100 * (tmp_stability_min/ DeadHunter.stability_max_value));
			
			float tmp_stability_max = stability_amplitude [id_arma[i]].x + (((stability_amplitude_max [id_arma[i]].x - stability_amplitude [id_arma[i]].x) * 4) / DeadHunter.num_max_status);
			
			float tmp_final_stability_max = 100 - Mathf.CeilToInt(100 * (tmp_stability_max/ DeadHunter.stability_max_value));
			
			float tmp_cap_min = bullets_max [id_arma[i]];
			float tmp_cap_max = bullets_max [id_arma[i]] + ((((bullets_max_max [id_arma[i]] - bullets_max [id_arma[i]])) * 4) / DeadHunter.num_max_status);
			
			float tmp_zoom_min = zoom_min [id_arma[i]];
			
			tmp_zoom_min = (DeadHunter.zoom_max_value - tmp_zoom_min) * 0.5f;
			
			float tmp_zoom_max = zoom_min [id_arma[i]] + ((((zoom_max [id_arma[i]] - zoom_min [id_arma[i]])) * 4) / DeadHunter.num_max_status);
			
			tmp_zoom_max = (DeadHunter.zoom_max_value - tmp_zoom_max) * 0.5f;			
			
			// The required zoom goes through the same reversed mapping as the weapon zoom values,
			// so a weapon passes when either of its zoom values is at or below req_zoom.
			float rz = (DeadHunter.zoom_max_value - req_zoom) * 0.5f;
				
			int filtro_numero_requeriments = 0;
			int filtro_result = 0;
			
			if(req_power!=0){
				filtro_numero_requeriments++;
				if(tmp_power >= req_power || tmp_power_max >= req_power)
					filtro_result++;
			}
			
			if(req_stab!=0){
				filtro_numero_requeriments++;
				if(tmp_final_stability_min >= req_stab || tmp_final_stability_max >= req_stab)
					filtro_result++;
			}
			
			if(req_cap!=0){
				filtro_numero_requeriments++;
				if(tmp_cap_min >= req_cap || tmp_cap_max >= req_cap)
					filtro_result++;
			}
			
			if(req_zoom!=0){
				filtro_numero_requeriments++;
				if(tmp_zoom_min >= rz || tmp_zoom_max >= rz)
					filtro_result++;
			}
				
			// The first qualifying weapon is always taken because contador_armas is 0. After that,
			// a weapon replaces it only when its order is strictly lower, so ties keep the earlier
			// row. The IndexOf lookup still runs for the first match, which requires id 0 to exist
			// in id_arma. If nothing qualifies, the result stays 0.
			if(filtro_result >= filtro_numero_requeriments){
				int orden_arma_actual = orden_listado_arma[i];				
				int orden_arma_menor_guardada = orden_listado_arma[id_arma.IndexOf(lowest_weapon)];
				if (orden_arma_actual < orden_arma_menor_guardada || contador_armas == 0) lowest_weapon = id_arma[i];
				contador_armas ++;
			}				
		}
		
		if(lowest_weapon == 18) lowest_weapon = 7;
			return lowest_weapon;		
	}

	/// <summary>
	/// Bundle rows load the prefab by its plain prefab name from the asset bundle. Other rows load
	/// "Prefabs/&lt;name&gt;_game" from Resources, so a prefab name of "rifle" resolves to
	/// "Prefabs/rifle_game".
	/// </summary>
	public static GameObject InstantiateWeapon(int id){

		if (is_frombundle [id]) {

			AssetBundle assetBundle = AssetBundleLoaderManager.getAssetBundle (ServerWeaponsLoader.BUNDLE_NAME);
			return Instantiate (assetBundle.Load (arma_prefab_name [id], typeof(GameObject)) ) as GameObject;

		} else {
			return Instantiate (Resources.Load ("Prefabs/" + arma_prefab_name [id] + "_game") ) as GameObject;
		}

	}

	/// <summary>
	/// Instance wrapper around the static BuildWeaponData for id_arma_selected, so it needs a valid
	/// selection first.
	/// </summary>
	public ZHunterWeapon BuildCurrentWeaponSelected(){
		return BuildWeaponData(id_arma_selected);
	}

	/// <summary>
	/// Creates count distinct WeaponUpgrade objects, so that writing one slot never changes
	/// another.
	/// </summary>
	private static List<WeaponUpgrade> NewUpgradeList(int count)
	{
		List<WeaponUpgrade> upgrades = new List<WeaponUpgrade>(count);
		for (int i = 0; i < count; i++) upgrades.Add(new WeaponUpgrade());
		return upgrades;
	}

	/// <summary>
	/// Copies row id of every per-weapon list into a new ZHunterWeapon, with no upgrade levels
	/// applied. Only CurrentMaxBullets and MaxBullets map the base and max capacity columns to
	/// separate fields.
	/// </summary>
	public static ZHunterWeapon BuildWeaponData(int id){

		ZHunterWeapon auxData = new ZHunterWeapon();

		auxData.ID = id;

		auxData.WeaponName = arma_name[id];
		auxData.PrefabName = arma_prefab_name[id];

		auxData.StabilityAmplitude 		= stability_amplitude[id];
		auxData.StabiltityAmplitudeMax = stability_amplitude_max[id];

		auxData.Pulse = pulso[id];

		auxData.ZoomMax = zoom_max[id];
		auxData.ZoomMin = zoom_min[id];

		auxData.CurrentMaxBullets = bullets_max[id];
		auxData.MaxBullets = bullets_max_max[id];

		auxData.FireRateTime = time_next_fire[id];
		auxData.ReloadTime = time_next_recarga[id];

		auxData.ShootForce = forceShoot[id];

		auxData.Damage = damageShoot[id];
		auxData.MaxDamage = damageShoot_max[id];

		auxData.InfraredTimeMin = time_infrared_min[id];
		auxData.InfraredTimeMax = time_infrared_max[id];

		auxData.HasPeepHole = has_mirilla_zoom[id]==1;
		auxData.ZoomText = zoom_text[id];

		//Power:
		List<WeaponUpgrade> auxPowerUpgrades = NewUpgradeList(5);
		auxPowerUpgrades[0].UpgradeValue = mejora_power_1[id];
		auxPowerUpgrades[0].UpgradeTime = upgrade_times_1[id];
		auxPowerUpgrades[0].UpgradeGold = upgrade_gold_1[id];

		auxPowerUpgrades[1].UpgradeValue = mejora_power_2[id];
		auxPowerUpgrades[1].UpgradeTime = upgrade_times_2[id];
		auxPowerUpgrades[1].UpgradeGold = upgrade_gold_2[id];

		auxPowerUpgrades[2].UpgradeValue = mejora_power_3[id];
		auxPowerUpgrades[2].UpgradeTime = upgrade_times_3[id];
		auxPowerUpgrades[2].UpgradeGold = upgrade_gold_3[id];

		auxPowerUpgrades[3].UpgradeValue = mejora_power_4[id];
		auxPowerUpgrades[3].UpgradeTime = upgrade_times_4[id];
		auxPowerUpgrades[3].UpgradeGold = upgrade_gold_4[id];

		auxPowerUpgrades[4].UpgradeValue = 0;
		auxPowerUpgrades[4].UpgradeTime = 0;
		auxPowerUpgrades[4].UpgradeGold = 0;

		auxData.PowerUpgrades = auxPowerUpgrades;

		//Stability
		List<WeaponUpgrade> auxStabilityUpgrades = NewUpgradeList(5);
		auxStabilityUpgrades[0].UpgradeValue = mejora_stability_1[id];
		auxStabilityUpgrades[0].UpgradeTime = upgrade_times_1[id];
		auxStabilityUpgrades[0].UpgradeGold = upgrade_gold_1[id];
		
		auxStabilityUpgrades[1].UpgradeValue = mejora_stability_2[id];
		auxStabilityUpgrades[1].UpgradeTime = upgrade_times_2[id];
		auxStabilityUpgrades[1].UpgradeGold = upgrade_gold_2[id];
		
		auxStabilityUpgrades[2].UpgradeValue = mejora_stability_3[id];
		auxStabilityUpgrades[2].UpgradeTime = upgrade_times_3[id];
		auxStabilityUpgrades[2].UpgradeGold = upgrade_gold_3[id];
		
		auxStabilityUpgrades[3].UpgradeValue = mejora_stability_4[id];
		auxStabilityUpgrades[3].UpgradeTime = upgrade_times_4[id];
		auxStabilityUpgrades[3].UpgradeGold = upgrade_gold_4[id];
		
		auxStabilityUpgrades[4].UpgradeValue = 0;
		auxStabilityUpgrades[4].UpgradeTime = 0;
		auxStabilityUpgrades[4].UpgradeGold = 0;
		
		auxData.StabilityUpgrades = auxStabilityUpgrades;

		//Zoom(Peep hole hudical):
		List<WeaponUpgrade> auxZoomUpgrades = NewUpgradeList(5);
		auxZoomUpgrades[0].UpgradeValue = mejora_zoom_1[id];
		auxZoomUpgrades[0].UpgradeTime = upgrade_times_1[id];
		auxZoomUpgrades[0].UpgradeGold = upgrade_gold_1[id];
		
		auxZoomUpgrades[1].UpgradeValue = mejora_zoom_2[id];
		auxZoomUpgrades[1].UpgradeTime = upgrade_times_2[id];
		auxZoomUpgrades[1].UpgradeGold = upgrade_gold_2[id];
		
		auxZoomUpgrades[2].UpgradeValue = mejora_zoom_3[id];
		auxZoomUpgrades[2].UpgradeTime = upgrade_times_3[id];
		auxZoomUpgrades[2].UpgradeGold = upgrade_gold_3[id];
		
		auxZoomUpgrades[3].UpgradeValue = mejora_zoom_4[id];
		auxZoomUpgrades[3].UpgradeTime = upgrade_times_4[id];
		auxZoomUpgrades[3].UpgradeGold = upgrade_gold_4[id];
		
		auxZoomUpgrades[4].UpgradeValue = 0;
		auxZoomUpgrades[4].UpgradeTime = 0;
		auxZoomUpgrades[4].UpgradeGold = 0;
		
		auxData.ZoomUpgrades = auxZoomUpgrades;

		
		//Capacity
		List<WeaponUpgrade> auxCapacityUpgrades = NewUpgradeList(5);
		auxCapacityUpgrades[0].UpgradeValue = mejora_capacity_1[id];
		auxCapacityUpgrades[0].UpgradeTime = upgrade_times_1[id];
		auxCapacityUpgrades[0].UpgradeGold = upgrade_gold_1[id];
		
		auxCapacityUpgrades[1].UpgradeValue = mejora_capacity_2[id];
		auxCapacityUpgrades[1].UpgradeTime = upgrade_times_2[id];
		auxCapacityUpgrades[1].UpgradeGold = upgrade_gold_2[id];
		
		auxCapacityUpgrades[2].UpgradeValue = mejora_capacity_3[id];
		auxCapacityUpgrades[2].UpgradeTime = upgrade_times_3[id];
		auxCapacityUpgrades[2].UpgradeGold = upgrade_gold_3[id];
		
		auxCapacityUpgrades[3].UpgradeValue = mejora_capacity_4[id];
		auxCapacityUpgrades[3].UpgradeTime = upgrade_times_4[id];
		auxCapacityUpgrades[3].UpgradeGold = upgrade_gold_4[id];
		
		auxCapacityUpgrades[4].UpgradeValue = 0;
		auxCapacityUpgrades[4].UpgradeTime = 0;
		auxCapacityUpgrades[4].UpgradeGold = 0;
		
		auxData.CapacityUpgrades = auxCapacityUpgrades;

		auxData.Price = price[id];
		auxData.Description = weapon_description[id];

		auxData.MuzzleOffset = muzzle_offset[id];
		auxData.IsAutomatic = automatic[id]==1;
		auxData.ReloadType = tipo_recarga[id];


		// Order and MoneyOrGold are copied as raw ints, so 1 or 2 in ismoneyorgold arrives
		// unchanged.
		auxData.Order = orden_listado_arma[id];
		auxData.MoneyOrGold = ismoneyorgold[id];

		auxData.Region = region_asociada[id];

		auxData.CriticalHitRate = criticalhit_rate[id];

		return auxData;
	}

	/// <summary>
	/// Checks only the upper bound against the number of parsed rows, so any negative id also
	/// returns true.
	/// </summary>
	public static bool IsWeaponAvailable(int id)
	{
		return id < id_arma.Count;
	}

	/// <summary>
	/// An entry of "0" or one whose first dash part is "1" is always available. Otherwise the saved
	/// key "region_unlocked_&lt;n&gt;" must equal 1. For example, "3-2" checks "region_unlocked_3".
	/// </summary>
	public static bool CheckRegionAvailability(int id)
	{
		string auxRegionData = region_asociada[id];
		string region="0";
		
		if(auxRegionData!="0"){
			string[] aux = auxRegionData.Split('-');
			
			// Only the text before the first dash matters; anything after it is ignored.
			region = aux[0];
			if(region!="1"){
				string playerpref_name = string.Format("region_unlocked_{0}", region);
				if (SaveLoadData.loadInt (playerpref_name) != 1) {
					return false;
				}else{
					return true;
				}
			}else{
				return true;
			}
		}else{
			return true;
		}
	}

	/// <summary>
	/// Returns the first dash part as a number, or 1 for "0". A non-numeric first part makes
	/// int.Parse throw FormatException.
	/// </summary>
	public static int GetWeaponRegion(int id)
	{
		string auxRegionData = region_asociada[id];
		
		if(auxRegionData!="0"){
			string[] aux = auxRegionData.Split('-');
			return int.Parse(aux[0]);
		}else{
			// Reporting region 1 for "0" agrees with CheckRegionAvailability, which treats both
			// cases as available.
			return 1;
		}
	}
}
