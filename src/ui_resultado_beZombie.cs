/*
 * Shows the end-of-round result screen for the zombie mode and pays out coins. Start reads the
 * round state from the scene's ZombieMultiplayerControl, picks a title and computes the base
 * payout. It then schedules cobrar one second later, which credits that payout and offers a bonus
 * of half of it for watching a video. Start also schedules ShowX5Popup after two seconds, which
 * may open a popup whose video pays four times that bonus. The reward callbacks credit extra_coins
 * through moneycontrol and hide the bonus offer, and salir returns to the main scene.
 */
using UnityEngine;
using System;

public class ui_resultado_beZombie : MonoBehaviour {
	
	private string fyber_credentialsToken = string.Empty;
	private ZombieMultiplayerControl myzombieControl;
	public tk2dTextMesh title_text;
	public moneycontrol mymoneycontrol;
	public tk2dTextMesh humans_text;
	public tk2dTextMesh time_text;
	public tk2dTextMesh total_text;
	/// <summary>
	/// Base payout of 50 coins per bitten human, plus 100 for a perfect round; it is computed in
	/// Start and paid in cobrar.
	/// </summary>
	int dinerototal=0;
	public GameObject perfect_obj;
	
	
	public GameObject extra_premio_obj;
	public tk2dTextMesh extra_premio_text;
	public tk2dTextMesh extra_premio_title_text;
	
	
	/// <summary>
	/// Half of the base payout, rounded down, set in cobrar; it stays 0 when the payout was 0, so
	/// the bonus callbacks then add nothing.
	/// </summary>
	public int extra_coins=0;
	
	private bool requestingvideo;
	/// <summary>
	/// Makes OnMBEResultReceived pay its bonus at most once.
	/// </summary>
	private bool extra_premio_unavez=false;
	
	public GameObject blackBack;
	public GameObject popupObj;
	
	void go_video_reward(){
		
		startFYBERSDK();
		show_video();
	}
	
	void startFYBERSDK(){
		
		Debug.Log("The Function is Deleted");
	}
	
	void show_video(){
		
		Debug.Log( "+++ ui_resultado_beZombie.show_video ");
		// The reward handler passed here credits extra_coins once more, so the player ends with
		// the base payout plus half of it.
		AdTool.Instance.ShowAdAndVideo( AdTool.AdShowType.OverDoubleVideo,  999, DoubleReawrdZomieCallback, null );
	}
	
	public void DoubleReawrdZomieCallback(){
		// Hiding extra_premio_obj afterward removes the button that offers the video.
		mymoneycontrol.sumacoins(this.extra_coins);
		extra_premio_title_text.text = LoadLanguage.gettext("EXTRA REWARD!");
		extra_premio_title_text.Commit();
		extra_premio_obj.SetActive(false);
	}
	
	public void OnNativeExceptionReceivedFromSDK(string message){
		Debug.Log("ERROR EN FYBER:"+message);
		extra_premio_title_text.text = LoadLanguage.gettext("NO VIDEO AVAILABLE");
		extra_premio_title_text.Commit();
		// Disabling the collider leaves the offer on screen but no longer clickable.
		if (extra_premio_obj.collider) extra_premio_obj.collider.enabled=false;
	}
	
	public void OnMBEResultReceived(string message){
		// Acts only while requestingvideo is true and clears it at once, so a second result
		// message is ignored.
		if (requestingvideo)
		{
			requestingvideo=false;
			Debug.Log("OFERTA VISTA!:"+message);
			// A CLOSE_ABORTED message pays nothing; any other message pays the bonus, at most
			// once.
			if (message!="CLOSE_ABORTED")
			if (!extra_premio_unavez)
			{
				extra_premio_unavez=true;
				
				if (mymoneycontrol) mymoneycontrol.sumacoins(this.extra_coins);
				extra_premio_title_text.text = LoadLanguage.gettext("EXTRA REWARD!");
				extra_premio_title_text.Commit();
				extra_premio_obj.SetActive(false);
			}
			
		}
	}
	
	public void OnSPBrandEngageResponseReceived(bool offersAvailable) {
		
		Debug.Log("The Function is Deleted");
	}
	
