using UnityEngine;

public class ui_box_changetext : MonoBehaviour {
	
	public tk2dTextMesh texto;
	public tk2dTextMesh texto2;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// An unassigned text mesh is skipped, so a box can use either field on its own.
	/// </summary>
	void changetext(string newtext)
	{
		if(texto!=null) 
		{
			texto.text=newtext;
			texto.Commit();
		}
	}
	
	void changetext2(string newtext)
	{
		if(texto2!=null) 
		{
			texto2.text=newtext;
			texto2.Commit();
		}
	}
	
}
