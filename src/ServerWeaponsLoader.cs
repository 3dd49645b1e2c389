/*
 * Keeps a weapons asset bundle in sync with a server. It stores the installed bundle version under
 * the version URL's key and stores the last check time in ticks. Awake resets bad saved data,
 * picks the bundle URL and, when a download finished earlier, reloads weapons. Start may run the
 * daily check coroutine, which reads the server's version text, downloads a newer bundle and
 * records its version. The static sync flag carries a finished download over to the next Awake, so
 * new weapons load on a later scene load and not at once.
 */
using UnityEngine;

using System.Collections;

public class ServerWeaponsLoader : MonoBehaviour {

	private const int BUILT_IN_VERSION   = 1;
	private const string VERSION_LASTCHECK  = "weapons_last_sync";
	private const bool FIXED_URL = true;
	/// <summary>
	/// A tick is 100 ns, so this is one day: 86400 s × 10^7.
	/// </summary>
	public  const long TICKS_PER_CHECK = 864000000000; // 24*3600*10000000
	
	// URLs del archivo de versión. Se accede mediante HTTP GET y contiene solo la versión numérica.
	private const string VERSION_REMOTE_SERVER_URL = "http://downloads.example/zhunter/AssetBundles/weapons/android/version.txt";
	/// <summary>
	/// Worked out once, when the class first initialises, from the device language at that moment.
	/// </summary>
	private static readonly string VERSION_LOCAL_SERVER_URL = string.Format("127.0.0.1/android/weapons/{0}/version.txt", getCountry());
	
	// URLs del bundle. Valor por defecto.
	private const string BUNDLE_REMOTE_SERVER_URL  = "http://downloads.example/zhunter/AssetBundles/weapons/android/WeaponsBundle.unity3d";
	private static readonly string BUNDLE_LOCAL_SERVER_URL 	 = string.Format("127.0.0.1/android/weapons/{0}/WeaponsBundle.unity3d", getCountry());
	
	/// <summary>
	/// Chooses the local or the remote URL pair for both the version and the bundle; every method
	/// reads it, so the version key changes with it.
	/// </summary>
	[SerializeField] private bool useLocalServer = true;
	[SerializeField] private bool checkForUpdatesAutomatically = true;

	/// <summary>
	/// Set in Awake; other classes read it through BUNDLE_NAME to find the downloaded bundle.
	/// </summary>
	private static string bundle_name = string.Empty;
	public static string BUNDLE_NAME {get{return bundle_name;}}

	/// <summary>
	/// Set by updateWeaponsFromServer after a download succeeds and cleared by the next Awake that
	/// sees it.
	/// </summary>
	private static bool sync = false;

	
	// Devuelve la versión de los datos guardados en local.
	private int GetCurrentLocalVersion(string url) {
		// The saved version is keyed by the URL string; with no saved value it falls back to
		// BUILT_IN_VERSION.
		return SaveLoadData.loadInt(url,BUILT_IN_VERSION);
	}


	private static string getCountry()
	{
		return langToCode();
	}

		
	/// <summary>
	/// Unknown and every language not listed fall back to "en".
	/// </summary>
	static string langToCode()
	{
		switch(Application.systemLanguage)
		{
		case SystemLanguage.Afrikaans:
			return "aa";
		case SystemLanguage.Arabic:
			return "ar";
		case SystemLanguage.Basque:
			return "eu";
		case SystemLanguage.Belarusian:
			return "be";
		case SystemLanguage.Bulgarian:
			return "bg";
		case SystemLanguage.Catalan:
			return "ca";
		case SystemLanguage.Chinese:
			return "zh";
		case SystemLanguage.Czech:
			return "cs";
		case SystemLanguage.Danish:
			return "da";
		case SystemLanguage.Dutch:
			return "nl";
		case SystemLanguage.English:
			return "en";
			
			
		case SystemLanguage.Estonian:
			return "et";
		case SystemLanguage.Faroese:
			return "fo";
		case SystemLanguage.Finnish:
			return "fi";
		case SystemLanguage.French:
			return "fr";
		case SystemLanguage.German:
			return "de";
		case SystemLanguage.Greek:
			return "el";
		case SystemLanguage.Hebrew:
			return "he";
		case SystemLanguage.Hungarian:
			return "hu";
		case SystemLanguage.Icelandic:
			return "is";
		case SystemLanguage.Indonesian:
			return "id";
		case SystemLanguage.Italian:
			return "it";
		case SystemLanguage.Japanese:
			return "ja";
		case SystemLanguage.Korean:
			return "ko";
		case SystemLanguage.Latvian:
			return "lv";
		case SystemLanguage.Lithuanian:
			return "lt";
		case SystemLanguage.Norwegian:
			return "no";
		case SystemLanguage.Polish:
			return "pl";
		case SystemLanguage.Portuguese:
			return "pt";
		case SystemLanguage.Romanian:
			return "ro";
		case SystemLanguage.Russian:
			return "ru";
		case SystemLanguage.SerboCroatian:
			return "sr";
		case SystemLanguage.Slovak:
			return "sk";
		case SystemLanguage.Slovenian:
			return "sl";
		case SystemLanguage.Spanish:
			return "es";
		case SystemLanguage.Swedish:
			return "sv";
		case SystemLanguage.Thai:
			return "th";
		case SystemLanguage.Turkish:
			return "tr";
		case SystemLanguage.Ukrainian:
			return "uk";
		case SystemLanguage.Vietnamese:
			return "vi";
		case SystemLanguage.Unknown:
			return "en";
			
			
			
		default:
			return "en";
		}
	}
		

	
	
