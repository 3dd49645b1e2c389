/*
 * Empty component: Start and Update have no code.
 */
using UnityEngine;

public class ActivarFXPro : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
}
