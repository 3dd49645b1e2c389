/*
 * Holds the packs asset-bundle name and a language-code helper. Awake chooses the remote or local
 * bundle address from the useLocalServer inspector flag and stores it in a static field, which
 * BUNDLE_NAME exposes. Other code should read it only after an instance has woken. GetLocalVersion
 * reads the saved pack version under that same name.
 */
using UnityEngine;

public class IAPsLoader : MonoBehaviour
{
	private const int BUILT_IN_VERSION = 1;

	private const string VERSION_LASTCHECK = "packs_last_sync";

	private const bool FIXED_URL = true;

	/// <summary>
	/// One day in .NET ticks: 864,000,000,000 / 10,000,000 ticks per second = 86,400 seconds.
	/// </summary>
	public const long TICKS_PER_CHECK = 864000000000L;

	private const string VERSION_REMOTE_SERVER_URL = "http://packs.example/zhunter/AssetBundles/packs/android/version.txt";

	private const string VERSION_LOCAL_SERVER_URL = "127.0.0.1/android/{0}/version.txt";

	private const string BUNDLE_REMOTE_SERVER_URL = "http://packs.example/zhunter/AssetBundles/packs/android/packs.unity3d";

	private const string BUNDLE_LOCAL_SERVER_URL = "127.0.0.1/android/{0}/packs.unity3d";

	private static bool sync;

	/// <summary>
	/// Empty until Awake runs; because it is static, the last IAPsLoader to wake sets it.
	/// </summary>
	private static string bundle_name = string.Empty;

	[SerializeField]
	private bool useLocalServer = true;

	[SerializeField]
	private bool checkForUpdatesAutomatically = true;

	public static string BUNDLE_NAME
	{
		get
		{
			return IAPsLoader.bundle_name;
		}
	}

	public IAPsLoader()
	{
	}

	/// <summary>
	/// The local choice keeps its {0} placeholder unformatted.
	/// </summary>
	private void Awake()
	{
		if (!this.useLocalServer)
		{
			IAPsLoader.bundle_name = "http://packs.example/zhunter/AssetBundles/packs/android/packs.unity3d";
		}
		else
		{
			IAPsLoader.bundle_name = "127.0.0.1/android/{0}/packs.unity3d";
		}
	}

	private static string getCountry()
	{
		return IAPsLoader.langToCode();
	}

	/// <summary>
	/// Uses the bundle name as the save key. Returns 1, the same value as BUILT_IN_VERSION, when
	/// nothing has been saved.
	/// </summary>
	public static int GetLocalVersion()
	{
		return SaveLoadData.loadInt(IAPsLoader.BUNDLE_NAME, 1);
	}

	/// <summary>
	/// Maps the device language to a two-letter code. Unknown and any language not listed give
	/// "en".
	/// </summary>
	private static string langToCode()
	{
		switch (Application.systemLanguage)
		{
			case SystemLanguage.Afrikaans:
			{
				return "aa";
			}
			case SystemLanguage.Arabic:
			{
				return "ar";
			}
			case SystemLanguage.Basque:
			{
				return "eu";
			}
			case SystemLanguage.Belarusian:
			{
				return "be";
			}
			case SystemLanguage.Bulgarian:
			{
				return "bg";
			}
			case SystemLanguage.Catalan:
			{
				return "ca";
			}
			case SystemLanguage.Chinese:
			{
				return "zh";
			}
			case SystemLanguage.Czech:
			{
				return "cs";
			}
			case SystemLanguage.Danish:
			{
				return "da";
			}
			case SystemLanguage.Dutch:
			{
				return "nl";
			}
			case SystemLanguage.English:
			{
				return "en";
			}
			case SystemLanguage.Estonian:
			{
				return "et";
			}
			case SystemLanguage.Faroese:
			{
				return "fo";
			}
			case SystemLanguage.Finnish:
			{
				return "fi";
			}
			case SystemLanguage.French:
			{
				return "fr";
			}
			case SystemLanguage.German:
			{
				return "de";
			}
			case SystemLanguage.Greek:
			{
				return "el";
			}
			case SystemLanguage.Hebrew:
			{
				return "he";
			}
			case SystemLanguage.Hugarian:
			{
				return "hu";
			}
			case SystemLanguage.Icelandic:
			{
				return "is";
			}
			case SystemLanguage.Indonesian:
			{
				return "id";
			}
			case SystemLanguage.Italian:
			{
				return "it";
			}
			case SystemLanguage.Japanese:
			{
				return "ja";
			}
			case SystemLanguage.Korean:
			{
				return "ko";
			}
			case SystemLanguage.Latvian:
			{
				return "lv";
			}
			case SystemLanguage.Lithuanian:
			{
				return "lt";
			}
			case SystemLanguage.Norwegian:
			{
				return "no";
			}
			case SystemLanguage.Polish:
			{
				return "pl";
			}
			case SystemLanguage.Portuguese:
			{
				return "pt";
			}
			case SystemLanguage.Romanian:
			{
				return "ro";
			}
			case SystemLanguage.Russian:
			{
				return "ru";
			}
			case SystemLanguage.SerboCroatian:
			{
				return "sr";
			}
			case SystemLanguage.Slovak:
			{
				return "sk";
			}
			case SystemLanguage.Slovenian:
			{
				return "sl";
			}
			case SystemLanguage.Spanish:
			{
				return "es";
			}
			case SystemLanguage.Swedish:
			{
				return "sv";
			}
			case SystemLanguage.Thai:
			{
				return "th";
			}
			case SystemLanguage.Turkish:
			{
				return "tr";
			}
			case SystemLanguage.Ukrainian:
			{
				return "uk";
			}
			case SystemLanguage.Unknown:
			{
				return "en";
			}
			case SystemLanguage.Vietnamese:
			{
				return "vi";
			}
		}
		return "en";
	}
}
