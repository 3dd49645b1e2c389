using UnityEngine;

public class ui_box_nextrankscript : MonoBehaviour {
	
	public tk2dTextMesh nextranktext;
	
	// Use this for initialization
	void Start ()
	{
		// Shows +13 only when extraHearts is stored as exactly 1; otherwise it shows +10.
		if(PlayerPrefs.GetInt("extraHearts",0)==1)
			nextranktext.text=("+13");
		else
			nextranktext.text=("+10");
		nextranktext.Commit();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