	void Awake() {
		
		// Con los datos guardados en local no consegumos la versión, revertimos a los datos de fábrica
		if (GetCurrentLocalVersion() < BUILT_IN_VERSION) {
			ResetToBuiltIn();		
		}
		
		if (useLocalServer) {
			bundle_name = BUNDLE_LOCAL_SERVER_URL;
		} else {
			bundle_name = BUNDLE_REMOTE_SERVER_URL;
		}
		
		// This runs only in an Awake that comes after a successful update, such as when a later
		// scene creates this component again.
		if(sync)
		{
			sync = false;
			Debug.Log("[ServerWeaponsLoader] Synchronizing weapons");
			WeaponsManager.Load_armas();
		}
		
	}
	
	
	
	// Use this for initialization
	void Start () {
		if(checkForUpdatesAutomatically)
			StartCoroutine(CheckForUpdatesCoroutine());
	}
	
	


	// Devuelve cierto si local o remoto se ha inicializado correctamente
	public bool ExistsBundle() {
		
		// A version above the built-in one means a bundle was downloaded, so it must be loaded
		// under bundle_name; otherwise the built-in data is enough.
		if (GetCurrentLocalVersion() > BUILT_IN_VERSION) {
			return AssetBundleLoaderManager.getAssetBundle(bundle_name) != null;
		}
		return true;
	}
	
	
	public bool IsTimeToCheck() {
		
		// With no saved value the default is now, so the difference is about 0 and no check
		// happens. After ResetToBuiltIn stores 0, the difference is Now.Ticks, far above one day,
		// so a check is due.
		long lastCheck = SaveLoadData.LoadLong(VERSION_LASTCHECK, System.DateTime.Now.Ticks);
		return (System.DateTime.Now.Ticks - lastCheck) >= TICKS_PER_CHECK;
	}
	


	
	public void CheckForUpdates() {

		Debug.Log("[ServerWeaponsLoader] Time to look for an update?");
		if (IsTimeToCheck()) {
			Debug.Log("[ServerWeaponsLoader] Looking for updates");	

			// The time is stored before the download starts, so a failed download also waits
			// another day.
			SaveLoadData.SaveLong(VERSION_LASTCHECK, System.DateTime.Now.Ticks);
			StartCoroutine(updateWeaponsFromServer());
		}
		else
			Debug.Log("[ServerWeaponsLoader] Not yet!");	
	}

	public IEnumerator CheckForUpdatesCoroutine() {
		
		if (IsTimeToCheck()) {
			// Keeps the object alive across scene loads while downloading; Destroy then removes
			// only this component once the update is done. If no check is due, nothing is kept or
			// destroyed.
			DontDestroyOnLoad(this);
			Debug.Log("[ServerWeaponsLoader] Looking for updates");	
			
			SaveLoadData.SaveLong(VERSION_LASTCHECK, System.DateTime.Now.Ticks);
			yield return StartCoroutine(updateWeaponsFromServer());
			Destroy(this);
		}
	}
	
