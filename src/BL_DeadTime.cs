/*
 * Destroys its GameObject deadTime seconds after it wakes.
 */
using UnityEngine;

public class BL_DeadTime : MonoBehaviour {

public float deadTime; 
	public virtual void Awake(){
		Destroy(gameObject,deadTime);
	}
}
