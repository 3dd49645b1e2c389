/*
 * Makes a sprite pulse between its initial color and GlowColor on a timer. startParpadeo
 * initializes once, then schedules glowON after timeloop seconds. Each glowON runs one tween
 * toward GlowColor and another, half a second later, back to initialColor, then schedules itself
 * again. Disabling the object stops its tweens and the pending call.
 */
using UnityEngine;


public class tk2dRadar : MonoBehaviour {

	tk2dSprite sprite2dd;
	tk2dBaseSprite sprite2d;
	Transform tr;
	public float timeloop=3f;
	public float animationtime=1f;
	public bool effect_glow;
	public Color initialColor;
	Color fromColor;
	public Color GlowColor;
	float alphacolor=1f;
	bool started;

	// Use this for initialization
	void Starting () {
		started=true;
		sprite2d=GetComponent<tk2dBaseSprite>();
		tr=transform;
		sprite2d.color=initialColor;
	}	
	
	void OnDisable(){
		iTween.Stop(gameObject);
		CancelInvoke("glowON");
	}

	public void startParpadeo(){
		if(!started)Starting();
	if(effect_glow){
		fromColor=sprite2d.color;
		Invoke("glowON",timeloop);
	}
	}
	void glowON(){
		iTween.ValueTo(gameObject,iTween.Hash("from",fromColor, "to", GlowColor, "time", animationtime, "OnUpdate", "updateGlow", "easetype","linear","looptype",iTween.LoopType.none));		
		iTween.ValueTo(gameObject,iTween.Hash("from",GlowColor, "to",initialColor,"time",animationtime,"delay",0.5f,"OnUpdate","updateGlow","easetype","linear","looptype",iTween.LoopType.none));
		// Rescheduling here keeps the pulse repeating every timeloop seconds until OnDisable
		// cancels it.
		Invoke("glowON",timeloop);
	}
	void updateGlow(Color newcolor){
		// Storing the latest tweened color makes the next loop's first tween start from wherever
		// the previous one left off.
		fromColor=newcolor;
		float maxAlpha=100f;
		Color c=new Color(fromColor.r,fromColor.g,fromColor.b,Mathf.Min(fromColor.a,maxAlpha));	
		sprite2d.color=c;
	}

	// Update is called once per frame
	void Update () {
	
	}
	

}