	public void OnSPBrandEngageErrorReceived(string message) {
		// Error which brought you here
		DeadHunter.allow_temp_notifications=true;
		Debug.Log("Error Al recibir el video de fyber : " + message);
		
		extra_premio_title_text.text = LoadLanguage.gettext("NO VIDEO AVAILABLE");
		extra_premio_title_text.Commit();
		if (extra_premio_obj.collider) extra_premio_obj.collider.enabled=false;
	}
	
	
	void OnDisable(){
		
	}
	
	
	void Start () {
		// The popup check runs two seconds in, one second after cobrar has set extra_coins, so its
		// reward is based on the final bonus.
		Invoke("ShowX5Popup",2f);
		AdTool.Instance.isFromGameUI = true;		
		
		// The round's controller supplies life, timer and human counts; its beZombieUI is hidden
		// so that only this screen shows.
		myzombieControl =(ZombieMultiplayerControl.FindObjectOfType(typeof(ZombieMultiplayerControl))) as ZombieMultiplayerControl;
		if (myzombieControl) myzombieControl.beZombieUI.SetActive(false);
		if (!mymoneycontrol) mymoneycontrol = (moneycontrol.FindObjectOfType(typeof(moneycontrol))) as moneycontrol;
		
		// The title is chosen in this order: death, then time out, then all humans bitten. If none
		// of these holds, title_text keeps the text it already had.
		if (myzombieControl.life<=0) title_text.text = LoadLanguage.gettext("YOU DIED");
		else if (myzombieControl.TimerCounterDown<=0) title_text.text = LoadLanguage.gettext("TIME OUT");
		else if (myzombieControl.humanos_maximo<=myzombieControl.humanos_mordidos) title_text.text = LoadLanguage.gettext("COMPLETED");
		
		title_text.Commit();
		
		
		humans_text.text = string.Empty+myzombieControl.humanos_mordidos+" x 50";
		humans_text.Commit();
		
		// Example: 7 humans bitten out of a maximum of 7 gives 350 + 100 = 450, and the perfect
		// marker is shown.
		dinerototal = myzombieControl.humanos_mordidos*50;
		
		if (myzombieControl.humanos_mordidos>=myzombieControl.humanos_maximo)
		{
			dinerototal+= 100;
			perfect_obj.SetActive(true);
		}
		
		
		if (DeadHunter.sendGA) DeadHunter.counter_playbeZombie++;
		
		
		total_text.text = string.Empty+dinerototal;
		total_text.Commit();
		
		
		// cobrar runs one second later to credit the payout and prepare the bonus offer.
		Invoke("cobrar",1f);
	}
	
	
	void cobrar()
	{
		if (mymoneycontrol) mymoneycontrol.sumacoins(dinerototal);
		
		if (dinerototal>0){
			extra_premio_obj.SetActive(true);
			extra_premio_title_text.text = LoadLanguage.gettext("SEE VIDEO AND GET");
			extra_premio_title_text.Commit();
			
			// Example: a payout of 450 gives 225, and 451 also gives 225 because 225.5 is floored.
			extra_coins = Mathf.FloorToInt(dinerototal*0.5f);
			
			extra_premio_text.text = "+"+extra_coins+string.Empty;
			extra_premio_text.Commit();
		}
		
	}
	
	
	
	void Update () {
		
	}
	
	void salir(){
		AdTool.Instance.showFullScreenAdDelay( AdTool.AdShowType.MissionOver,0.3f );
		
		DeadHunter.MODE_MULTIPLAYER=false;
		DeadHunter.MODE_MULTIPLAYER_ISZOMBIE=false;
		Application.LoadLevel("main");	
		
		
	}
	
	void ShowX5Popup(){
		// Range on ints returns 0 to 9, so values 0 to 3 open the popup, a 4 in 10 chance.
		int rad = UnityEngine.Random.Range(0,10);
		if( rad < 4 ){
			Debug.Log("+++ Show X5,rad== "+rad);
			popupObj.SetActive(true);
			blackBack.SetActive(true);
			
			// This flag is cleared again in HideX5PopUp.
			DeadHunter.is_ui_window_opened = true;
		}else{
			Debug.Log("+++ Shouldn't show X5,rad== "+rad);
		}
	}
	void HideX5PopUp(){
		popupObj.SetActive(false);
		blackBack.SetActive(false);
		
		DeadHunter.is_ui_window_opened = false;
	}
	void watchVideoX5(){
		AdTool.Instance.ShowAdAndVideo( AdTool.AdShowType.OverX5Video, 999, X5RewardCallback, null );
	}
	
	public void X5RewardCallback(){
		HideX5PopUp();
		// Pays four times extra_coins; with a 450 payout, extra_coins is 225 and this adds 900.
		mymoneycontrol.sumacoins(this.extra_coins*4);
		extra_premio_title_text.text = LoadLanguage.gettext("EXTRA REWARD!");
		extra_premio_title_text.Commit();
		extra_premio_obj.SetActive(false);
		
	}
}
