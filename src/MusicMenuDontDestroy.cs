/*
 * Keeps one menu music object alive across scene loads. It replaces any object named MusicMenu and
 * removes itself in the room scene.
 */
using UnityEngine;

public class MusicMenuDontDestroy : MonoBehaviour {
	void  Start(){
		GameObject DontDestroy = GameObject.Find("MusicMenu");
		if( DontDestroy != null ) Destroy(DontDestroy);
		this.name = "MusicMenuClone";
		
		if( Application.loadedLevelName == "room" ){
			Destroy( gameObject );
			return;
		}
			
		DontDestroyOnLoad( gameObject );	
	}
	
	void  Update (){
	}
}
