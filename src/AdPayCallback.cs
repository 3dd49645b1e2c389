/*
 * Receives purchase results from the Android side as text, turns the numeric product index into a
 * product identifier string, and hands it to whichever success or failure callback was registered
 * last. The one live instance is stored statically in Awake and kept across scene loads, so native
 * messages addressed to its GameObject keep arriving. RestoreCallback is the usual success
 * handler: it maps each identifier to rewards, mostly through purchase_Weapon, which writes weapon
 * ownership, consumable counts and stat levels via SaveLoadData, and then records the purchase.
 * SetCallback or SetRestoreCallback has to be called before a result arrives, because handleResult
 * only forwards to callbacks that are already set.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Pay and AD返回结果的回调
/// </summary>
public class AdPayCallback : MonoBehaviour
{
	/// <summary>
	/// Set by SetCallback and not cleared after it runs, so one registration serves every later
	/// success.
	/// </summary>
	private  Action<string> successCallback;//购买成功回调
	/// <summary>
	/// SetRestoreCallback sets this to null, and failure results then trigger nothing.
	/// </summary>
	private Action failCallback;//购买失败回调
	/// <summary>
	/// Assigned in Awake; Instance has no lazy creation, so it returns null until an AdPayCallback
	/// has awoken.
	/// </summary>
	private static AdPayCallback mInstance;//购买结果的单例回调
	public static string _sku="";  //Android product id
	/// <summary>
	/// Adunion4Unity.Pay writes this with the id it passes to the native charge call, just before
	/// making that call.
	/// </summary>
	public static int _id;  //Android product id
	private GameObject IAP_Loading_Obj;
	public static AdPayCallback Instance
	{
		get{return mInstance;}
	}
	//初始化回调对象
	void Awake()
	{
		Debug.Log("+++AdPayCallback Awake: ");
		// A later instance overwrites this reference, and the static then points at the newest
		// component.
		mInstance = this;
		DontDestroyOnLoad(gameObject);
	}
	//购买结果的返回处理(Android)
	//1,incrementAmount
	//0
	public void handleResult(string result)
	{
		// Expects "1,<index>" for success and any other first field for failure; for example "1,4"
		// gives GetOldIDByNewID("4"), the powerpack identifier, which goes to successCallback.
		// Null or empty input is ignored, and hideWaitting is skipped too.
		Debug.Log("+++AdPayCallback handleResult: "+result);

		if (!string.IsNullOrEmpty (result)) {
			hideWaitting ();
			string[] strs = result.Split(',');
			if (strs [0].Equals ("1")) {
				if (successCallback != null) {
					// An index that is not mapped yields an empty string; RestoreCallback then
					// takes its default branch and skips its closing bookkeeping.
					successCallback (GetOldIDByNewID(strs [1]));
				}
			}else{
				if (failCallback != null) {
					failCallback();

				}
			}

		}
    }


	//设置购买结果回调
	public void SetCallback(Action<string> sucessAction, Action failAction)
	{
		// Both are replaced together, so passing null for either one turns off that outcome.
		successCallback = sucessAction;
		failCallback = failAction;
	}

	/// <summary>
	/// Gets the weapon's type from its position in WeaponsManager.id_arma. Type 1 equips and
	/// unlocks it as primary, type 0 as secondary, and type 2 adds cantidad to a stored count.
	/// </summary>
	void purchase_Weapon(int ID_WEAPON, int cantidad, int level){
		
		Debug.Log ("+++ purchasing weapon: " + ID_WEAPON);
		// id_arma and is_primary are parallel lists, so the position found in one indexes the
		// other.
		int indexWeapon = WeaponsManager.id_arma.IndexOf(ID_WEAPON);
		int weaponType = WeaponsManager.is_primary [indexWeapon];
		
		switch (weaponType) {
		case 1:
			WeaponsManager.id_arma_primaria = ID_WEAPON;
			SaveLoadData.saveInt("id_arma_primaria", ID_WEAPON);
			SaveLoadData.saveInt("id_arma_selected", ID_WEAPON);
			WeaponsManager.id_arma_selected = ID_WEAPON;
			
			SaveLoadData.saveInt("weapon_" + ID_WEAPON + "_unlocked", 1);
			break;
		case 0:
			WeaponsManager.id_arma_secundaria = ID_WEAPON;
			SaveLoadData.saveInt("id_arma_secundaria", ID_WEAPON);
			SaveLoadData.saveInt("id_arma_selected", ID_WEAPON);
			SaveLoadData.saveInt("weapon_" + ID_WEAPON + "_unlocked", 1);
			break;
		case 2:
			// The count defaults to 0: the first purchase of 10 stores 10, and a second one raises
			// it to 20.
			int amount = SaveLoadData.loadInt (WeaponsManager.arma_prefab_name[ID_WEAPON], 0);
			amount += cantidad;
			SaveLoadData.saveInt (WeaponsManager.arma_prefab_name[ID_WEAPON], amount);
			break;
		}
		// Type 2 items have no stats, and a level of 0 leaves existing stat values untouched.
		if (weaponType != 2) {
			if (level > 0) {
				string power_res_tag = "status_weapon_" + ID_WEAPON + "_power";
				SaveLoadData.saveInt (power_res_tag, level);
				
				string stability_res_tag = "status_weapon_" + ID_WEAPON + "_stability";
				SaveLoadData.saveInt (stability_res_tag, level);
				
				string zoom_res_tag = "status_weapon_" + ID_WEAPON + "_zoom";
				SaveLoadData.saveInt (zoom_res_tag, level);
				
				string capacity_res_tag = "status_weapon_" + ID_WEAPON + "_capacity";
				SaveLoadData.saveInt (capacity_res_tag, level);
			}
		}
		
		Debug.Log ("purchased weapon: " + ID_WEAPON + " level:" + level);
	}
	public void SetRestoreCallback()
	{
		// Success goes to RestoreCallback, and failures are dropped because the failure callback
		// is null.
		SetCallback (RestoreCallback, null);
	}
	//购买结果回调（购买成功执行）
	public void RestoreCallback(string identificador)
	{
		// Grants the rewards for one product identifier. After the switch, every non-empty
		// identifier, even one that is not recognized, marks the player as paying and notifies
		// IAPManager.
		switch(identificador)
		{
		case "com.zombiesurvival.fpssnipergame.starterpack01":
			purchase_Weapon (6,0,0);
			purchase_Weapon (27,0,0);
			// If the nIAP key exists, the consumable grant is halved: 10 of each item without the
			// key, 5 with it.
			if (!PlayerPrefs.HasKey("nIAP"))
			{
				purchase_Weapon (12,10,0);
				purchase_Weapon (13,10,0);
				purchase_Weapon (16,10,0);
			}
			else
			{
				purchase_Weapon (12,5,0);
				purchase_Weapon (13,5,0);
				purchase_Weapon (16,5,0);
			}
			break;
		case "com.zombiesurvival.fpssnipergame.doublepack01":
			DeadHunter.heart_every_minutes = 5;
			SaveLoadData.saveInt("heart_every_minutes",5);
			// Needs a HeartsControl in the loaded scene, because the result is used without a
			// check.
			var heart = FindObjectOfType<HeartsControl>();
			heart.update_hearts(heart.maxHearts);
			EncryptedPlayerPrefs.SetInt("actual_hearts",10);
			SaveLoadData.saveInt ("multiplier_coins", 2);
			DeadHunter.multiplier_coins = 2;
			SaveLoadData.saveInt ("multiplier_secretbox", 2);
			DeadHunter.multiplier_secretbox = 2;
			break;
		case "com.zombiesurvival.fpssnipergame.extremepack01":
			purchase_Weapon (25,0,0);
			purchase_Weapon (23,0,0);
			// The itemspack03 flag makes the 15-each consumable bonus a one-time grant; later
			// restores only unlock weapons 25 and 23 again.
			if (!PlayerPrefs.HasKey("itemspack03"))
			{
				purchase_Weapon (12,15,0);
				purchase_Weapon (13,15,0);
				purchase_Weapon (16,15,0);
				PlayerPrefs.SetInt("itemspack03",1);
				PlayerPrefs.SetInt("itemspack03_radarcells",1);
				PlayerPrefs.SetInt("pack03_bug_recover",1);
			}
			break;
		case "com.zombiesurvival.fpssnipergame.survivalpack":
			purchase_Weapon (12,5,0);
			purchase_Weapon (13,5,0);
			purchase_Weapon (16,5,0);
			break;

		case "com.zombiesurvival.fpssnipergame.powerpack":
			// The same nIAP rule as the starter pack applies here: 20 of each item without the
			// key, 10 with it.
			if (!PlayerPrefs.HasKey("nIAP"))
			{
				purchase_Weapon (12,20,0);
				purchase_Weapon (13,20,0);
				purchase_Weapon (16,20,0);
			}
			else
			{
				purchase_Weapon (12,10,0);
				purchase_Weapon (13,10,0);
				purchase_Weapon (16,10,0);
			}
			break;
		case "com.zombiesurvival.fpssnipergame.editorpack":
			PlayerPrefs.SetString ("editorplus", "Z");
			break;
		default:
			// Any other identifier is looked up in IAPManager's pack table; a negative weapon id
			// means that slot grants nothing.
			Pack pack = IAPManager.ObtainPackById(identificador);
			if (pack!=null)
			{
				Debug.Log("+++ Pack!=NULL");
				if (pack.WeaponId>=0)
					purchase_Weapon( pack.WeaponId, 0, 0);
				
				if (pack.Weapon2Id>=0)
					purchase_Weapon( pack.Weapon2Id, 0, 0);
			}
			break;
		}
		
		// PlayerPrefs.Save writes the PlayerPrefs values set during this call to disk.
		if (identificador!=string.Empty)
		{
			PlayerPrefs.SetInt("extraHearts",1);
			IAPManager.NotifyPurchase(identificador);
			PlayerPrefs.Save();
			
			SaveLoadData.saveInt("usuarioPago",1);
			DeadHunter.lastIAPPurchased = identificador;
		}
	}
	/// <summary>
	/// Maps the decimal index from handleResult, "0" to "15", to a product identifier; any other
	/// text returns an empty string.
	/// </summary>
	public string GetOldIDByNewID(string newID)
	{
		string returnID = string.Empty;
		switch (newID) {
		case "0":
			returnID="com.zombiesurvival.fpssnipergame.starterpack01";
			break;
		case "1":
			returnID="com.zombiesurvival.fpssnipergame.doublepack01";
			break;
		case "2":
			returnID="com.zombiesurvival.fpssnipergame.regionpack0201";
			break;
		case "3":
			returnID="com.zombiesurvival.fpssnipergame.regionpack0301";
			break;
		case "4":
			returnID="com.zombiesurvival.fpssnipergame.powerpack";
			break;
		case "5":
			returnID="com.zombiesurvival.fpssnipergame.goldpack01";
			break;
		case "6":
			returnID="com.zombiesurvival.fpssnipergame.goldpack02";
			break;
		case "7":
			returnID="com.zombiesurvival.fpssnipergame.goldpack03";
			break;
		case "8":
			returnID="com.zombiesurvival.fpssnipergame.goldpack04";
			break;
		case "9":
			returnID="com.zombiesurvival.fpssnipergame.goldpack05";
			break;
		case "10":
			returnID="com.zombiesurvival.fpssnipergame.coinspack01";
			break;
		case "11":
			returnID="com.zombiesurvival.fpssnipergame.coinspack02";
			break;
		case "12":
			returnID="com.zombiesurvival.fpssnipergame.coinspack03";
			break;
		case "13":
			returnID="com.zombiesurvival.fpssnipergame.coinspack04";
			break;
		case "14":
			returnID="com.zombiesurvival.fpssnipergame.extremepack01";
			break;
		case "15":
			returnID="com.zombiesurvival.fpssnipergame.editorpack";
			break;
		default:
			break;
		}
		return returnID;
	}
	/// <summary>
	/// Maps the same 16 identifiers to cash1 to cash16, where the number is the index plus one; for
	/// example powerpack, index 4, maps to cash5. An unknown identifier returns an empty string.
	/// </summary>
	public string GetNewIDByOldId(string oldID)
	{
		string returnID = string.Empty;
		switch (oldID) {
		case "com.zombiesurvival.fpssnipergame.starterpack01":
			returnID="com.zombiesurvival.fpssnipergame.cash1";
			break;
		case "com.zombiesurvival.fpssnipergame.doublepack01":
			returnID="com.zombiesurvival.fpssnipergame.cash2";
			break;
		case "com.zombiesurvival.fpssnipergame.regionpack0201":
			returnID="com.zombiesurvival.fpssnipergame.cash3";
			break;
		case "com.zombiesurvival.fpssnipergame.regionpack0301":
			returnID="com.zombiesurvival.fpssnipergame.cash4";
			break;
		case "com.zombiesurvival.fpssnipergame.powerpack":
			returnID="com.zombiesurvival.fpssnipergame.cash5";
			break;


		case "com.zombiesurvival.fpssnipergame.goldpack01":
			returnID="com.zombiesurvival.fpssnipergame.cash6";
			break;
		case "com.zombiesurvival.fpssnipergame.goldpack02":
			returnID="com.zombiesurvival.fpssnipergame.cash7";
			break;
		case "com.zombiesurvival.fpssnipergame.goldpack03":
			returnID="com.zombiesurvival.fpssnipergame.cash8";
			break;
		case "com.zombiesurvival.fpssnipergame.goldpack04":
			returnID="com.zombiesurvival.fpssnipergame.cash9";
			break;
		case "com.zombiesurvival.fpssnipergame.goldpack05":
			returnID="com.zombiesurvival.fpssnipergame.cash10";
			break;



		case "com.zombiesurvival.fpssnipergame.coinspack01":
			returnID="com.zombiesurvival.fpssnipergame.cash11";
			break;
		case "com.zombiesurvival.fpssnipergame.coinspack02":
			returnID="com.zombiesurvival.fpssnipergame.cash12";
			break;
		case "com.zombiesurvival.fpssnipergame.coinspack03":
			returnID="com.zombiesurvival.fpssnipergame.cash13";
			break;
		case "com.zombiesurvival.fpssnipergame.coinspack04":
			returnID="com.zombiesurvival.fpssnipergame.cash14";
			break;
		case "com.zombiesurvival.fpssnipergame.extremepack01":
			returnID="com.zombiesurvival.fpssnipergame.cash15";
			break;
		case "com.zombiesurvival.fpssnipergame.editorpack":
			returnID="com.zombiesurvival.fpssnipergame.cash16";
			break;
		default:
			break;
		}
		return returnID;
	}
	/// <summary>
	/// Both of these methods have empty bodies, so the hideWaitting call in handleResult does
	/// nothing.
	/// </summary>
	public void showWaitting()
	{
	}
	public void hideWaitting()
	{
	}
}