	public void ResetToBuiltIn() {
		
		string url_version = useLocalServer ? VERSION_LOCAL_SERVER_URL : VERSION_REMOTE_SERVER_URL;
		
		// Drops whatever bundle is cached under the version URL, sets the saved version back to
		// built-in, and sets last-check to 0 so the next IsTimeToCheck returns true.
		AssetBundleLoaderManager.Unload(url_version, true);
		SaveLoadData.saveInt(url_version,BUILT_IN_VERSION);
		SaveLoadData.SaveLong(VERSION_LASTCHECK, (long)0);
	}
	
	
	/**
	 * Intenta obtener y cachear el bundle del servidor.
	 */
	public IEnumerator DownloadWeaponsFromServer() {
		
		SaveLoadData.SaveLong(VERSION_LASTCHECK, System.DateTime.Now.Ticks);
		
		
		// 1) Obtener la versión del bundle
		
		string url = useLocalServer ? VERSION_LOCAL_SERVER_URL : VERSION_REMOTE_SERVER_URL;
		
		WWW request = new WWW(url);
		yield return request;
		
		
		if (string.IsNullOrEmpty(request.error)) {  // hay internet & servidor no caído
			
			// int.Parse throws if the body is not a plain integer.
			int serverVersion = int.Parse(request.text);
			
			// Compared with BUILT_IN_VERSION, not with the saved version, so any server version
			// above 1 is downloaded again.
			if (serverVersion > BUILT_IN_VERSION) {
				
				Debug.Log("[ServerWeaponsLoader] Server version: " + serverVersion);
				
				url = useLocalServer ? BUNDLE_LOCAL_SERVER_URL : BUNDLE_REMOTE_SERVER_URL;
				
				
				CoroutineWrapper cw = new CoroutineWrapper(this, AssetBundleLoaderManager.downloadAssetBundle(url,serverVersion));
				yield return cw.coroutine;
				
				// A result of 1 from the download coroutine counts as success; only then is the
				// new version saved. Unlike updateWeaponsFromServer, this path does not set sync.
				if ((int)cw.result == 1) {
					Debug.Log("[ServerWeaponsLoader] New version from server");	
					
					SaveLoadData.saveInt(useLocalServer ? VERSION_LOCAL_SERVER_URL : VERSION_REMOTE_SERVER_URL, serverVersion);
				}
				
			}
		}
	}
	
	
	
	/// <summary>
	/// It does not store the check time itself; CheckForUpdates and CheckForUpdatesCoroutine do
	/// that before starting it.
	/// </summary>
	private IEnumerator updateWeaponsFromServer() {
		
		// 1) Obtener la versión del bundle
		
		string url = useLocalServer ? VERSION_LOCAL_SERVER_URL : VERSION_REMOTE_SERVER_URL;
		
		GetCurrentLocalVersion(url);
		
		WWW request = new WWW(url);
		yield return request;
		
		if (string.IsNullOrEmpty(request.error)) {  // hay internet & servidor no caído
			
			
			int serverVersion = int.Parse(request.text);
			
			if (serverVersion > BUILT_IN_VERSION) {
				
				Debug.Log("[ServerWeaponsLoader] Server version: " + serverVersion);
				
				url = useLocalServer ? BUNDLE_LOCAL_SERVER_URL : BUNDLE_REMOTE_SERVER_URL;
				
				CoroutineWrapper cw = new CoroutineWrapper(this, AssetBundleLoaderManager.downloadAssetBundle(url,serverVersion));
				yield return cw.coroutine;
				
				if ((int)cw.result == 1) {
					Debug.Log("[ServerWeaponsLoader] New version from server. Sync next time");	
					
					SaveLoadData.saveInt(useLocalServer ? VERSION_LOCAL_SERVER_URL : VERSION_REMOTE_SERVER_URL, serverVersion);
					// Weapons are not reloaded here; the next Awake calls
					// WeaponsManager.Load_armas.
					sync = true;
				}

			}
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Same lookup as the private overload, with the URL chosen by useLocalServer.
	/// </summary>
	public int GetCurrentLocalVersion() {
		string url_version = useLocalServer ? VERSION_LOCAL_SERVER_URL : VERSION_REMOTE_SERVER_URL;
		
		return SaveLoadData.loadInt(url_version,BUILT_IN_VERSION);
	}
}
