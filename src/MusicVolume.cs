/*
 * Applies the stored music volume to this object's AudioSource at start. A volume of zero mutes
 * it; any other value unmutes it, restarts playback and fades it in from silence over two seconds.
 */
using UnityEngine;
using System.Collections;

public class MusicVolume : MonoBehaviour {
	
	private AudioSource myaudio;
	
	// Use this for initialization
	void Start () {
		updateVolume();		
	}
	
	public void muteMusic(){
		myaudio = GetComponent<AudioSource>(); 
		myaudio.mute = true;
	}
	
	/// <summary>
	/// Relies on myaudio having been fetched earlier by muteMusic or updateVolume.
	/// </summary>
	public void unMuteMusic(){
		myaudio.mute = false;
	}
	
	public void updateVolume(){
		myaudio = GetComponent<AudioSource>();
		if( myaudio ){
			if( DeadHunter.music_volumen == 0 ){
				myaudio.mute = true;
			}else{
				myaudio.mute = false;
				myaudio.volume = DeadHunter.music_volumen;
				
				myaudio.volume = 0;
				iTween.AudioTo(this.gameObject, iTween.Hash("volume",  DeadHunter.music_volumen, "time", 2));
				myaudio.Play();
				StartCoroutine ( this.test() );
			}
		}
	}
	
	IEnumerator test () {
		while(true ){
			yield return new WaitForSeconds (1.0f);	
		}
	}
	
	// Update is called once per frame
	void Update () {}
}
