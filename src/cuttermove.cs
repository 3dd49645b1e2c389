using UnityEngine;

public class cuttermove : MonoBehaviour {
	public Transform cutter;
	float tiempodelay;

	// Use this for initialization
	void Start () {
		// Target sits three units behind this object along its forward axis, measured from this
		// object, not from the cutter.
		Vector3 destino = transform.position - transform.forward * 3;
		iTween.MoveTo(cutter.gameObject, iTween.Hash("position",destino,"time",0.25f,"delay",tiempodelay,"easetype", "linear"));
		// The cutter is hidden after two seconds.
		Invoke("avanza", 2);

	}
	
	void avanza(){
		cutter.gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
