/*
 * Displays the saved count of the consumable chosen by the flags, on Start and on each
 * update_values call, and toggles a low-stock warning.
 */
using UnityEngine;

public class ui_consumibles : MonoBehaviour {
	
	public bool spankys;
	public bool hollow_bullets;
	public bool missiles;
	public bool dogs;
	public bool radarcells;
	
	public tk2dTextMesh ui_value;
	
	public bool activawarningifzero;
	
	public GameObject warningzero;
	
	void Start () {
		update_values();
	}

	public void update_values()
	{
		int val = 0;
		
		// With several flags set, the last matching line wins.
		if(spankys) val = SaveLoadData.loadInt("spankys", 0);
		if(hollow_bullets) val = SaveLoadData.loadInt("bullets_hollow", 0);
		// Missiles read 0 until weapon_5_unlocked is nonzero.
		if(missiles && SaveLoadData.loadInt("weapon_5_unlocked", 0)!=0 ) val = SaveLoadData.loadInt("missiles",0);
		if(dogs) val = SaveLoadData.loadInt("dogs_received",0);
		if(radarcells) val = SaveLoadData.loadInt("radarcells",0);
		
		ui_value.text = ""+val;
		ui_value.Commit();
		
		
		// Fires at 1 as well as 0.
		if(val<=1 && activawarningifzero){
			if(warningzero) warningzero.SetActive(true);
		}else{
			if(warningzero) warningzero.SetActive(false);
		}
		
	}
	
	
	// Update is called once per frame
	void Update ()
	{
	}
}
