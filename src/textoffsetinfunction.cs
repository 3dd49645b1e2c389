using UnityEngine;

public class textoffsetinfunction : MonoBehaviour {
	public tk2dTextMesh texto;
	public int maxlength;
	
	// Use this for initialization
	void Start () {
	// Each character past maxlength shifts the object one world unit to the right, once at start.
	// For example, 12 characters with a max of 10 move it 2 units.
	int textolength= texto.text.Length;
		if(textolength>maxlength){
			Transform offsetpos=transform;
			offsetpos.position+= new Vector3(textolength-maxlength,0,0);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
