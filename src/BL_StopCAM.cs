/*
 * Clicking this object's collider toggles camAnim between stopped and playing. The method returns
 * the new flag.
 */
using UnityEngine;

public class BL_StopCAM : MonoBehaviour {
	
	public bool myCheck=true;
	public Animation camAnim;
	
	public virtual bool OnMouseDown(){
		if(myCheck){
			camAnim.animation.Stop();
			myCheck=false;
			return myCheck;
		}
		else if(!myCheck){
			camAnim.animation.Play();
			myCheck=true;
			return myCheck;
		}
		return false;
	}
}
