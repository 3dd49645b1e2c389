/*
 * Keeps a per-language set of news entries and refreshes it from a server at most once a day.
 * Awake falls back to the built-in set when the saved version is below BUILT_IN_VERSION. The daily
 * check downloads and parses news.json only when the server's version number is higher than the
 * saved one. That number is stored under the formatted version URL as its key, so each language
 * and server choice keeps its own. LoadFromDisk builds News objects from stored JSON, or from
 * Resources when none is stored.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using System.IO;


public partial class NewsLoader : MonoBehaviour
{
	#region Enum Types
	/// <summary>
	/// Outcome read from CoroutineWrapper.result after parsing; only CORRECT lets the new version
	/// number be saved.
	/// </summary>
	public enum NEWS_UPDATERESULT : int
	{
		CORRECT,
		UPDATED_WITH_ERRORS
	}
	#endregion

	#region Constant Attributes
	const string IMG_PREFIX = "news_img";

	// news.json, version.txt and news images (in the news directory)  need to be included
	//  in the built-in version so NewsLoader can work offline
	const int BUILT_IN_VERSION = 1;

	const string VERSION_LASTCHECK = "news_last_sync";
	
	/// <summary>
	/// Ticks are 100 ns, so one day is 86,400 s × 10,000,000 = 864,000,000,000 ticks.
	/// </summary>
	public const long TICKS_PER_CHECK = 864000000000L; //equivalent to 1 day, 24 hours;
	#endregion
	
	const string VERSION_REMOTE_SERVER_URL = "http://news.example/zhunter/news/{0}/version.txt";
	const string VERSION_LOCAL_SERVER_URL = "127.0.0.1/news/{0}/version.txt";
	
	const string NEWS_REMOTE_SERVER_URL = "http://news.example/zhunter/news/{0}/news.json";
	const string NEWS_LOCAL_SERVER_URL = "127.0.0.1/news/{0}/news.json";
	
	[SerializeField] private bool useLocalServer = true;
	[SerializeField] private bool checkForUpdatesAutomatically = true;
	
	void Awake ()
	{
		
		// With nothing saved the version defaults to BUILT_IN_VERSION, so a reset happens only
		// when a lower number was stored.
		int newsVersion = GetCurrentLocalVersion();
		if(newsVersion < BUILT_IN_VERSION)
			ResetToBuiltIn();
	}
	
	// Use this for initialization
	void Start ()
	{
		// When another NewsLoader exists, this component removes itself instead of starting a
		// check; Destroy(this) removes the component, not its GameObject.
		NewsLoader[] objMultiple = FindObjectsOfType(typeof(NewsLoader)) as NewsLoader[];
		if(objMultiple != null && objMultiple.Length > 1)
			Destroy(this);
		else if(checkForUpdatesAutomatically)
			StartCoroutine(CheckForUpdatesCoroutine());
	}
	
	/// <summary>
	/// Deletes everything downloaded under persistentDataPath/news. It then saves the built-in
	/// version number and a last-check time of 0, so the next IsTimeToCheck returns true.
	/// </summary>
	public void ResetToBuiltIn()
	{
		string dirPath = string.Format("{0}/news", buildStoragePath());

		if(Directory.Exists(dirPath))
			Directory.Delete(dirPath,true);

		string version_file = (useLocalServer ? VERSION_LOCAL_SERVER_URL : VERSION_REMOTE_SERVER_URL);
		version_file = string.Format(version_file, langToCode());

		SaveLoadData.saveInt(version_file, BUILT_IN_VERSION, false);
		SaveLoadData.SaveLong(VERSION_LASTCHECK, 0);
	}
	
	public bool IsTimeToCheck()
	{
		long lastCheckDate = SaveLoadData.LoadLong(VERSION_LASTCHECK, 0);
		// Example: a stored value of 0 makes the difference the full current tick count, far above
		// one day, so a check is due.
		return(DateTime.Now.Ticks - lastCheckDate >= TICKS_PER_CHECK); 
	}
	
	public void CheckForUpdates()
	{
		Debug.Log("[NewsLoader] Time to look for an update?");
		
		if(IsTimeToCheck())
		{
			//check again in 1 day
			Debug.Log("[NewsLoader] Looking for updates");
			// The timestamp is saved before downloading, so a failed download is not tried again
			// until a day later.
			SaveLoadData.SaveLong(VERSION_LASTCHECK, DateTime.Now.Ticks);
			StartCoroutine(downloadJSONNews ());
		}
		else
			Debug.Log("[NewsLoader] Not yet!");
	}
	
	public IEnumerator CheckForUpdatesCoroutine()
	{
		if(IsTimeToCheck())
		{
			// Keeps the loader alive if the scene changes while downloading; the component is
			// removed once the download coroutine finishes.
			DontDestroyOnLoad(this);
			Debug.Log("[NewsLoader] Looking for updates");
			//check again in 1 day
			SaveLoadData.SaveLong(VERSION_LASTCHECK, DateTime.Now.Ticks);
			yield return StartCoroutine(downloadJSONNews ());

			Destroy(this);
		}
	}
	
	private IEnumerator downloadJSONNews ()
	{
		//first, check if there's a newer version in our server
		string url = (useLocalServer ? VERSION_LOCAL_SERVER_URL : VERSION_REMOTE_SERVER_URL);
		url = string.Format(url, langToCode());
		WWW versionRequest = new WWW(url);
		yield return versionRequest;
		
		if(string.IsNullOrEmpty(versionRequest.error))
		{
			int serverVersion = int.Parse(versionRequest.text);
			
			if(serverVersion > GetCurrentLocalVersion())
			{
				url = (useLocalServer ? NEWS_LOCAL_SERVER_URL : NEWS_REMOTE_SERVER_URL);
				url = string.Format(url, langToCode());
				WWW request = new WWW(url);
				yield return request;
				
				if(string.IsNullOrEmpty(request.error))
				{
					JSONNode json = null;
					
					try
					{
						json = JSON.Parse(request.text);
					}catch(Exception ex){
						// On a parse failure both requests are disposed and the coroutine ends,
						// leaving the saved version unchanged so a later check downloads again.
						Debug.Log("[NewsLoader] corrupted news json file: " + ex.Message);
						request.Dispose();
						versionRequest.Dispose();
						yield break;
					}
	
					if(json != null)
					{
						// parseJSONNews runs as a nested coroutine; CoroutineWrapper holds its
						// result for reading after it completes.
						CoroutineWrapper cw = new CoroutineWrapper(this,parseJSONNews(json));
						yield return cw.coroutine;
						
						if(((NEWS_UPDATERESULT)cw.result) == NEWS_UPDATERESULT.CORRECT)
						{
							Debug.Log("[NewsLoader] New version!!!!");
							// Because the server version is saved only on CORRECT, a parse that
							// ends with errors is downloaded again at the next daily check.
							updateVersionNumber(serverVersion);
						}
					}
				}
				
				request.Dispose();
			}
		}
		
		versionRequest.Dispose();
	}
	
	private void updateVersionNumber(int version)
	{
		string url = (useLocalServer ? VERSION_LOCAL_SERVER_URL : VERSION_REMOTE_SERVER_URL);
		url = string.Format(url, langToCode());
		SaveLoadData.saveInt(url, version, false);
	}

	public int GetCurrentLocalVersion()
	{
		string url = (useLocalServer ? VERSION_LOCAL_SERVER_URL : VERSION_REMOTE_SERVER_URL);
		url = string.Format(url, langToCode());
		// Reads under the same URL-shaped key that updateVersionNumber and ResetToBuiltIn write;
		// all three must format it identically.
		return SaveLoadData.loadInt(url,BUILT_IN_VERSION);
	}
	
	string langToCode()
	{
		return LoadLanguage.language;
	}
	
	string buildStoragePath ()
	{
		return Application.persistentDataPath;
	}
	
	void createDirectory ()
	{
		DirectoryInfo dir = Directory.CreateDirectory(string.Format("{0}/news/{1}", buildStoragePath (), langToCode()));
		dir = Directory.CreateDirectory(string.Format("{0}/news/imgs/{1}", buildStoragePath (), langToCode()));
	}
	
	List<News> parseNews(JSONNode json)
	{
		List<News> temp = new List<News>();
		//---------JSON parsing----------
		foreach(JSONNode jsonNews in json["newsblock"].Childs)
		{
			News news = new News();
			// A missing url falls back to url_android, and a missing id falls back to the URL, so
			// entries without an id are told apart by their link.
			if(jsonNews["url"] != null)
				news.URL = jsonNews["url"].Value;
			else
				news.URL = jsonNews["url_android"].Value;
			if(jsonNews["id"] != null)
				news.ID = jsonNews["id"].Value;
			else
				news.ID = news.URL;
			news.Title = jsonNews["title"];
			news.Text = (string)jsonNews["text"];
			if(jsonNews["refresh"] != null)
				news.ReloadScene = jsonNews["refresh"].AsBool;
			else
				news.ReloadScene = false;
			if(jsonNews["onetime"] != null)
				news.OneTime = jsonNews["onetime"].AsBool;
			else
				news.OneTime = true;
			news.Prizes = new List<Prize>();
			if(jsonNews["prizes"] != null)
				parsePrizes(jsonNews["prizes"],news);
			
			if(!string.IsNullOrEmpty((string)jsonNews["imgurl"])) {
				// Here imgurl is read as a file path and its bytes are decoded; LoadImage resizes
				// the 1×1 texture to the image's size.
				byte[] imgData = File.ReadAllBytes(jsonNews["imgurl"]);
				Texture2D tex = new Texture2D(1,1,TextureFormat.RGB24,false);
				tex.LoadImage(imgData);
				news.Img = tex;
			}
			else
			{
				Texture2D tex = Resources.Load<Texture2D>("news/imgs/not-available.png");
				news.Img = tex;
			}
			

			temp.Add(news);
		}
		return temp;
	}
	
	public List<News> LoadFromDisk()
	{
		List<News> temp = new List<News>();
		
		string storedLang = langToCode();
		
		string newsPath = string.Format("{0}/news/{1}/news_local.json", buildStoragePath(), storedLang);
		//should only execute the first time
		if(File.Exists(newsPath))
		{
			//load json to js node
			FileStream json = null;
			
			//parse and give values to struct
			try
			{
				json = File.OpenRead(newsPath);
				
				JSONNode JsonDoc = SimpleJSON.JSONNode.LoadFromStream(json);
				json.Close();
				
				return parseNews(JsonDoc);
			}
			catch(Exception ex)
			{
				Debug.Log(ex.Message);
				Debug.Log("[NewsLoader] Wrong news file format, back to built-in version");
				if (json != null)
					json.Close();
				// ResetToBuiltIn deletes the stored news, so the recursive call finds no file and
				// takes the built-in branch, ending after one extra level.
				ResetToBuiltIn();
				return LoadFromDisk();
			}
		}
		else
		{
			//fallback news (built-in)
			updateVersionNumber(BUILT_IN_VERSION);
			createDirectory();
			// With no stored file, the bundled news from Resources is used after the version is
			// set to the built-in number and the folders are created.
			return parseBuiltinNews();
		}
		
	}
	
	List<News> parseBuiltinNews()
	{
		string lang = langToCode();
		List<News> temp = new List<News>();
		string newsJsonPath = string.Format("news/{0}/news_local",langToCode());
		TextAsset json = Resources.Load(newsJsonPath) as TextAsset;
		JSONNode JsonDoc = JSON.Parse(json.text);
		foreach(JSONNode jsonNews in JsonDoc["newsblock"].Childs)
		{
			News news = new News();
			if(jsonNews["url"] != null)
				news.URL = jsonNews["url"].Value;
			else
				news.URL = jsonNews["url_android"].Value;
			if(jsonNews["id"] != null)
				news.ID = jsonNews["id"].Value;
			else
				news.ID = news.URL;

			news.Title = jsonNews["title"].Value;
			news.Text = jsonNews["text"];
			if(jsonNews["refresh"] != null)
				news.ReloadScene = jsonNews["refresh"].AsBool;
			else
				news.ReloadScene = false;
			if(jsonNews["onetime"] != null)
				news.OneTime = jsonNews["onetime"].AsBool;
			else
				news.OneTime = true;
			news.Prizes = new List<Prize>();
			if(jsonNews["prizes"] != null)
				parsePrizes(jsonNews["prizes"],news);

			if(!string.IsNullOrEmpty((string)jsonNews["imgurl"])) {
				string imgPath;
				// When localized_img is true, a per-language image is used: for code en and imgurl
				// promo the path is news/imgs/en/promo, otherwise it is news/imgs/promo.
				if(jsonNews["localized_img"] != null && jsonNews["localized_img"].AsBool)
					imgPath = string.Format("news/imgs/{0}/{1}", lang, jsonNews["imgurl"].Value);
				else
					imgPath = string.Format("news/imgs/{0}", jsonNews["imgurl"].Value);
				Texture2D tex = Resources.Load(imgPath) as Texture2D;
				news.Img = tex;
			}
			else
			{
				Texture2D tex = Resources.Load("news/imgs/not-available") as Texture2D;
				news.Img = tex;
			}

			temp.Add(news);
		}

		return temp;
	}
	
	private void parsePrizes(JSONNode prizes, News theNews)
	{
		// Appends one Prize per child; the caller must set theNews.Prizes to a list first, as both
		// parsers do.
		foreach(JSONNode prize in prizes.Childs)
		{
			Prize aPrize = new Prize();
			aPrize.Key = prize["id"].Value;
			aPrize.Value = prize["value"].AsInt;
			aPrize.IsAccumulative = prize["accumulative"].AsBool;
			theNews.Prizes.Add(aPrize);
		}
	}
}
