/*
 * Share screen for a locally made level: it shows the level's description and lets the player test
 * it, upload it once tested, and email its server code. Start reads the selected map from
 * ServerMapsRequest and enables upload only if a "<path>_tested" PlayerPrefs key exists. It also
 * shows the server code if the path is already mapped to one. UploadLevel reads the level text
 * file, probes the server through ExistURL for a free random four-character name, posts the file,
 * then fetches it back to confirm before storing the path-to-name mapping. A ten-second
 * UploadTimeOut aborts a stalled upload.
 */
using UnityEngine;
using System.Collections;

public class ui_share_level : MonoBehaviour {
	
	string filepath;
	public string localfilename;
	public string finalfileName;
	
	
	ServerMapsRequest myservermaprequest;
	
	public GameObject btn_check_level;
	
	public GameObject icon_level_checked_ok;
	public GameObject icon_level_checked_nook;
	
	public GameObject btn_upload_level;
	tk2dBaseSprite btn_upload_level_sprite;
	
	public GameObject ui_share;

	public tk2dTextMesh mission_description_text;
	
	public tk2dTextMesh code_uploaded_level_text;

	public GameObject uploading_obj;
	public tk2dTextMesh uploading_text;

	/// <summary>
	/// Output of ExistURL, read by UploadLevel after the yielded coroutine finishes; it is true
	/// only when the server returned non-empty text.
	/// </summary>
	public bool result_exist_file;
	
	
	/// <summary>
	/// UploadTimeOut reads this to decide whether to abort; it is cleared once the post finishes.
	/// </summary>
	bool isuploading =false;
	
	/// <summary>
	/// Kept in a field so that UploadTimeOut can dispose the in-flight post.
	/// </summary>
	WWW w;
	// Use this for initialization
	void Start () {
		// Cleared so that a test run starts only through test_level, which sets it to the level
		// path.
		DeadHunter.TestScene = string.Empty;
		DeadHunter.is_ui_window_opened = true;
		
		myservermaprequest = ServerMapsRequest.FindObjectOfType(typeof(ServerMapsRequest)) as ServerMapsRequest;
		
		if (myservermaprequest)
		{
			mission_description_text.text = string.Empty + myservermaprequest.local_mapainfo_selected.description;
			mission_description_text.Commit();

			localfilename = myservermaprequest.local_mapainfo_selected.path;
		}
		
		btn_upload_level_sprite = btn_upload_level.GetComponent<tk2dBaseSprite>();
		
		
		
		// Runs after btn_upload_level_sprite is assigned, because check_iftested changes that
		// sprite's alpha.
		check_iftested();
		
		
		
		// The key is the local level path, and its value is the server name stored after a
		// confirmed upload.
		if(PlayerPrefs.HasKey(this.localfilename))
		{
			finalfileName = PlayerPrefs.GetString(this.localfilename);
			show_inscreen_codelevelname();
		}
		else
			ui_share.SetActive(false);
		
		
		
		
	
	}
	
	void action_upload_level()
	{
		if (myservermaprequest)
		{
			string parte = myservermaprequest.local_mapainfo_selected.path;
			
			StartCoroutine(UploadLevel(parte));
		}
	}
	
	void test_level()
	{
		if (myservermaprequest)
		{
			DeadHunter.TestScene = myservermaprequest.local_mapainfo_selected.path;
			
			myservermaprequest.play_external_mission();
		}
		
	}
	
	void share_via_mail()
	{
		// The body embeds finalfileName as the level code, so it only makes sense once an upload
		// or a stored mapping has set that name.
		string body = "<h1>"+LoadLanguage.gettext("I just created great level in Z Hunter")+":"+myservermaprequest.local_mapainfo_selected.description +", <a href=\"zhunter://" +  this.finalfileName + "\">" + this.finalfileName+ " </a></h1>";
		
		
		body += "<p>"+LoadLanguage.gettext("You need to have Z Hunter installed on your device")+".</p>" +
			"<p>"+LoadLanguage.gettext("Don't have Z Hunter")+"? <a href=\"https://itunes.apple.com/app/z-hunter-war-of-the-dead/id853087449?mt=8\">"+LoadLanguage.gettext("Download it free on the AppStore")+"</a></p>";
		
		
		EtceteraAndroid.showEmailComposer("", LoadLanguage.gettext("Can you beat my level in Z Hunter")+"?", body, true);
		
	}
	
