/*
 * Fetches a shared level by its code and launches it. Start makes sure a ui_loading_scene exists,
 * instantiating the prefab if none is found. It then either downloads a code passed in through
 * DeadHunter.URLLevel or focuses the input, and it refreshes the topbest code list in the
 * background. press_download starts DownloadLevel, which uses the local file if one exists or
 * fetches it with a 10-second timeout. play_downloadedlevel then checks the region lock, locked
 * superzombies and hearts before play_downloadedlevel_2 loads the mission scene. isdownloading is
 * shared by the download, timeout and cancel paths.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System;

public class ui_download_level : MonoBehaviour 
{
	private ui_loading_scene myloader;

	private string filepath;
	private string codename;
	public tk2dUITextInput textinput;

	public GameObject btn_download;
	public tk2dTextMesh ui_downloading_text;
	private AsyncOperation async;
	/// <summary>
	/// True while a fetch is in flight. During that time cancel will not close the window, and
	/// TimeOutDownload only acts while it is set.
	/// </summary>
	private bool isdownloading=false;
	/// <summary>
	/// Stops a second press from spending another heart.
	/// </summary>
	private bool pressplay=false;

	private bool existerandomlist=false;
	public tk2dTextMesh inputtextmesh;

	private List<string> toprandomcodes;
	private ServerMapsRequest myservermaps;

	/// <summary>
	/// Set when a downloaded level cannot be played, so that cancel loads the ServerMaps scene.
	/// </summary>
	private bool reload_mainscene=false;

	void Start () 
	{
		ui_downloading_text.gameObject.SetActive(false);
		myloader=GameObject.FindObjectOfType<ui_loading_scene>();
		if (!myloader)
		{
			GameObject prefab=Instantiate(Resources.Load("Prefabs/UI_LOADING_SCENE"))as GameObject;
			myloader=prefab.GetComponent<ui_loading_scene>();		
		}
		DeadHunter.is_ui_window_opened=true;

		// A code from a link is used only once: the static fields are cleared before the download
		// starts.
		if (DeadHunter.downloadFromURL && DeadHunter.URLLevel.Length>0)
		{
			codename=DeadHunter.URLLevel;
			textinput.Text=codename;
			DeadHunter.downloadFromURL=false;
			DeadHunter.URLLevel=string.Empty;
			press_download();
		}
		else textinput.SetFocus();
		// The top-list refresh starts on both branches.
		StartCoroutine(DownloadTopLevelsFirst());		

		myservermaps=GameObject.FindObjectOfType<ServerMapsRequest>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	private void update_codename()
	{
		codename=textinput.Text;
		// Any edit after a finished or failed attempt brings the download button back.
		if (btn_download.activeSelf==false)
		{
			btn_download.SetActive(true);
			ui_downloading_text.gameObject.SetActive(false);
		}
	}

	private void press_download()
	{
		// The button stays hidden until update_codename or CodigoNoExiste2 shows it again.
		btn_download.SetActive(false);
		ui_downloading_text.gameObject.SetActive(true);
		ui_downloading_text.text=LoadLanguage.gettext("DOWNLOADING")+"...";
		ui_downloading_text.Commit();
		
		StartCoroutine(DownloadLevel(codename));
	}
	/// <summary>
	/// Runs once the level file is on disk. Region 1 is always playable, and an editorplus value of
	/// Z skips both the region lock and the superzombie lock.
	/// </summary>
	public void play_downloadedlevel()
	{

		string editorplus= PlayerPrefs.GetString("editorplus","A");
		bool isEditorPlusUser=false;
		if (editorplus=="Z") isEditorPlusUser=true;

		ServerMaps.local_map_selected=ServerMaps.get_local_mission_info(codename);
		ServerMaps.carga_local_mision_inLoadMission(codename,1);
		DeadHunter.is_ui_window_opened=false;
		
	  	if (SaveLoadData.loadInt("region_unlocked_"+ServerMaps.local_map_selected.region,0)==0 &&  ServerMaps.local_map_selected.region!=1 && !isEditorPlusUser )
		{

			ui_downloading_text.text=LoadLanguage.gettext("UNLOCK REGION")+" "+ServerMaps.local_map_selected.region+" "+LoadLanguage.gettext("TO PLAY THIS LEVEL");
			ui_downloading_text.Commit();
			isdownloading=false;
			reload_mainscene=true;
		}
		else if (ServerMaps.local_map_selected.hasZombiesBlocked && !isEditorPlusUser)
		{
			string listanombres=string.Empty;

			// Collects the space-separated names of the level's superzombies that are not in
			// superzombies_permitted. An id missing from list_zombies_id is left out.
			foreach(int id in ServerMaps.local_map_selected.superzombies_included)
			{
				if (!ServerMaps.superzombies_permitted.Contains(id))
				{
					int sindice=ServerMaps.list_zombies_id.IndexOf(id);
					if (sindice!=-1)
					{
						string name=ServerMaps.list_zombies_names[sindice];
						listanombres+=name+" ";
						Debug.Log("zombies bloqueados:"+name);

					}
				}
			}
			reload_mainscene=true;
			ui_downloading_text.text=LoadLanguage.gettext("CONTAINS A SUPERZOMBIE LOCKED")+":"+listanombres;
			ui_downloading_text.Commit();
			isdownloading=false;
		}

		else
		{
			HeartsControl hartsc=GameObject.FindObjectOfType<HeartsControl>().GetComponent<HeartsControl>();
			// Does nothing if a play press is already pending. With hearts left, it spends one and
			// runs play_downloadedlevel_2 0.1 s later. With no hearts, it opens the energy offer
			// and calls cancel.
			if (!hartsc.presstoplay)
			{
				if (hartsc.actual_hearts>0)
				{
					if (!pressplay)
					{
						pressplay=true;
						hartsc.presstoplay=true;
						hartsc.delete_heart();
						Invoke("play_downloadedlevel_2",0.1f);
						DeadHunter.is_ui_window_opened=false;
					}
				}
				else
				{
					hartsc.show_more_energy();
					cancel();
				}
			}
		}
		
	}
	private void play_downloadedlevel_2()
	{
		ui_downloading_text.text=LoadLanguage.gettext("LOADING")+"...";
		ui_downloading_text.Commit();

		// Reloads the mission info and switches the mode flags to a local test mission before the
		// scene starts loading.
		ServerMaps.local_map_selected=ServerMaps.get_local_mission_info(codename);
		ServerMaps.carga_local_mision_inLoadMission(codename,1);
		DeadHunter.MODE_TEST_LOCALMISSION=true;
		DeadHunter.MODE_LEVEL_LOCAL_EDITOR=false;

		
		async=Application.LoadLevelAsync(LoadMission.scenename);
		Load ();
	}

	private IEnumerator Load() 
	{
		yield return async;
	}

	private void cancel()
	{
		// If reload_mainscene is set, the ServerMaps scene loads first. The window is destroyed
		// only while no download is running.
		if (reload_mainscene) Application.LoadLevel("ServerMaps");
		if (!isdownloading)
		{
		DeadHunter.is_ui_window_opened=false;
		StopAllCoroutines();
		GameObject.Destroy(this.gameObject);
		}
	}

	private void CodigoNoExiste()
	{
		isdownloading=false;
		ui_downloading_text.text=LoadLanguage.gettext("EL CODIGO NO EXISTE");
		ui_downloading_text.Commit();
		// Leaves the message up for 2 seconds, then CodigoNoExiste2 brings the button back.
		Invoke("CodigoNoExiste2",2.0f);
	}

	private void CodigoNoExiste2()
	{
		isdownloading=false;
		btn_download.SetActive(true);
		ui_downloading_text.gameObject.SetActive(false);
	}
	private void Nointernet()
	{
		// Drops the pending timeout so it cannot fire a second time for this attempt.
		CancelInvoke("TimeOutDownload");
		isdownloading=false;
		ui_downloading_text.text=LoadLanguage.gettext("NO SE PUEDE CONECTAR EN ESTE MOMENTO");
		ui_downloading_text.Commit();
		Invoke("CodigoNoExiste2",2.0f);

	}

	/// <summary>
	/// Kept as a field so TimeOutDownload can dispose of the request in flight. DownloadTopLevels
	/// uses a local variable of its own.
	/// </summary>
	private WWW w;
	/// <summary>
	/// Scheduled 10 s after a network fetch begins. If the fetch is still running then, the request
	/// is disposed and the connection message shown.
	/// </summary>
	private void TimeOutDownload()
	{
		if (isdownloading)
		{
			if (w!=null)
			{
				Debug.Log("Dispose www!");
				w.Dispose();
				w=null;
			}
			Nointernet();
		}
	}

	
	public IEnumerator DownloadLevel(string filename) 
	{
		isdownloading=true;
		checkLocalPath();
		// The local copy lives under the checkLocalPath folder. For example, code ab12 on Android
		// maps to persistentDataPath/myLocalScenes/ab12.txt.
		string url=filepath+"myLocalScenes/"+filename+".txt";
		if (File.Exists(url))
		{
			Debug.Log("El archivo que quiere descargar ya existe en local");
			ui_downloading_text.text=LoadLanguage.gettext("ARCHIVO YA DESCARGADO ANTERIORMENTE");
			ui_downloading_text.Commit();
			isdownloading=false;
			play_downloadedlevel();
			yield break;
		}
		else
		{
			Invoke("TimeOutDownload",10.0f);
			string myurl=DeadHunter.ZHunterEditorURL+"levels/"+filename+".txt";
			Debug.Log("Downloading Web Map: "+myurl);
			
			w=new WWW(myurl);
			yield return w;
			
			// An error while the network is reachable is treated as an unknown code. With no
			// network, the connection message is shown instead.
			if (w.error != null) 
			{
				if (Application.internetReachability!=NetworkReachability.NotReachable) 
				{
					Debug.Log("Error attempting to load scene server txt: "+w.error);
					CodigoNoExiste();
					yield break;
				}
				else Nointernet();
			}
			else
			{

				// The file is written before play_downloadedlevel runs, and that method loads the
				// mission by this same code.
				File.WriteAllBytes(url,w.bytes);
				Debug.Log("Downloaded Succesfully: "+url);
				isdownloading=false;
				CancelInvoke("TimeOutDownload");
				play_downloadedlevel();

						// The download counter and metric only change on a network download, never
						// when a local copy is used.
						int mapasdescargados=PlayerPrefs.GetInt("mapdescargados",0);
						PlayerPrefs.SetInt("mapdescargados",mapasdescargados+1);

						Metricas.flurry_logDownloadLevelEditor(filename);
			}
		}
	}

	public void linktoGenera()
	{
		Application.OpenURL("http://www.studio.example/facebookgames/zhunter");
	}

	/// <summary>
	/// Makes up to 30 random tries and needs more than one listed code. It accepts only a
	/// 4-character code that matches no path in myservermaps.local_mapainfos. Without a
	/// ServerMapsRequest no code qualifies, so the loop stops after 30 tries.
	/// </summary>
	private void getRandomCode()
	{
		btn_download.SetActive(true);
		ui_downloading_text.gameObject.SetActive(false);

		Load_TOPFILE_content();

		bool found=false;
		int intentos=0;
		while (!found){
			intentos++;
			if (intentos>30){ Debug.Log("has BUSCADO DEMASIADO!");break;}
			if (toprandomcodes!=null && toprandomcodes.Count>1)
			{
				int n=UnityEngine.Random.Range(0,toprandomcodes.Count);
				string tmpcode=toprandomcodes[n];
				Debug.Log("radn code:"+tmpcode);
				if (tmpcode.Length==4 && myservermaps)
				{
					bool thereisalready=false;
					foreach (ServerMaps.mapainfo map in myservermaps.local_mapainfos)
					{
						if (map.path==tmpcode && !thereisalready) thereisalready=true;
					}
					if (!thereisalready)
					{
						found=true;
						codename=tmpcode;
						textinput.inputLabel.text=tmpcode;
						textinput.Text=tmpcode;
						inputtextmesh.text=tmpcode;
						update_codename();
						update_codename();
						return;
					}
				}
			}

		}


	}
	
	public void checkLocalPath()
	{
		// Picks the folder by platform: persistentDataPath on iPhone and Android, dataPath on the
		// Windows player, and dataPath/Resources everywhere else.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.Android){
			filepath=Application.persistentDataPath + "/";
		}else if (Application.platform==RuntimePlatform.WindowsPlayer){
			filepath=Application.dataPath+"/";
			
		}else{
			filepath=Application.dataPath+"/Resources/";
		}
		
	}
	
	/// <summary>
	/// Starts the network refresh, and marks the list as available at once if a topbest file is
	/// already on disk.
	/// </summary>
	public IEnumerator DownloadTopLevelsFirst() 
	{
		string filename="topbest";
		
		checkLocalPath();
		
		string url=filepath+""+filename+".txt";
		Debug.Log("DownloadTopLevels topbest:"+url);
		
		StartCoroutine(DownloadTopLevels());
		
		if (File.Exists(url))
		{
			Debug.Log("El archivo topbest que quiere descargar ya existe en local");
			existerandomlist=true;
			yield break;
		}
		yield break;
	}
	
	/// <summary>
	/// On success this overwrites the local topbest file. An error while the network is reachable
	/// clears existerandomlist, and with no network the flag is left as it was.
	/// </summary>
	public IEnumerator DownloadTopLevels() 
	{
		string filename="topbest";

		checkLocalPath();
		
		string url=filepath+""+filename+".txt";
		Debug.Log("DownloadTopLevels topbest:"+url);
		
		string myurl=DeadHunter.ZHunterEditorURL+"levels/"+filename+".txt";
		Debug.Log("Downloading Top Levels: "+myurl);

		WWW w=new WWW(myurl);
			yield return w;
			
			if (w.error != null) 
			{
				if (Application.internetReachability!=NetworkReachability.NotReachable) 
				{
					Debug.Log("Error attempting to load topbest server txt: "+w.error);
					existerandomlist=false;
					yield break;
				}
			}
			else
			{	
				File.WriteAllBytes(url,w.bytes);
				Debug.Log("Downloaded Succesfully topbest: "+url);
				existerandomlist=true;
			}
	}

	/// <summary>
	/// Keeps the first ';' field of each line, so "ab12;x" adds "ab12". If the file is missing,
	/// toprandomcodes keeps its earlier value.
	/// </summary>
	private void Load_TOPFILE_content()
	{
		string filename="topbest";
		
		Debug.Log("LOAD topbest content");
		checkLocalPath();
		
		string fullname=filepath+""+filename+".txt";
		if (File.Exists(fullname))
		{
			StreamReader st=new StreamReader(fullname);
			toprandomcodes=new List<string>();
			StreamReader murl =new StreamReader(fullname);
			using (murl)
			{
				int count=0;
				string line;
				
				while ((line=murl.ReadLine())!=null)
				{
					
					string[] info=line.Split(";"[0]);
					toprandomcodes.Add(info[0]);
					count++;
					Debug.Log("code añadido:"+info[0]);
				}	
				
			}
			st.Close();
			Debug.Log("hay "+toprandomcodes.Count+" random missions in the top file");
		}
	}

	/// <summary>
	/// Reads topbest_upload.txt and posts it as multipart form data named topbest.txt with
	/// overwrite set to yes, then logs the server's reply.
	/// </summary>
	public IEnumerator UploadLevelTop() 
	{
		string filename="topbest";
		
		checkLocalPath();
		string fullnameeditor=filepath+""+filename+"_upload.txt";
		Debug.Log("local upload topbest:"+fullnameeditor);
		StreamReader st=new StreamReader(fullnameeditor);


		byte[] levelData=System.Text.Encoding.UTF8.GetBytes(st.ReadToEnd()); 
		WWWForm form = new WWWForm(); 
		print("form created ");
		form.AddField("action", "level upload");
		form.AddField("MAX_FILE_SIZE", "5000000"); 
		form.AddField("file", "file");
		form.AddField("overwrite", "yes");
		
		form.AddBinaryData("file", levelData, filename+".txt", "text/txt"); 
		print("binary data added ");
		
		WWW w = new WWW(DeadHunter.ZHunterEditorURL+"uploader_simple.php", form);
		print(w.url); 
		print("www created");
		
		yield return w;
		
		Debug.Log("Resultado subir top best:"+w.text);
		
		if (w.error != null) 
		{
			print("error"); 
			print(w.error);
		} 
		else 
		{
			if (w.uploadProgress == 1 || w.isDone) 
			{ 
				print("Subido el top best"); 
				yield break;
			} 
			yield break;
		}
	}

}
