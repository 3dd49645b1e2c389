using UnityEngine;

public class MusicControl : MonoBehaviour {
	private AudioSource myaudio;
	public AudioClip[] clips;

	// Use this for initialization
	void Awake () {
		myaudio = GetComponent<AudioSource>(); 
		if (myaudio){
			// Integer Random.Range excludes the upper bound, so any index is valid; clips must not
			// be empty.
			int ran = Random.Range( 0, clips.Length );	
			myaudio.clip  = clips[ran];
		}
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
