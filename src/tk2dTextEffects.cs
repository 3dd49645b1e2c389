/*
 * Runs up to three optional effects on the sibling tk2dTextMesh, chosen by the effect flags.
 * OnEnable picks a random period and schedules the scale and glow pulses with Invoke, and each
 * pulse reschedules itself after that same period. The hide effect instead fades the alpha down in
 * small repeated steps. OnDisable stops all tweens and cancels every pending call.
 */
using UnityEngine;


public class tk2dTextEffects : MonoBehaviour {
	
	private tk2dTextMesh text;
	
	public float defaulttime = 5f;
	public float offsetTime = 5f;
	
	public bool effect_glow = false;
	
	public bool effect_scale = false;
	
	public bool effect_hide = false;
	private float alphacolor= 1f;
	public iTween.EaseType ScaleEase;
	
	Color initialColor;
	
	Color fromColor;
	
	
	
	void Start () {
		// Start runs after the first OnEnable, so text is already assigned here, and the glow
		// fades back to this captured color.
		initialColor = text.color;
	
	}

	
	void OnEnable(){
		text =GetComponent<tk2dTextMesh>();
		
		// One random period is drawn per enable: the defaults 5 and 5 give 5 to 10 seconds, reused
		// by each reschedule.
		timeloop = Random.Range(defaulttime,defaulttime+offsetTime) ;
		
		if (effect_scale) Invoke("scaleON", timeloop);
		
		if (effect_glow ){
			fromColor = text.color;
			Invoke("glowON", timeloop);
		}
		
		if(effect_hide){
			
			Color HideColor = text.color;
			
			alphacolor = HideColor.a;
			
			HideON() ;
			
			
		}
		
	}
	
	void OnDisable(){
		iTween.Stop(gameObject);
		CancelInvoke("scaleON");
		CancelInvoke("glowON");
		CancelInvoke("HideON");
	}
	
	void HideON() {
		// Starting at alpha 1, each call removes 0.05 every 0.02 s, so the fade takes about 20
		// calls, roughly 0.4 s.
		alphacolor  -= 0.05f;
		
		text.color = new Color(text.color.r,text.color.g,text.color.b,alphacolor);
		
		if (alphacolor>0)
			Invoke("HideON" ,0.02f);
		
 	}
	
	void scaleON () {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.05f, "y", 1.05f, "time" , 0.5f, "easetype", ScaleEase,"looptype", iTween.LoopType.none) );
		
		// The 0.5 s delay starts the shrink as the grow ends, giving a one-second pulse to 1.05
		// and back.
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time" , 0.5f,"delay" , 0.5f,"easetype", ScaleEase,"looptype", iTween.LoopType.none) );
		
		Invoke("scaleON", timeloop);		
		
	}	
	
	public Color GlowColor ;
	float  timeloop ;
	void glowON () {
		iTween.ValueTo(gameObject, iTween.Hash( "from", fromColor ,"to", GlowColor,"time",0.5f ,"OnUpdate","updateGlow","easetype","linear","looptype", iTween.LoopType.none)) ;
		
		iTween.ValueTo(gameObject, iTween.Hash( "from", GlowColor  ,"to", initialColor,"time",0.5f ,"delay" , 0.5f ,"OnUpdate","updateGlow","easetype","linear","looptype", iTween.LoopType.none)) ;
		
		Invoke("glowON", timeloop);
	}
	
	void updateGlow(Color newcolor) {
		// The next glow starts from this last tweened color.
		fromColor = newcolor;
		text.color = fromColor;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
