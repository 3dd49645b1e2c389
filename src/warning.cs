/*
 * Flashes a warning sprite. activate turns on the child renderers and starts updating every 0.05
 * seconds, which fades the alert out while growing it and restarts each cycle. deactivate hides
 * the renderers and stops the repeat.
 */
using UnityEngine;

public class warning : MonoBehaviour {
	
	public tk2dSprite alert;
	public Renderer[] objects;
	
	float counter;
	
	public bool isactive;
	
	public float frecuencia = 0.05f;
	
	public float distance=20f;
	
	public bool isvisible=true;
	
	public bool isscale=true;

	void Start () {
		objects = this.GetComponentsInChildren<Renderer>();
		
		deactivate();
	
	}
	
	///<summary>
	/// Activate the warning system
	///</summary>
	///<returns>
	/// void
	///</returns>
	public void activate() {
		
		isactive = true;
		
		foreach (Renderer obj in objects)
			
			{
			if (isvisible)
			obj.enabled=true;
			else
				obj.enabled = false;
		}
		
		InvokeRepeating("updating",0.05f,0.05f);
	}
	
	///<summary>
	/// Desactivate the warning system
	///</summary>
	///<returns>
	/// void
	///</returns>
	public void deactivate() {
	
		
		foreach (Renderer obj in objects) obj.enabled=false;	
	
		
		CancelInvoke("updating");
		
		isactive = false;
	}
	
	void updating()
	{
		
		// Once status_game is 99, isvisible is set false and stays false, hiding the renderers on
		// every later tick.
		if (DeadHunter.status_game==99)
			isvisible = false;
		
		// frecuencia is recomputed from distance on each tick, so its inspector value has no
		// effect. Example: distance 20 gives a step of 0.05, a 20-tick cycle of about one second.
		frecuencia = 1f /  distance; 
		
		counter = counter + frecuencia;
		if (counter>=1f) counter=0f;
		
		Color visibleColor = new Color(1f,1f,1f,1f-counter);
		
		// Scale rises from 1.5 at full opacity toward 2 as alpha nears 0.
		float scalar = 1.5f + 0.5f * (1f-visibleColor.a);
		
		if (isvisible)
		{
			alert.color = visibleColor;
			
			foreach (Renderer obj in objects) obj.enabled=true;
			
			if (isscale)
			{
				alert.scale = new Vector3(scalar,scalar,scalar);
			}
		}
		else
			foreach (Renderer obj in objects) obj.enabled=false;

		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
