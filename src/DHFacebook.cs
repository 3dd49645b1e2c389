/*
 * Drives a friends leaderboard and a dog-gifting exchange between friends, with per-friend
 * cooldowns. create_ui_list_players builds one row per entry in the FBParameters user lists,
 * refreshes the send-dog countdown, then loads notifications so that update_notifications_ui can
 * mark rows as holding a request or a received gift. The selected friend (id_selected,
 * id_selected_pos) must be set before sendDogFromRequests or requestdog run. Cooldowns are stored
 * as times from ConvertTime.convert_seconds, in PlayerPrefs or EncryptedPlayerPrefs keyed by
 * friend id. Countdown methods re-invoke themselves once a second until they reach zero.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public class DHFacebook : MonoBehaviour 
{
	public bool initOnStart=false;
		
	public bool sample_friends=false;
	/// <summary>
	/// When true, GetAppRequest loads notifications from FBParameters.sample_notifications, and
	/// handled notifications are removed only from the local lists, with no call to
	/// deleteAppRequest.
	/// </summary>
	public bool sample_notifications=false;
	
	public delegate void DHFacebookDelegate();
	
	public event Action<bool> OnLogin;
	public event Action<bool> OnEnabled;
	public event DHFacebookDelegate OnRewardClaimed;
	public event DHFacebookDelegate OnNewReward;
	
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
			
	private int _bestScore=-1;
	
	public int bestScore
	{
		get{return _bestScore;}
	}
	
	public string currentId
	{
		get{return _currentId;}	
	}
	
	#region System
		
	/// <summary>
	/// Logs the error when one is passed; otherwise dumps the result object through
	/// Prime31.Utils.logObject.
	/// </summary>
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

	/// <summary>
	/// Set to INVITEFRIENDS, REQUESTLIFE or SENDLIFE by the invite, request and send methods before
	/// they build their parameters.
	/// </summary>
	private FACEBOOK_STATE myfbstate = FACEBOOK_STATE.NONE;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	
	
	void OnEnable()
	{
		
	}

	
	void OnDisable()
	{
		
	}
	
	private void  check_everyplay()
	{
		
	}
	
	private void open_everyplay()
	{

	}
	
	
		
	#endregion
		
			
	[Obsolete("Deleted",true)]
	void Facebook_initiallogging()
	{
		
	}
	
	[Obsolete("Deleted",true)]
	void OpenUIFB()
	{
		
			
	}
	
	[Obsolete("Deleted",true)]
	void FacebookInit()
	{
		
		
	
	}
	
	void OnHideUnity(bool isGameShown)
	{
	}
	
	[Obsolete("Deleted",true)]
	void FacebookSetInit()
	{
		
	}
	private bool onepersession=false;
	
	[Obsolete("Deleted",true)]
	private void OnLoggedIn()
	{
		

		
	}
	
	[Obsolete("Deleted",true)]
	public bool HasConnection()
	{
		return false;
	}
	[Obsolete("Deleted",true)]
	public bool HasEverLoggedInFB()
	{
		return false;
	}
	
	[Obsolete("Deleted",true)]
	public bool HasRewards()
	{
		return false;
	}
	
	[Obsolete("Deleted",true)]
	private void check_premio_primerlogin()
	{
		
	
	}
	
	public enum PLAYER_LIST
	{
		HORIZONTAL,VERTICAL
	}
	/// <summary>
	/// Chooses how create_ui_list_players lays out the rows and sizes the scroll area: stacked
	/// downward when VERTICAL, side by side otherwise.
	/// </summary>
	public PLAYER_LIST ScoreListType=PLAYER_LIST.VERTICAL;
	
	private string _currentId;
	
	public GameObject ui_container_login;
	public tk2dTextMesh ui_login_gold_value;
	public tk2dTextMesh ui_login_dogs_value;
	public GameObject ui_container_login_gold;
	public GameObject ui_container_players;
	public GameObject ui_container_login_noconection;
	public tk2dUIScrollableArea scrollableArea;
	public Transform content_list;
	public GameObject player_template;
	public GameObject more_friends_template;
	/// <summary>
	/// These lists are parallel: index i in each refers to the same row, and create_ui_list_players
	/// rebuilds all of them together.
	/// </summary>
	public List<GameObject> players_obj;
	public List<string> players_ids;
	public List<int> players_pos;
	public List<string> players_names;
	public List<double> players_scores;
	public List<fb_player_info> players_info_scripts;
	/// <summary>
	/// The friend id used to build the cooldown keys and the "to" field of requests;
	/// id_selected_pos indexes players_info_scripts for that same friend.
	/// </summary>
	public string id_selected;
	public int id_selected_pos;
	public GameObject ui_panel;
	public GameObject fb_bg;
	public GameObject ui_gamecenter;
	public Transform ui_gamecenterposition1;
	public Transform ui_gamecenterposition2;
	public GameObject ui_panel_standard;
	public GameObject ui_panel_received_dog;
	public GameObject ui_panel_requested_dog;
	public GameObject ui_panel_newfriends;
	public tk2dTextMesh ui_requested_title;
	public tk2dTextMesh ui_received_title;
	public tk2dTextMesh ui_btn_getnewfriends_reward;
	public GameObject ui_btn_getdog;
	public tk2dTextMesh ui_panel_newfriends_reward;
	private int newfriends;
	public tk2dTextMesh countertext;
	public tk2dTextMesh countertext2;
	public tk2dTextMesh countertext_request;
	/// <summary>
	/// Sprite 12 is set on these buttons when sending is allowed, and sprite 37 while the cooldown
	/// runs.
	/// </summary>
	public tk2dSlicedSprite btn_send_dog1;
	public tk2dSlicedSprite btn_send_dog2;
	public tk2dSlicedSprite btn_request_dog1;
	
	
	/// <summary>
	/// Casts the entry to a string-keyed dictionary and converts its "score" value to int, so an
	/// entry of another type or one without that key throws.
	/// </summary>
	int getScoreFromEntry( object obj )
	{
		var dict = (Dictionary<string,object>)obj;
		return Convert.ToInt32( dict["score"] );
	}
	
	
	void Update () 
	{

		
	}
	
	
	[Obsolete("Deleted",true)]
	private void NoConnection()
	{
		
	}
	
		
	/// <summary>
	/// Sessions the opened event.
	/// </summary>
	[Obsolete("Deleted",true)]
	void sessionOpenedEvent()
	{
	
	}
	
	//_________________________________________________________________________________________________________________________
	#region Facebook Authorization Events =========================================================

	[Obsolete("Deleted",true)]
	void OnEventFacebookReauthorizationSucceeded()
	{
	}

	[Obsolete("Deleted",true)]
	void OnEventFacebookReauthorizationFailed()
	{
	}

	[Obsolete("Deleted",true)]
	void OnEventFacebookGraphRequestSucceeded(object obj)
	{
	}

	
	/// <summary>
	/// Alerts the button clicked.
	/// </summary>
	/// <param name="text">Text.</param>

	[Obsolete("Deleted",true)]
	private void alertButtonClicked(string text)
	{

		
	}
	
	#endregion

	
	
	[Obsolete("Deleted",true)]
	private void aceptar_reward_newfriends()
	{
		
		


		
	}
	
	[Obsolete("Deleted",true)]
	public void selected_player(string idselected)
	{
		
	}
	
	[Obsolete("Deleted",true)]
	private void counterdown_getdogs()
	{
		

		
	}
	
	
	/// <summary>
	/// Allows collecting gifted dogs once GetOneDogEverySeconds have passed since the
	/// "last_dog_get" time. For example, last 1000, interval 600 and now 1500 give 100 seconds
	/// left, so can_get_dogs stays false.
	/// </summary>
	private void check_can_get_dog()
	{
		
		int lastdoggetdate=PlayerPrefs.GetInt("last_dog_get",0);
		
		int totalnextdoggetdate=lastdoggetdate + DeadHunter.GetOneDogEverySeconds;
		
		int nowtime=(int)ConvertTime.convert_seconds(System.DateTime.Now);  
		
		int nexttodownload=totalnextdoggetdate - nowtime;
		
		if(nexttodownload>0)
		{
			can_get_dogs=false;

		}
		else
		{
			can_get_dogs=true;
		}
	}
	

	
	/// <summary>
	/// Clears the selection and redraws every row unselected, so each row's highlight matches the
	/// empty id_selected.
	/// </summary>
	public  void de_selected_player()
	{
		id_selected=string.Empty;
		id_selected_pos=0;

		foreach(fb_player_info pi in players_info_scripts)
		{
			 pi.isselected=false;
			pi.update_info();
		}
		
		// The panel is detached from any row before it is hidden, so it is not parented to a row
		// that create_ui_list_players later destroys.
		ui_panel.transform.parent=null;
		ui_panel.SetActive(false);
	}
	
	
	
	/// <summary>
	/// Rebuilds the whole friends list from FBParameters and then refreshes the send countdown and
	/// the notifications.
	/// </summary>
	void create_ui_list_players()
	{
		
		
		
		// Rows from the previous build are destroyed so that each call leaves only one set of
		// rows.
		if(players_obj.Count>0)
		{
			
			foreach(GameObject g in players_obj)
			{
				DestroyObject(g);
			}
		}
		
		player_template.SetActive(false);
		
		// Fresh lists replace the old ones, so indexes always start at 0 and match the order in
		// FBParameters.
		players_obj=new List<GameObject>();
		players_ids=new List<string>();
		players_names=new List<string>();
		players_pos=new List<int>();
		players_scores=new List<double>();
		players_info_scripts=new List<fb_player_info>();
		
		float lastpos=0;
		float lastpos2=0;
		
		
		// Expects userListNames and userListIDs to hold at least as many entries as
		// userListScores, because all three are read at the same index.
		for(int order=0;order<FBParameters.userListScores.Count;order++)
		{
			GameObject insta=null;
			
			// Each clone is offset from the template by its index: 9 units down per row in a
			// vertical list, or 50 units right per row in a horizontal one.
			if(this.ScoreListType==PLAYER_LIST.VERTICAL)
				insta=Instantiate(player_template,player_template.transform.position-new Vector3(0,9*order,0), Quaternion.identity) as GameObject;
			else
				insta=Instantiate(player_template,player_template.transform.position+new Vector3(50*order,0), Quaternion.identity) as GameObject;
			
			
			
			players_obj.Add(insta);
			
			insta.name="player"+order;
			
			insta.SetActive(true);
			
			
			insta.transform.parent=content_list;		
			
			fb_player_info fbclass=insta.GetComponent<fb_player_info>();
			
			// Each row keeps a reference back to this component.
			fbclass.myfacebook=this;
			
			players_info_scripts.Add(fbclass);
			
			
			
			
			players_pos.Add(order);
			
			// The rank shown is 1-based, so the first row displays "1".
			fbclass.ui_pos_string=(order+1) + "";
			
			players_names.Add(FBParameters.userListNames[order]);
			fbclass.ui_name_string=(FBParameters.userListNames[order]);
			
			
			players_ids.Add(FBParameters.userListIDs[order]);
			fbclass.ui_id_string=(FBParameters.userListIDs[order]);

						
			players_scores.Add( FBParameters.userListScores[order]);
			fbclass.ui_score_string=(FBParameters.userListScores[order]+"");
			
			fbclass.situation=0;
			
			fbclass.update_info();
			
			lastpos=insta.transform.position.y;
		}
		
		// Scroll length grows with the row count: 10 rows give 10*11+25 = 135 when vertical, or
		// 10*55 = 550 when horizontal.
		if(this.ScoreListType==PLAYER_LIST.VERTICAL)
			scrollableArea.ContentLength = (players_ids.Count*11) +25; 
		else
			scrollableArea.ContentLength = (players_ids.Count*55);

		
		
		// Rows must exist before GetAppRequest runs, because update_notifications_ui looks rows up
		// by id in players_ids.
		counterdown();
		
		this.GetAppRequest();
	}
	
	
	
	/// <summary>
	/// Computes the seconds left before a dog can be sent to id_selected, from
	/// "last_dog_send_to"+id_selected plus OneDogEverySeconds. While time remains, it schedules
	/// itself again one second later and shows the wait text; once none remains, it enables
	/// sending.
	/// </summary>
	void counterdown()
	{
		try
		{
			// Cancelling first keeps only one pending one-second callback, even when counterdown
			// is also called directly.
			CancelInvoke("counterdown");
			int lastdoggetdate=PlayerPrefs.GetInt("last_dog_send_to"+id_selected,0);
			
			int totalnextdoggetdate=lastdoggetdate + DeadHunter.OneDogEverySeconds;
			
			int nowtime=(int)ConvertTime.convert_seconds(System.DateTime.Now);  
			
			int nexttodownload=totalnextdoggetdate - nowtime;
			
			
			Debug.Log("id_selected:"+id_selected+"    nexttimesenddog:" + totalnextdoggetdate+ "    timetonextsend:"+ nexttodownload);
			
			
			// The time left is split into h:mm:ss. For example, 3725 seconds gives h=1,
			// m=125/60=2, s=5, which shows as "1:02:05".
			if(nexttodownload>0)
			{
				int h=nexttodownload/3600;
				int m=(nexttodownload%3600)/60;
				int s= (nexttodownload%3600)%60;
				string ss= s>9? string.Empty + s: "0"+s;
				m=m>0? m : 0;
				string mm= m>9? string.Empty + m: "0"+m;
				
				can_send_dogs=false;
				Invoke("counterdown",1f);
				btn_senddog_text=LoadLanguage.gettext("wait") + " " + h+":"+mm+":"+ss+ " "+ LoadLanguage.gettext("for send dog to friend");
				can_send_dogs=false;
				btn_send_dog1.spriteId=37;
				btn_send_dog2.spriteId=37;
				
			}
			else
			{
				can_send_dogs=true;
				btn_senddog_text=LoadLanguage.gettext("send dog");
				btn_send_dog1.spriteId=12;
				btn_send_dog2.spriteId=12;
			}
			
			
			countertext.text=btn_senddog_text;
			countertext.Commit();
			
			countertext2.text=btn_senddog_text;
			countertext2.Commit();
			

		}
		catch(Exception ex)
		{
			Debug.Log("Error en Counterdown");
		}
	}
	
	
	/// <summary>
	/// Sets diference_inseconds_request for id_selected and starts the request countdown. When a
	/// stored time exists, the next allowed request is that time plus RequestOneDogEverySeconds.
	/// </summary>
	private void check_player_request_dogs()
	{

		if(EncryptedPlayerPrefs.HasKey("last_dog_date_request"+id_selected))
		{
			lastdog_request_date=EncryptedPlayerPrefs.GetInt("last_dog_date_request"+id_selected) + DeadHunter.RequestOneDogEverySeconds;

		}
		else
		{
			// On first use, the stored time is seeded one full interval in the past. The
			// difference then starts at minus the interval, and later calls compute
			// stored+interval-now = seed time - now, which is zero or less, so a request is
			// allowed at once.
			int newlast = (int)ConvertTime.convert_seconds(System.DateTime.Now) - DeadHunter.RequestOneDogEverySeconds;
			
			EncryptedPlayerPrefs.SetInt("last_dog_date_request"+id_selected, newlast);

			lastdog_request_date=newlast;
			
			can_request_dogs=true;
		}
		
		long nowsectime = ConvertTime.convert_seconds(System.DateTime.Now);


		// A positive value is the number of seconds left to wait, and zero or less means a request
		// can be made.
		diference_inseconds_request=lastdog_request_date-  nowsectime;
		CancelInvoke("counterdown_request");
		counterdown_request();
	}
	
	/// <summary>
	/// Records now as the last request to id_selected and restarts the countdown from the full
	/// interval.
	/// </summary>
	private void reset_request_dogs()
	{
		EncryptedPlayerPrefs.SetInt("last_dog_date_request"+id_selected, (int)ConvertTime.convert_seconds(System.DateTime.Now));
		can_request_dogs=false;
		diference_inseconds_request=DeadHunter.RequestOneDogEverySeconds;
		CancelInvoke("counterdown_request");
		counterdown_request();
	}
	
	/// <summary>
	/// Set to OneDogEverySeconds when a dog is sent. update_counterdown_ui reads it, while
	/// counterdown recomputes the time left from PlayerPrefs.
	/// </summary>
	public long diference_inseconds=0;
	private int lastdog_sent_date=0;
	public bool can_send_dogs=false;
	public bool can_get_dogs=false;
	
	public long diference_inseconds_request=0;
	private int lastdog_request_date=0;
	public bool can_request_dogs=false;
	
	private string btn_senddog_text;
	private string btn_requestdog_text;
	private bool isApprequestCompleted;
	public GameObject loading_player_obj;
	private bool getting_leaderboard_once;
	/// <summary>
	/// Filled by update_notifications_ui with the ids and sender names of gifts addressed to this
	/// user, then read by getDogsFromRequests.
	/// </summary>
	public List<string> dog_received_requestids;
	public List<string> dog_received_friendsnames;
	private bool intentado_segunda_conexion_facebook;
	private AppExit appexit;
	public GameObject everyplayOBJ;
	public GameObject masterA;
	public GameObject bannerA;
	public Transform pointA;
	public Transform pointB;
	private static Dictionary<string,string> profile;
	private static Dictionary<string,string> email;
	private static List<object> scores;
	private bool admitounfallo;
	private static List<object> appRequests;
	
	/// <summary>
	/// Decrements before formatting, so a value of 61 becomes 60 and shows "0:01:00". While the
	/// value is above zero it reschedules itself every second. The UI update runs on every tick,
	/// and it re-enables requesting once the value reaches zero.
	/// </summary>
	private void counterdown_request()
	{
		diference_inseconds_request--;

		int h=(int)diference_inseconds_request/3600;
		int m=(int)((int)(diference_inseconds_request%3600)/60);
		int s= (int)((int)diference_inseconds_request%3600)%60;
		string ss= s>9? string.Empty + s: "0"+s;
		m=m>0? m : 0;
		string mm= m>9? string.Empty + m: "0"+m;
		
		if(diference_inseconds_request>0)
		{
			can_request_dogs=false;
			Invoke("counterdown_request",1f);
			btn_requestdog_text=LoadLanguage.gettext("wait") + " " + h+":"+mm+":"+ss+ " "+ LoadLanguage.gettext("for request dog to friend");
		}
		
		update_counterdown_ui_request();
	}
	
	
	/// <summary>
	/// Sets the send buttons and both counter labels from diference_inseconds, using whatever
	/// btn_senddog_text already holds while time remains.
	/// </summary>
	private void update_counterdown_ui()
	{
		if(diference_inseconds<=0)
		{
			can_send_dogs=true;
			btn_senddog_text=LoadLanguage.gettext("send dog");
			btn_send_dog1.spriteId=12;
			btn_send_dog2.spriteId=12;
		}
		else
		{
			can_send_dogs=false;
			btn_send_dog1.spriteId=37;
			btn_send_dog2.spriteId=37;
		}
		
		countertext.text=btn_senddog_text;
		countertext.Commit();
		
		countertext2.text=btn_senddog_text;
		countertext2.Commit();
		
	}
	
	/// <summary>
	/// Applies the request state to the request button and its label. When time remains, the label
	/// keeps the wait text set by counterdown_request.
	/// </summary>
	private void update_counterdown_ui_request()
	{
		if(diference_inseconds_request<=0)
		{
			can_request_dogs=true;
			btn_requestdog_text=LoadLanguage.gettext("REQUEST DOG");
			btn_request_dog1.spriteId=12;
			btn_request_dog1.spriteId=12;
		}
		else
		{
			can_request_dogs=false;
			btn_request_dog1.spriteId=37;
			btn_request_dog1.spriteId=37;
		}
		
		countertext_request.text=btn_requestdog_text;
		countertext_request.Commit();
		
	}
	
	/// <summary>
	/// Runs only when PlayerPrefs "fblogged" equals 1, and builds invite parameters addressed to no
	/// particular friend.
	/// </summary>
	void invitefriends()
	{

		bool has_login_before=PlayerPrefs.GetInt("fblogged")==1;
		
		bool hasnet=true;
		
		if(has_login_before)
		{
			if(hasnet)
			{
				myfbstate=FACEBOOK_STATE.INVITEFRIENDS;
				

				
				Dictionary<string,string> param = new Dictionary<string,string>();
				param.Add( "title", LoadLanguage.gettext("Play Z Hunter!"));
				param.Add( "data",  "install");
				// The filters value is passed as a JSON array written inside a string.
				param.Add( "filters",  "[\"all\",\"app_users\",\"app_non_users\"]");
				param.Add( "message", LoadLanguage.gettext("Play Z Hunter!"));
				
			}
		}
	}
	
	
	/// <summary>
	/// Builds the same invite for a single friend id, restricting the filter to "app_non_users" and
	/// adding the app id and the target.
	/// </summary>
	public void invitetoafriend(string idfriend)
	{

		bool has_login_before=PlayerPrefs.GetInt("fblogged")==1;
		
		bool hasnet=true;
		
		if(has_login_before)
		{
			if(hasnet)
			{
				myfbstate=FACEBOOK_STATE.INVITEFRIENDS;
				
				Dictionary<string,string> param = new Dictionary<string,string>();
				param.Add( "app_id", FBParameters.fbAppID); //You need to specify again the app_id
				param.Add( "title", LoadLanguage.gettext("Play Z Hunter!"));
				param.Add( "filters",  "app_non_users");
				param.Add( "data",  "install");
				param.Add( "message",  LoadLanguage.gettext("Play Z Hunter!"));
				param.Add( "to",  idfriend);
				
			}
		}
	}
	
	/// <summary>
	/// Runs only when the request cooldown for id_selected has ended. It hides the selection panel
	/// and builds a request to that friend.
	/// </summary>
	public void requestdog()
	{

		
		if(can_request_dogs)
		{
			ui_panel.SetActive(false);

			myfbstate=FACEBOOK_STATE.REQUESTLIFE;
			
			string msg=LoadLanguage.gettext("Dog for Z Hunter");
			string body=FBParameters.userName +" "+ LoadLanguage.gettext("wants a Dog");
	

			
			Dictionary<string,string> param = new Dictionary<string,string>();
			param.Add( "title", msg );
			param.Add( "message", body );
			// requestgift_keyword in "data" is the marker that update_notifications_ui and
			// sendDogFromRequests use to tell requests from gifts.
			param.Add( "data", FBParameters.requestgift_keyword);
			param.Add( "to",  id_selected);
			
			param.Add( "description", LoadLanguage.gettext("Send Me a Dog!"));
			param.Add( "link", "http://google.es");
			
			
			string[] myfriends = new string[1];
			
			myfriends[0]=id_selected;
		}
	}
	
	/// <summary>
	/// Runs only when can_send_dogs is true, and builds a gift to id_selected marked with
	/// gift_keyword.
	/// </summary>
	private void senddog_toSelectedfriend()
	{

		
		
		if(can_send_dogs)
		{
			
			
			
			myfbstate=FACEBOOK_STATE.SENDLIFE;
			
			string msg=LoadLanguage.gettext("Send a dog!");
			string body=FBParameters.userName + LoadLanguage.gettext(" sent you a dog");
			
			
		
			
			Dictionary<string,string> param = new Dictionary<string,string>();
			param.Add( "title", msg );
			param.Add( "message", body );
			param.Add( "data", FBParameters.gift_keyword);
			param.Add( "to",  id_selected);
			
			param.Add( "description", LoadLanguage.gettext("Play Z Hunter"));
			param.Add( "link", "http://google.es");
			
			
			string[] myfriends = new string[1];
			
			myfriends[0]=id_selected;
		}
		
		
	}
	
	/// <summary>
	/// Sends a dog to the selected friend. If the selected row holds a pending notification, it is
	/// consumed; otherwise a plain send needs can_send_dogs. Reads players_info_scripts at
	/// id_selected_pos, so that index must be valid.
	/// </summary>
	private void sendDogFromRequests()
	{
		string my_notification_id=this.players_info_scripts[id_selected_pos].notification_id;
		
		Debug.Log("ENVIAR PERRO a:" + id_selected);
		
		#region Send and delete request to persons I receive one
		//LO PRIMERO marco persona con la que he intercambiado perros (player_)
		int mytimestamp=(int)ConvertTime.convert_seconds(System.DateTime.Now);
		
		// The send time is stored before branching, so the counterdown calls below read it back
		// and show a full OneDogEverySeconds wait.
		PlayerPrefs.SetInt("last_dog_send_to"+id_selected,  mytimestamp);
		
		Debug.Log("NEXT DOG TO :"+id_selected+ "   :" +mytimestamp);
		
		
		
		if(FBParameters.notification_id.Contains(my_notification_id))
		{
			
			int pos_to_delete=FBParameters.notification_id.IndexOf(my_notification_id);
			
			// Only answering a request starts the send cooldown on this branch; other notification
			// types are just removed.
			if(FBParameters.notification_type[pos_to_delete]==FBParameters.requestgift_keyword)
			{
				//ESTAMOS RESPONDIENDO A UNA PETICION
				CancelInvoke("counterdown");
				can_send_dogs=false;
				diference_inseconds=DeadHunter.OneDogEverySeconds;
				counterdown();
			}
			
			// The same index is removed from all four notification lists so they stay aligned.
			FBParameters.notification_id.RemoveAt(pos_to_delete);
			FBParameters.notification_friendid.RemoveAt(pos_to_delete);
			FBParameters.notification_fromid.RemoveAt(pos_to_delete);
			FBParameters.notification_type.RemoveAt(pos_to_delete);	
			FBParameters.notifications_counter--;
			
			this.players_info_scripts[id_selected_pos].situation=0;
			this.players_info_scripts[id_selected_pos].notification_id=string.Empty;
			this.players_info_scripts[id_selected_pos].update_info();

			ui_panel.SetActive(false);
			
			if(!sample_notifications)deleteAppRequest(my_notification_id);
		}
		else
		{
			//NO ES PETICION --> ES PERRO DESDE LA LISTA
			
			if(can_send_dogs)
			{
				CancelInvoke("counterdown");
				can_send_dogs=false;
				
				diference_inseconds=DeadHunter.OneDogEverySeconds;
				counterdown();

				ui_panel.SetActive(false);
			}
			
			
		}
		#endregion
	}
	
	
	/// <summary>
	/// Collects gifted dogs when the get cooldown allows it, then stores the collect time, redraws
	/// every ui_consumibles object and clears the user's own row.
	/// </summary>
	public void getDogsFromRequests()
	{
		if(can_get_dogs)
		{
			
			int dogs_to_add=0;
			
			for(int pos=0;pos<dog_received_requestids.Count;pos++)
			{
				string my_notification_id=dog_received_requestids[pos];
				
				Debug.Log("RECIBIR PERRO:"+ my_notification_id);
				
				
				if(FBParameters.notification_id.Contains(my_notification_id))
				{
					
					int pos_to_delete=FBParameters.notification_id.IndexOf(my_notification_id);
					
					
					
					if(FBParameters.notification_type[pos_to_delete]==FBParameters.gift_keyword)
					{
						
						dogs_to_add++;
						
						
						FBParameters.notification_id.RemoveAt(pos_to_delete);
						FBParameters.notification_friendid.RemoveAt(pos_to_delete);
						FBParameters.notification_fromid.RemoveAt(pos_to_delete);
						FBParameters.notification_type.RemoveAt(pos_to_delete);	
						FBParameters.notifications_counter--;
						
						
						
						if(!sample_notifications)deleteAppRequest(my_notification_id);
						
						
						
						// Because of this break, each call consumes at most one gift notification,
						// so dogs_to_add is 0 or 1 before the cap.
						break;
					}
				}
				
			}
			
			
			
			int mydogs=SaveLoadData.loadInt("dogs_received",0);
			
			// The added amount is capped by max_dogs_received_facebook_each_time. For example, 1
			// found with a cap of 3 adds 1, and the total is saved even when 0 is added.
			mydogs+=Mathf.Min(dogs_to_add,DeadHunter.max_dogs_received_facebook_each_time);




			
			SaveLoadData.saveInt("dogs_received",mydogs,false);
			
			int mytimestamp=(int)ConvertTime.convert_seconds(System.DateTime.Now);
			PlayerPrefs.SetInt("last_dog_get",mytimestamp);
			
			check_can_get_dog();
			
			
			ui_consumibles[] uis=FindObjectsOfType<ui_consumibles>();	
			
			foreach(ui_consumibles ui in uis)
			{
				ui.update_values();
			}

			
			// Expects the user's own id to appear in players_ids, because the own row is reset by
			// that index.
			int myposition = players_ids.IndexOf(FBParameters.userId);
			players_info_scripts[myposition].situation=0;
			players_info_scripts[myposition].notification_id=string.Empty;
			players_info_scripts[myposition].update_info();

			ui_panel.SetActive(false);
			
		}
	}
	
	
	/// <summary>
	/// In sample mode it fills FBParameters with sample notifications and marks the rows. Any
	/// exception is caught and logged.
	/// </summary>
	public void GetAppRequest()
	{
		try
		{
			
		
			if(sample_notifications)
			{
				FBParameters.sample_notifications();
				this.update_notifications_ui();
			}
			else
			{
				Debug.Log("Facebook >> GetAppRequest");
				const string fqlQuery = "me/apprequests";
			}
			


			
		}
		catch(Exception ex)
		{
			Debug.Log("Error al get request");
		}

	}
	
	
	/// <summary>
	/// Rebuilds the received-gift lists and marks rows. A gift to this user from a listed friend
	/// sets the user's own row to situation 2, and a request from a listed friend sets that
	/// friend's row to situation 1. Notifications addressed to other ids are ignored.
	/// </summary>
	void update_notifications_ui()
	{
		dog_received_requestids=new List<string>();
		dog_received_friendsnames=new List<string>();

		for(int p=0;p<FBParameters.notification_id.Count;p++)
		{
			
			if(FBParameters.notification_type[p]==FBParameters.gift_keyword)
			{
				
				if(FBParameters.notification_friendid[p]==FBParameters.userId)
				{
					
					Debug.Log("te han enviado un dog regalo de :"+FBParameters.notification_fromid[p]);
					
					if(players_ids.Contains(FBParameters.notification_fromid[p]))
					{
						// Each later gift overwrites the notification id on the own row, while
						// every gift id is still added to dog_received_requestids.
						int mypos=players_ids.IndexOf(FBParameters.userId);
						
						players_info_scripts[mypos].situation=2;
						players_info_scripts[mypos].notification_id=FBParameters.notification_id[p];
						players_info_scripts[mypos].update_info();
						
						
						dog_received_requestids.Add(FBParameters.notification_id[p]);
						
						int mypos2 = players_ids.IndexOf(FBParameters.notification_fromid[p]);

						dog_received_friendsnames.Add(players_info_scripts[mypos2].ui_name_string);
					}
				}
			}
			else if(FBParameters.notification_type[p]==FBParameters.requestgift_keyword)
			{
				
				//Peticion
				if(FBParameters.notification_friendid[p]==FBParameters.userId)
				{
					Debug.Log(FBParameters.notification_fromid[p] + " te pide un perro");
					
					if(players_ids.Contains(FBParameters.notification_fromid[p]))
					{
						int mypos=players_ids.IndexOf(FBParameters.notification_fromid[p]);
						
						players_info_scripts[mypos].situation=1;
						players_info_scripts[mypos].notification_id=FBParameters.notification_id[p];
						players_info_scripts[mypos].update_info();	
						
						
					}
				}
			}
			
		}
	}
	
	[Obsolete("Deleted",false)]
	private void deleteAppRequest(string id)
	{
		Debug.Log("Deleting AppRequests...");

				String fbToken = "/"+id+"?access_token="+FB.AccessToken+string.Empty;
		
		Debug.Log("Facebook >> deleteAppRequest");
		
		string fqlQuery = "/"+id;
	}
	
	
	
	private void OnDeleteRequestComplete(string error, object result)
	{
		if (error != null)
			Debug.Log("error apprequest");
		else
		{	
			Debug.Log("DELETE REQUEST COMPLETED");
			if (result != null)
				Debug.Log("DELETE REQUEST COMPLETED: " + result);
			
		}
	}

	


	/// <summary>
	/// Logs the call and then runs PaymentTool.Restore.
	/// </summary>
	public void facebook_logout()
	{
		Debug.Log("+++ facebook_logout_fake,Restore");

		PaymentTool.Restore();
	}
}
