/*
 * Shows a short floating effect. Start fills the value text with DeadHunter.multiplier_coins times
 * 30, for example 60 for a multiplier of 2, and hides the renderers. Each animar call places,
 * scales and turns the effect, shows it, lifts it 0.5 units into place over 0.25 seconds and hides
 * it again 2 seconds later.
 */
using UnityEngine;

public class fxAnimation : MonoBehaviour
{
	public tk2dTextMesh title;
	public tk2dTextMesh value;
	public tk2dSprite icon;
	public iTween.EaseType easetypo;
	private Transform tr;
	
	
	void Start ()
	{		
		if(value!=null)
		{
			int losdineros=DeadHunter.multiplier_coins*30;
			value.text=losdineros+string.Empty;
			value.Commit();
		}
		
		
		tr=transform;
		this.show(false);
	}
	
	public void animar(Vector3 pos, Vector3 posorientation, float newscale)
	{
		// Needs Start to have run first, since tr is assigned there.
		tr.localScale=new Vector3(newscale,newscale,newscale);
		tr.position=pos;
		tr.LookAt(posorientation);
		
		if(DeadHunter.MODE_TEST_LOCALMISSION==true) 
		{
			// In test local mission mode only the title renderer is turned on.
			title.renderer.enabled=true;
		}
		else
		{
			show(true);
		}
		
		// MoveFrom starts the object 0.5 below pos and moves it back up to pos.
		iTween.MoveFrom(this.gameObject, iTween.Hash("y",(this.transform.position.y-0.5f), "time",0.25f,"easetype",easetypo) );
		
		// destroy only hides the renderers, so the object can be animated again; a second call
		// within 2 seconds does not cancel the first pending hide.
		this.Invoke("destroy",2.0f);
	}
	
	private void destroy()
	{		
		this.show(false);
	}
	
	private void show(bool action)
	{
		this.title.renderer.enabled=action;
		if(this.value!=null)this.value.renderer.enabled=action;
		this.icon.renderer.enabled=action;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
