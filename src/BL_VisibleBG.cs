/*
 * Alternate clicks hide and then show BG and all its children. The method returns the new flag.
 */
using UnityEngine;

public class BL_VisibleBG : MonoBehaviour {
	
	public bool myCheck=true;
	public GameObject BG;
	
	public virtual bool OnMouseDown(){
			
		if(myCheck){
			BG.SetActiveRecursively(false);
			myCheck=false;
			return myCheck;
		}
		else{
			if (!myCheck){
				BG.SetActiveRecursively(true);
				myCheck=true;
			}
			return myCheck;
		}
	}	
}
