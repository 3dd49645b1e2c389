/*
 * Runs a scene's opening preview. Awake starts a timer, mutes the ambientfx audio and hides the
 * skip button until the first preview has been seen, and Start plays the music and begins polling
 * the camera path animation. Once the animation passes 75%, the CameraBlack object is told to
 * fade, and three seconds later end loads Story on the first pass or missions after that.
 */
using UnityEngine;

/// <summary>
/// Clase que gestiona el comienzo de las escenas
/// </summary>
public class SCENEPREVIEW : MonoBehaviour {
	GameObject camblack;
	bool unavez = false;
	public AudioSource mymusic;
	public CameraPathBezierAnimator ultimaanimation;

	public GameObject skipBtnObj;

	private Timer previewTimer;

	void Awake(){
		previewTimer = new Timer();
		previewTimer.Start ();

		GameObject ambientsound = GameObject.Find("ambientfx");
		if (ambientsound)
		{
			AudioSource _a = ambientsound.GetComponent<AudioSource>();
			
			_a.mute = true;
		}
		if( !DeadHunter.HasPassFirstPreviewScene ) skipBtnObj.SetActive( false );
	}
	void Start(){
		mymusic.Play();
		InvokeRepeating("Updating", 1, 0.5f);
	}
	void Updating(){
		if (ultimaanimation.percentage >= 0.75f && !unavez) 
		{
			unavez = true;
			CancelInvoke("Updating");
			camblack = GameObject.Find("CameraBlack");
			// end is scheduled only when an object named CameraBlack exists; without it the level
			// is never changed from here.
			if (camblack) {
				camblack.SendMessage("activar_SLOW",SendMessageOptions.DontRequireReceiver);
				Invoke("end",3);
			}
		}
	}
	void end(){
		CancelInvoke("Updating");
		DeadHunter.MODE_SCENEPREVIEW = false;
		if( !DeadHunter.HasPassFirstPreviewScene ){
			previewTimer.End();
			SwiftSDK.pageU3dToPage("guan qia yu lan","jia zai jie mian", previewTimer.GetDurTime());

			DeadHunter.HasPassFirstPreviewScene = true;
			DeadHunter.hasPassFirstPreviewSceneThisRunTime = true;
			Application.LoadLevel("Story");
		}
		else
			Application.LoadLevel("missions");
	}
}
