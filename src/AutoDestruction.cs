/*
 * Destroys its object after timetodestroy seconds. With hidingsoftly set and a delay over one
 * second, it also lowers the material's alpha by 0.1 every 0.1 seconds during the final second.
 */
using UnityEngine;

public class AutoDestruction : MonoBehaviour {
	
	public float timetodestroy;
	public bool hidingsoftly;
	
	// Use this for initialization
	void Start () {
		Invoke("destruction", timetodestroy);
		if(hidingsoftly && timetodestroy > 1.0f)
			InvokeRepeating("hiding", timetodestroy-1.0f, 0.1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void hiding(){
		Material objmaterial = renderer.material;
        objmaterial.color -= new Color(0, 0, 0, 0.1f);
	}
	
	void destruction(){
		if(hidingsoftly)
			CancelInvoke("hiding");
		Destroy(this.gameObject);
	}
	
}