	void share_via_facebook()
	{
		
	}	
	
	
	
	void cancel()
	{
		DeadHunter.is_ui_window_opened = false;
		Destroy(this.gameObject);
	}
	
	
	void check_iftested()
	{
		if (PlayerPrefs.HasKey(this.localfilename+"_tested"))
		{
			icon_level_checked_ok.SetActive(true);
			icon_level_checked_nook.SetActive(false);
			
			btn_check_level.SetActive(false);
			
			
			if (btn_upload_level_sprite)
			{
				// Full alpha and an enabled collider mark the upload button as usable; untested
				// levels get 0.25 alpha and no collider.
				btn_upload_level_sprite.color = new Color(btn_upload_level_sprite.color.r,btn_upload_level_sprite.color.g,btn_upload_level_sprite.color.b,1f);
				
				btn_upload_level.collider.enabled=true;
			}
		}
		else
		{
			icon_level_checked_ok.SetActive(false);
			icon_level_checked_nook.SetActive(true);
			
			btn_check_level.SetActive(true);
			
			if (btn_upload_level_sprite)
			{
				btn_upload_level_sprite.color = new Color(btn_upload_level_sprite.color.r,btn_upload_level_sprite.color.g,btn_upload_level_sprite.color.b,0.25f);
				
				btn_upload_level.collider.enabled=false;
			}
			
			
		}
	}
	
