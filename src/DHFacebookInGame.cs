/*
 * Shows an in-game popup that tells the player to request dogs from the main menu, and pauses the
 * game while it is open. Start saves Time.timeScale before setting it to 0, and close restores it,
 * clears the AutoFireCS login flag and destroys the popup. A successful reauthorization marks the
 * user as logged in and grants the login gold and dogs once.
 */
using UnityEngine;
using Prime31;


public class DHFacebookInGame : MonoBehaviour 
{
	public enum FACEBOOK_STATE
	{
		NONE,
		DISABLE,		
		LOGIN,
		GETME,
		GETFRIENDS,
		GETSCORES,
		GETPICTURES,
		SENDLIFE,
		REQUESTLIFE,
		INVITEFRIENDS,
		LIFERECEIVED						
	}

	
	#region Variables
	
	public GameObject btn_login;
	public GameObject btn_no;
	public GameObject bnt_close;
	public tk2dTextMesh mensaje;
	
	private int _bestScore=-1;
	private string _currentId;
	
	public int bestScore
	{
		get{return _bestScore;}
	}
	
	public string currentId
	{
		get{return _currentId;}	
	}
	
	#endregion 
	
	
	#region System
	
	private void completionHandler( string error, object result )
	{
		if( error != null )
			Debug.LogError( error );
		else
			Prime31.Utils.logObject( result );
	}
	
	//__________________________________________________________________________________________
	private string _userId;
	private bool _canUserUseFacebookComposer;
	private bool _hasPublishPermission;
	private bool _hasPublishActions;
	
	private FACEBOOK_STATE myfbstate = FACEBOOK_STATE.NONE;
	
	// Use this for initialization
	void Start () 
	{		
		
		bool hasnet=false;
		
		
		int hologged=PlayerPrefs.GetInt("fblogged");
		
		mensaje.text=LoadLanguage.gettext("REQUEST FREE DOGS TO YOUR FACEBOOK FRIENDS IN THE MAIN MENU");
		
		btn_login.SetActive(false);
		btn_no.SetActive(false);
		bnt_close.SetActive(true);
		
		mensaje.Commit();
		
		// The scale is saved before pausing so that close can restore it.
		oldtimerscale=Time.timeScale;
		
		Time.timeScale=0;
		
		// May find nothing, which is why every later use checks myautofire first.
		myautofire=FindObjectOfType(typeof(AutoFireCS)) as AutoFireCS;

	}
	
	private AutoFireCS myautofire;
	
	private float oldtimerscale;
	
	
	void OnEnable()
	{		


	}
	
	
	void OnDisable()
	{
		// Cancels every pending Invoke on this component when it is disabled.
		CancelInvoke();
	}
	
	
	
	void FacebookInit()
	{
		
		
		// Closes the popup when no network is reachable.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			close();
		}
	}
	
	#endregion
	
	void Update () 
	{
	}
	
	
	void NoConnection()
	{
		
	}
	
	
	/// <summary>
	/// Called when the Facebook SDK successfully logs into a session
	/// </summary>
	void OnEventFacebookLogin()
	{


		Debug.Log( "Successfully logged in to Facebook" );
	}
	
	
	/// <summary>
	/// Called when the Facebook SDK fails to login to a session
	/// </summary>

	void OnEventFacebookLoginFailed( Prime31.P31Error error )
	{
		Debug.Log( "Facebook login failed: " + error );
		
	}
	
	void OnEventFacebookReauthorizationSucceeded()
	{

		_hasPublishPermission = true;
		_hasPublishActions = true;

		 		
		if(_hasPublishActions)
			PlayerPrefs.SetInt("fb_publish",1);

		// Only the first login sets "fblogged". The separate "fbinitialgold" flag lets the
		// gold_for_login_facebook gold and dogs_for_login_facebook dogs be added at most once,
		// even if "fblogged" is later reset to 0.
		if(PlayerPrefs.GetInt("fblogged")==0)
		{
			PlayerPrefs.SetInt("fblogged",1);
			
			if(SaveLoadData.loadInt("fbinitialgold",0)==0)
			{
				SaveLoadData.saveInt("fbinitialgold",1,false);
				
				int g=SaveLoadData.loadInt("gold",0);
				
				g+=DeadHunter.gold_for_login_facebook;
				
				SaveLoadData.saveInt("gold",g,false);


				int l=SaveLoadData.loadInt("dogs_received",0);
				
				l+=DeadHunter.dogs_for_login_facebook;
				
				SaveLoadData.saveInt("dogs_received",l,false);

				if(myautofire)myautofire.add_dogs_from_fb();
				
			}

			if(myautofire)myautofire.login_to_fb_opened=false;
			
			close();
		}
		
		Debug.Log("Facebook reautorizacion con exito");
	}
	
	
	void OnEventFacebookGraphRequestSucceeded(object obj)
	{
		Debug.Log("OnEventFacebookGraphRequestSucceeded");
	}
	
	void dialogCompletedEvent(string url)
	{
		Debug.Log ("dialogCompletedEvent" + url);
	}
	
	/// <summary>
	/// Alerts the button clicked.
	/// </summary>
	/// <param name="text">Text.</param>
	void alertButtonClicked( string text )
	{
		Debug.Log( "alert button clicked: " + text );		
	}
	
	void  close()
	{
		if(myautofire)myautofire.login_to_fb_opened=false;
		Time.timeScale=oldtimerscale;
		Destroy(this.gameObject);
	}
}
