using UnityEngine;

/// <summary>
/// Now and then plays a random clip from sounds over the main music. It only runs when music volume
/// is above zero and outside trailer and editor modes. play_emergency lowers the main music to 40%
/// and raises the effect source over two seconds. restablecer_sound restores both two seconds
/// before the clip ends and schedules the next clip 20 to 29 seconds later. muting fades the effect
/// out and cancels all pending calls.
/// </summary>
public class sounds_emergency : MonoBehaviour {

	public AudioSource main_music;
	AudioSource myfxmusic;
	public AudioClip[] sounds;

	// Use this for initialization
	void Start () {
		if(DeadHunter.music_volumen>0.0f){
			myfxmusic =(AudioSource) GetComponent( typeof(AudioSource) );
			if(!DeadHunter.MODE_TRAILER && !DeadHunter.MODE_LEVEL_EDITOR && !DeadHunter.MODE_LEVEL_LOCAL_EDITOR)Invoke("play_emergency", Random.Range (15,35));
		}
	}
	void OnDisable()
	{
		CancelInvoke();
	}
	
	// Update is called once per frame
	void Update () {
	}
	private void play_emergency(){
		// Plays only while status_game is 2.
		if(DeadHunter.status_game==2 && DeadHunter.music_volumen>0.0f){
			int sonidoelegido = Random.Range(0,sounds.Length);
			myfxmusic.clip= sounds[sonidoelegido];
			
			iTween.AudioTo(main_music.gameObject, iTween.Hash("volume", DeadHunter.music_volumen*0.4f, "time", 2));
			iTween.AudioTo(myfxmusic.gameObject, iTween.Hash("volume", DeadHunter.music_volumen*1.5f, "time", 2));
			
			myfxmusic.Play();
		}
		// Rescheduled even when nothing played, so the cycle keeps going through other game
		// states.
		Invoke("restablecer_sound",myfxmusic.clip.length-2);
	}
	private void restablecer_sound(){
		if(DeadHunter.status_game==2 && DeadHunter.music_volumen>0.0f){
			iTween.AudioTo(main_music.gameObject, iTween.Hash("volume", DeadHunter.music_volumen, "time", 2));
			iTween.AudioTo(myfxmusic.gameObject, iTween.Hash("volume", 0f, "time", 2));
		}
		// The restore step always queues the next clip, whatever the current status.
		Invoke("play_emergency", Random.Range (20,30));
	}
	public void muting(){
		if(DeadHunter.music_volumen>0.0f) iTween.AudioTo(myfxmusic.gameObject, iTween.Hash("volume", 0, "time", 1));
		CancelInvoke();
	}
}