	void show_inscreen_codelevelname()
	{
		this.uploading_obj.SetActive(false);
		this.code_uploaded_level_text.text = this.finalfileName;
		this.code_uploaded_level_text.Commit();
		this.ui_share.SetActive(true);
		this.btn_upload_level.SetActive(false);
	}
	
	
	public void checkLocalPath()
	{
		// Mobile builds use the writable persistent data folder and Windows players use the data
		// folder. Every other platform, the editor included, uses a Resources subfolder.
		if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android )
			filepath = Application.persistentDataPath + "/";
		else if( Application.platform == RuntimePlatform.WindowsPlayer )
			filepath = Application.dataPath + "/";
		else
			filepath = Application.dataPath + "/Resources/";
	}	
	
	void ErrorAlSubir()
	{
		
		this.CancelInvoke("UploadTimeOut");
		this.uploading_obj.SetActive(true);
		this.uploading_text.text = LoadLanguage.gettext("NO SE PUEDE SUBIR EN ESTE MOMENTO");
		this.uploading_text.Commit();
	}
	
	
	void UploadTimeOut()
	{
		if (this.isuploading)
		{
			Debug.Log ("Cancelación por Timeout de la subida!");
			this.isuploading = false;
			this.StopCoroutine("UploadLevel");
			
			
			
			if (this.w!=null)
			{
				Debug.Log  ("Dispose www!");
				this.w.Dispose();
				this.w = null;
			}
			
			
			
			this.uploading_obj.SetActive(true);
			this.uploading_text.text = LoadLanguage.gettext("NO SE PUEDE SUBIR EN ESTE MOMENTO");
			this.uploading_text.Commit();
			
		}
		
	}
	
	public IEnumerator UploadLevel(string filename)
	{
		this.isuploading = true;
		
		// Starts the ten-second timeout, and ErrorAlSubir cancels it on failure. After a finished
		// post, isuploading is false, so a later timeout does nothing.
		this.Invoke("UploadTimeOut",10);
		this.uploading_obj.SetActive(true);
		this.uploading_text.text = LoadLanguage.gettext("UPLOADING")+"...";
		this.uploading_text.Commit();
		
		this.btn_upload_level.SetActive(false);
		
		checkLocalPath();
		
		string fullnameeditor = filepath+"myLocalScenes/"+filename+".txt";
		
		
		
		// The whole file is read as text and re-encoded as UTF-8 bytes for the form.
		var st = new System.IO.StreamReader(fullnameeditor);
		byte[] levelData = System.Text.Encoding.UTF8.GetBytes(st.ReadToEnd());
		
		bool isok=false;
		
		// Reusing a stored mapping skips the name search; the file is still posted below under
		// that name.
		if(PlayerPrefs.HasKey(filename))
		{
			this.finalfileName = PlayerPrefs.GetString(filename);
			Debug.Log ("Ya existe la asociacion, asi que el nombre del server es:"+finalfileName);
			show_inscreen_codelevelname();
		}
		else
		{
			// Tries up to five random names and waits for ExistURL on each. A name counts as free
			// when the server returned an error or empty text for it.
			for (int i=0;i<5;i++)
			if (isok==false){
				
				finalfileName =GenerateRandomName();	
				
				yield return StartCoroutine(ExistURL(finalfileName));
				isok = !result_exist_file;
				
				if (isok) {
					Debug.Log ("Ya tengo el nombre final del fichero en server en intento:" +i + "   -->  "+finalfileName);
				}
			}
			
			// If all five names already exist on the server, the upload ends with the error
			// message.
			if (isok==false)
			{
				Debug.Log ("UploadLevel: No se ha podido subir el fichero por el nombre");
				this.ErrorAlSubir();
				yield break;
			}
		}
		
		
		Debug.Log("Random Filename FINAL:"+finalfileName);
		
		// Create a form object for sending the level data to the server
		WWWForm form = new WWWForm();
		print("form created ");
		
		form.AddField("action", "level upload");
		form.AddField("MAX_FILE_SIZE", "5000000");
		form.AddField("file", "file"); 
		form.AddBinaryData("file", levelData, finalfileName+".txt", "text/txt");   
		print("binary data added ");
		
		// Create a download object
		w = new WWW(DeadHunter.ZHunterEditorURL+ "uploader_simple.php", form);
		
		print(w.url);
		
		print("www created");
		// Wait until the download is done
		yield return w;
		
		
		print("after yield w");
		
		if (w.error != null) 
		{
			print("error");
			print(w.error);
			this.ErrorAlSubir();
		}
		else 
		{
			
			if (w.uploadProgress == 1 || w.isDone)
			{
				
				this.isuploading = false;

				//Esperamos y comprobamos que existe
				yield return new WaitForSeconds(2f);
				
				WWW w = new WWW(DeadHunter.ZHunterEditorURL+"levels/"+finalfileName+".txt");
				yield return w;
				
				if (w.error != null) 
				{
					print("error 2");
					print(w.error);
					this.ErrorAlSubir();
				}
				else if (w.text!=null && w.text != string.Empty)
				{
					print("Level File "+finalfileName+" exist");
					PlayerPrefs.SetString(filename,finalfileName);
					this.show_inscreen_codelevelname();
					
					
					Metricas.flurry_logShareLevelEditor(finalfileName);
					
					if (DeadHunter.sendGA)
					{
						
					}
					
				}
				else
				{
					this.ErrorAlSubir();
					print("Level File "+finalfileName+" is Empty");
				}
			}
		}
		
	}
	
	public string GenerateRandomName()
	{
		string pas = "abcdefghijklmnopqrstuvwxyz123456789";
		string extra =string.Empty;
		for(int i = 0; i < 4; i++)
		{
			// The int Range excludes its upper bound, so any of the 35 characters can be picked;
			// four picks give 35^4 = 1,500,625 possible names.
			string m = pas.Substring(Random.Range(0, pas.Length), 1);
			extra += string.Empty + m;
		}
		
		return extra;
	}
	
	public IEnumerator ExistURL(string filename)
	{
		// Reset first so that a failed request reads as the file not existing.
		result_exist_file=false;
		
		WWW w = new WWW(DeadHunter.ZHunterEditorURL+"levels/"+filename+".txt");
		yield return w;
		
		if (w.error != null) 
		{
			print("error 2");
			print(w.error);
			result_exist_file=false;
		}
		else if (w.text!=null && w.text != string.Empty)
			result_exist_file=true;
		else
			result_exist_file=false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}   
