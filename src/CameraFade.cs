/*
 * Uses iTween to fade the camera over three seconds: FadeOn to opaque, FadeOff to clear.
 */
using UnityEngine;


public class CameraFade : MonoBehaviour {
		
	public virtual void Start () {}	
	public virtual void Update () {}
		
	public virtual void FadeOn() {	
		iTween.CameraFadeTo(1f, 3f);
	}
		
	public virtual void FadeOff() {
		iTween.CameraFadeTo(0f, 3f);
	}		
	
}
