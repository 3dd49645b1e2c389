using UnityEngine;

/// <summary>
/// Every second, resizes the box collider to follow the camera zoom, while visible and enabled.
/// </summary>
public class boxeditorcollider : MonoBehaviour {
	
	public BoxCollider mycollider;
	public CameraTouchActions myaction;
	
	public float size=2.0f;
	// Use this for initialization
	
	Renderer obj;
	void Start () {
		InvokeRepeating("updateCollider",1.0f,1.0f);
		obj = gameObject.renderer;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void updateCollider(){
		if(obj.isVisible && mycollider.enabled){//solo se visualiza
			// Example: size 2 at scaleAmount 1 gives 3.4 on x and z; y is kept.
			mycollider.size=new Vector3(this.size*myaction.scaleAmount*1.7f,mycollider.size.y,this.size*myaction.scaleAmount*1.7f);
		}
	}
}
