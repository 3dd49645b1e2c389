/*
 * All BrokenScreen instances share one copy of the first starter's material and randomly shift its
 * horizontal texture offset before each render.
 */
using UnityEngine;

public class BrokenScreen : MonoBehaviour {
	public static Material brokenMaterial; 
		
	// Use this for initialization
	public virtual void Start () {	
		if(brokenMaterial == null)
			brokenMaterial = new Material(renderer.sharedMaterial);
			// This assignment runs on every Start, not only when the material is created.
			renderer.material = brokenMaterial;
	}
		
	public virtual void OnWillRenderObject() {		
		Vector2 offset = brokenMaterial.mainTextureOffset;
		offset.x += Random.Range(1f,2f);
		brokenMaterial.mainTextureOffset = offset;		
	}
	
}
