/*
 * Loads the in-app purchase pack catalog from a text asset and answers queries about it by pack
 * index. Load_IAPs picks the asset, and parsePacks turns each line into a Pack and also into
 * parallel static lists, so a given index means the same pack in packs and in every IAP* list.
 * Whether a pack is visible is decided by the Pred delegate set during parsing, which CanBeShowed
 * and weaponPackPred call. The getters index straight into these lists, so Load_IAPs must run
 * first, and an index at or past NumPacks throws. Listeners learn of a reload through OnNewPacks
 * and of purchases through OnPackPurchased.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class IAPManager : MonoBehaviour
{
	/// <summary>
	/// Parallel lists filled by parsePacks in file order; entry i of each list matches packs[i].
	/// </summary>
	private static List<string> IAPProducts_title;

	private static List<string> IAPProductsListID;

	private static List<int> IAPCoins;

	private static List<int> IAPType;

	private static List<int> IAPPorcentage;

	private static List<int> IAPPackIcon;

	private static List<int> IAPisDeal;

	private static List<int> IAPMostrarEn;

	private static List<int> IAPOcultarEn;

	/// <summary>
	/// Pack objects in file order; index 0 is always the line parsed as the starter pack.
	/// </summary>
	private static List<Pack> packs;

	/// <summary>
	/// Set by Load_IAPs once at least one product id was parsed; it is never reset to false in this
	/// class.
	/// </summary>
	public static bool IAPlist_PRE_loaded;

	public static bool IAPlist_loaded;

	private static Action<int> onNewPacks;

	private static Action<string> onPackPurchased;

	/// <summary>
	/// Number of lines read by the last parsePacks call, equal to packs.Count.
	/// </summary>
	public static int NumPacks
	{
		get;
		private set;
	}

	public IAPManager()
	{
	}

	/// <summary>
	/// Runs the pack's own predicate: isStarterPackAvailable for the first line and canBeShowed for
	/// every other line. An out-of-range index throws.
	/// </summary>
	public static bool CanBeShowed(int index)
	{
		Pack pack = IAPManager.GetPack(index);
		return pack.Pred(pack);
	}

	/// <summary>
	/// Elapsed time is the current time in seconds minus the stored install_date. Example: Start
	/// 3600 with install 1800 s ago gives 1800 &lt; 3600, so the pack is hidden. An End of 0 means
	/// no end.
	/// </summary>
	private static bool canBeShowed(Pack p)
	{
		int num = EncryptedPlayerPrefs.GetInt("install_date");
		long num1 = ConvertTime.convert_seconds(DateTime.Now);
		long num2 = num1 - num;
		bool flag = true;
		if (p.Start > 0 && p.Start > num2)
		{
			flag = false;
		}
		if (p.End > 0 && p.End < num2)
		{
			flag = false;
		}
		// Packs of type 0, packs for a region not yet unlocked and packs whose weapon is already
		// unlocked are also hidden.
		if (p.PType == 0)
		{
			flag = false;
		}
		if (p.Region > 0 && SaveLoadData.loadInt(string.Format("region_unlocked_{0}", p.Region), 0) == 0)
		{
			flag = false;
		}
		if (p.WeaponId > 0 && SaveLoadData.loadInt(string.Format("weapon_{0}_unlocked", p.WeaponId), 0) == 1)
		{
			flag = false;
		}
		return flag;
	}

	/// <summary>
	/// Same value as packs[index].End.
	/// </summary>
	public static int EndIAP(int index)
	{
		return IAPManager.IAPOcultarEn[index];
	}

	public static int GetCoins(int index)
	{
		return IAPManager.IAPCoins[index];
	}

	public static string GetId(int index)
	{
		return IAPManager.IAPProductsListID[index];
	}

	public static int GetIcon(int index)
	{
		return IAPManager.IAPPackIcon[index];
	}

	/// <summary>
	/// An out-of-range index throws instead of returning null.
	/// </summary>
	public static Pack GetPack(int index)
	{
		return IAPManager.packs[index];
	}

	/// <summary>
	/// Gives -1 when the line had no weapon key, because parsePacks sets WeaponId to -1 by default.
	/// </summary>
	public static int GetPrimaryWeapon(int index)
	{
		Pack pack = IAPManager.GetPack(index);
		if (pack != null)
		{
			return pack.WeaponId;
		}
		return -1;
	}

	/// <summary>
	/// Region is 0 when the line had no region key; -1 comes only from a null entry.
	/// </summary>
	public static int GetRegion(int index)
	{
		Pack pack = IAPManager.GetPack(index);
		if (pack != null)
		{
			return pack.Region;
		}
		return -1;
	}

	public static string GetTitle(int index)
	{
		return IAPManager.IAPProducts_title[index];
	}

	public static int GetType(int index)
	{
		return IAPManager.IAPType[index];
	}

	/// <summary>
	/// Without Bundle, loads Prefabs/&lt;name&gt; from Resources and returns a new instance, or
	/// null if nothing is found. With Bundle, returns the asset loaded from the offers bundle, cast
	/// to GameObject and not instantiated. Gives null when no panel prefab name is set.
	/// </summary>
	public static GameObject InstantiatePanelPrefab(int index)
	{
		Pack pack = IAPManager.GetPack(index);
		if (!string.IsNullOrEmpty(pack.UIPanelPrefab))
		{
			if (!pack.Bundle)
			{
				UnityEngine.Object obj = Resources.Load(string.Format("Prefabs/{0}", pack.UIPanelPrefab));
				if (obj)
				{
					return UnityEngine.Object.Instantiate(obj) as GameObject;
				}
				return null;
			}
			return AssetBundleLoaderManager.getAssetBundle(ServerOffersLoader.BUNDLE_NAME).Load(pack.UIPanelPrefab) as GameObject;
		}
		return null;
	}

	/// <summary>
	/// Same lookup as the index overload, for a Pack already in hand.
	/// </summary>
	public static GameObject InstantiatePanelPrefab(Pack p)
	{
		if (!string.IsNullOrEmpty(p.UIPanelPrefab))
		{
			if (!p.Bundle)
			{
				UnityEngine.Object obj = Resources.Load(string.Format("Prefabs/{0}", p.UIPanelPrefab));
				if (obj)
				{
					return UnityEngine.Object.Instantiate(obj) as GameObject;
				}
				return null;
			}
			return AssetBundleLoaderManager.getAssetBundle(ServerOffersLoader.BUNDLE_NAME).Load(p.UIPanelPrefab) as GameObject;
		}
		return null;
	}

	/// <summary>
	/// Same two-way lookup, applied to the name set by the storekit_prefab key.
	/// </summary>
	public static GameObject InstantiateSKPrefab(int index)
	{
		Pack pack = IAPManager.GetPack(index);
		if (!string.IsNullOrEmpty(pack.SKPrefabName))
		{
			if (!pack.Bundle)
			{
				UnityEngine.Object obj = Resources.Load(string.Format("Prefabs/{0}", pack.SKPrefabName));
				if (obj)
				{
					return UnityEngine.Object.Instantiate(obj) as GameObject;
				}
				return null;
			}
			return AssetBundleLoaderManager.getAssetBundle(ServerOffersLoader.BUNDLE_NAME).Load(pack.SKPrefabName) as GameObject;
		}
		return null;
	}

	/// <summary>
	/// Ignores the pack; the starter offer depends only on saved progress.
	/// </summary>
	private static bool isStarterPackAvailable(Pack p)
	{
		return IAPManager.IsStarterPackAvailable();
	}

	/// <summary>
	/// Available only while every condition holds: the player is beyond map 1, type 1, mission 6
	/// (any other map or type counts), weapon 6 and region 2 are still locked, starterlastoffer is
	/// not 1, and play time has not used up the allowance. Example: map 1, type 1, mission 5 leaves
	/// flag false, so there is no offer.
	/// </summary>
	public static bool IsStarterPackAvailable()
	{
		int num = SaveLoadData.loadInt("last_map_unblocked", 1);
		int num1 = SaveLoadData.loadInt("last_type_mission_unblocked", 1);
		int num2 = SaveLoadData.loadInt("last_mission_number_unblocked", 1);
		bool flag = !(num == 1 && num1 == 1) || num2 > 6;
		int num3 = SaveLoadData.loadInt("weapon_6_unlocked", 0);
		bool flag1 = SaveLoadData.loadInt("region_unlocked_2", 0) == 1;
		int num4 = PlayerPrefs.GetInt("timeplayed", 0);
		// Seconds left equal the allowance minus the saved play time plus the current session
		// counter; zero or less hides the offer.
		int num5 = DeadHunter.starterpackSecondsAvailable - (num4 + DeadHunter.contadorsegundosjugados);
		if (PlayerPrefs.GetInt("starterlastoffer", 0) == 1 || num3 == 1 || !flag || flag1 || num5 <= 0)
		{
			return false;
		}
		return true;
	}

	public static void Load_IAPs()
	{
		UnityEngine.Debug.Log("LOAD IAPs ");
		string str = "IAP_GENERA";
		AssetBundle assetBundle = AssetBundleLoaderManager.getAssetBundle(IAPsLoader.BUNDLE_NAME);
		TextAsset textAsset = null;
		// Uses the built-in Resources copy when the packs bundle is not loaded.
		textAsset = (assetBundle ? assetBundle.Load(str, typeof(TextAsset)) as TextAsset : Resources.Load(str, typeof(TextAsset)) as TextAsset);
		try
		{
			IAPManager.parsePacks(textAsset);
		}
		catch (Exception)
		{
			// If parsing throws (a null asset, a short line or a bad number), the Resources copy
			// is parsed instead; an exception raised there propagates.
			textAsset = Resources.Load(str, typeof(TextAsset)) as TextAsset;
			IAPManager.parsePacks(textAsset);
		}
		// An empty file leaves the flag unset but still notifies listeners.
		if (IAPManager.IAPProductsListID.Count > 0)
		{
			IAPManager.IAPlist_PRE_loaded = true;
		}
		IAPManager.synchronizePacks();
	}

	/// <summary>
	/// Linear search; returns the first pack whose product id matches, or null.
	/// </summary>
	public static Pack ObtainPackById(string id)
	{
		for (int i = 0; i < IAPManager.packs.Count; i++)
		{
			if (IAPManager.packs[i].IDProduct == id)
			{
				return IAPManager.packs[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Returns visible packs of type 10, 12 or 20, in file order.
	/// </summary>
	public static List<Pack> ObtainWeaponsPack()
	{
		return IAPManager.packs.FindAll(new Predicate<Pack>(IAPManager.weaponPackPred));
	}

	/// <summary>
	/// Reads key/value pairs from offset onward in steps of two and skips unknown keys. A known key
	/// in the last slot with no value throws IndexOutOfRangeException, and a non-numeric value
	/// throws FormatException.
	/// </summary>
	private static void parseExtraParams(string[] keyvalue, int offset, Pack data)
	{
		for (int i = offset; i < (int)keyvalue.Length; i = i + 2)
		{
			if (keyvalue[i] == "region")
			{
				data.Region = int.Parse(keyvalue[i + 1]);
			}
			else if (keyvalue[i] == "bundle")
			{
				data.Bundle = int.Parse(keyvalue[i + 1]) == 1;
			}
			else if (keyvalue[i] == "storekit_prefab")
			{
				data.SKPrefabName = keyvalue[i + 1];
			}
			else if (keyvalue[i] == "ui_news_prefab")
			{
				data.UIPanelPrefab = keyvalue[i + 1];
			}
			else if (keyvalue[i] == "weapon")
			{
				data.WeaponId = int.Parse(keyvalue[i + 1]);
			}
			else if (keyvalue[i] == "weapon2")
			{
				data.Weapon2Id = int.Parse(keyvalue[i + 1]);
			}
		}
	}

	/// <summary>
	/// Replaces every list on each call, so earlier results are dropped. Each line is split on ';'
	/// and values are read at the odd positions 1 to 17, with key/value extras from position 18. A
	/// line with fewer than 18 fields throws.
	/// </summary>
	private static void parsePacks(TextAsset data)
	{
		Stream memoryStream = new MemoryStream(data.bytes);
		IAPManager.IAPProducts_title = new List<string>();
		IAPManager.IAPProductsListID = new List<string>();
		IAPManager.IAPCoins = new List<int>();
		IAPManager.IAPPorcentage = new List<int>();
		IAPManager.IAPType = new List<int>();
		IAPManager.IAPPackIcon = new List<int>();
		IAPManager.IAPisDeal = new List<int>();
		IAPManager.IAPMostrarEn = new List<int>();
		IAPManager.IAPOcultarEn = new List<int>();
		IAPManager.packs = new List<Pack>();
		using (StreamReader streamReader = new StreamReader(memoryStream))
		{
			int num1 = 0;
			while (true)
			{
				string str = streamReader.ReadLine();
				string str1 = str;
				if (str == null)
				{
					break;
				}
				Pack pack = new Pack();
				string[] strArrays = str1.Split(";".ToCharArray());
				pack.Name = strArrays[1];
				IAPManager.IAPProducts_title.Add(strArrays[1]);
				pack.IDProduct = strArrays[3];
				IAPManager.IAPProductsListID.Add(strArrays[3]);
				pack.Prize = int.Parse(strArrays[5]);
				IAPManager.IAPCoins.Add(pack.Prize);
				pack.Percentage = int.Parse(strArrays[7]);
				IAPManager.IAPPorcentage.Add(pack.Percentage);
				pack.PType = int.Parse(strArrays[9]);
				IAPManager.IAPType.Add(pack.PType);
				pack.Icon = int.Parse(strArrays[11]);
				IAPManager.IAPPackIcon.Add(pack.Icon);
				int num2 = int.Parse(strArrays[13]);
				pack.Deal = num2 == 1;
				IAPManager.IAPisDeal.Add(num2);
				pack.Start = int.Parse(strArrays[15]);
				IAPManager.IAPMostrarEn.Add(pack.Start);
				pack.End = int.Parse(strArrays[17]);
				IAPManager.IAPOcultarEn.Add(pack.End);
				// These defaults must come before parseExtraParams, so lines without extras get no
				// region, no weapon and Resources loading.
				pack.Region = 0;
				pack.Weapon2Id = -1;
				pack.WeaponId = -1;
				pack.Bundle = false;
				pack.UIPanelPrefab = null;
				pack.SKPrefabName = null;
				IAPManager.parseExtraParams(strArrays, 18, pack);
				// The first line is the starter pack and uses the progress test; every later line
				// uses the install-time window test.
				if (num1 != 0)
				{
					pack.Pred = new Predicate<Pack>(IAPManager.canBeShowed);
				}
				else
				{
					pack.Pred = new Predicate<Pack>(IAPManager.isStarterPackAvailable);
				}
				IAPManager.packs.Add(pack);
				num1++;
			}
			IAPManager.NumPacks = num1;
		}
	}

	/// <summary>
	/// The Synchronized accessors lock on the type here because they are static, so concurrent
	/// subscribes cannot drop a handler.
	/// </summary>
	public static event Action<int> OnNewPacks
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			IAPManager.onNewPacks += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			IAPManager.onNewPacks -= value;
		}
	}

	public static event Action<string> OnPackPurchased
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			IAPManager.onPackPurchased += value;
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			IAPManager.onPackPurchased -= value;
		}
	}

	/// <summary>
	/// Passes the purchased product id to subscribers; does nothing when there are none.
	/// </summary>
	public static void NotifyPurchase(string idProduct)
	{
		if (IAPManager.onPackPurchased != null)
		{
			IAPManager.onPackPurchased(idProduct);
		}
	}

	/// <summary>
	/// Passes the saved local pack version to subscribers after a reload.
	/// </summary>
	private static void synchronizePacks()
	{
		if (IAPManager.onNewPacks != null)
		{
			IAPManager.onNewPacks(IAPsLoader.GetLocalVersion());
		}
	}

	public static int StartIAP(int index)
	{
		return IAPManager.IAPMostrarEn[index];
	}

	/// <summary>
	/// A pack with no predicate counts as visible, but its type must still be 10, 12 or 20.
	/// </summary>
	private static bool weaponPackPred(Pack p)
	{
		bool pred = true;
		if (p.Pred != null)
		{
			pred = p.Pred(p);
		}
		if (pred && (p.PType == 10 || p.PType == 12 || p.PType == 20))
		{
			return true;
		}
		return false;
	}
}
