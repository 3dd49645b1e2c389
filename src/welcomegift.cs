using UnityEngine;

public class welcomegift : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		DeadHunter.is_ui_window_opened=true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	/// <summary>
	/// This releases the window flag, then opens the shop scene showing weapon id 2.
	/// </summary>
	void close(){
		int id = 2;
		DeadHunter.is_ui_window_opened=false;		
		DeadHunter.shop_show_id_weapon=id;
		Application.LoadLevel("tienda");
	}
}
