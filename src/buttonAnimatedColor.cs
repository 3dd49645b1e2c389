/*
 * Pulses a sprite's colour between its starting colour and colorTo with an iTween value tween. The
 * tween starts after aniLoop seconds, runs linearly over aniTime seconds and ping-pongs forever.
 */
using UnityEngine;

public class buttonAnimatedColor : MonoBehaviour {

	// Use this for initialization
	
	tk2dSlicedSprite button;
	tk2dBaseSprite buttonBase;
	public Color colorTo;
	private Color ColorInitial;

	
	public float aniTime = 1.0f;
	public float aniLoop = 4.0f;
	
	
	void Start () {
		buttonBase = GetComponent<tk2dBaseSprite>();
		ColorInitial = buttonBase.color;
		iTween.ValueTo( gameObject, iTween.Hash( "from", ColorInitial, "to", colorTo, "time", aniTime, "delay", aniLoop, "onupdate", "OnUpdateZoom", "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong ));
		
	}
	

	/// <summary>
	/// iTween calls this by the name given in the hash, so renaming it stops the colour updates.
	/// </summary>
	void OnUpdateZoom( Color newcolor ) 
	{
		buttonBase.color = newcolor;
		ColorInitial = newcolor;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
