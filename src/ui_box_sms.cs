using UnityEngine;


public class ui_box_sms : MonoBehaviour {
	
	public Transform refpos;
	
	private MissionControl missioncontrol;
	
	// Use this for initialization
	void Start () {
		DeadHunter.is_ui_window_opened = true;
		missioncontrol = GameObject.FindObjectOfType(typeof(MissionControl)) as MissionControl;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Destroys only this box and does not change the scene.
	/// </summary>
	void press_close()
	{
		DeadHunter.is_ui_window_opened = false;
		Destroy(gameObject);
	}
	
	/// <summary>
	/// The scene load replaces this box, so no Destroy is needed.
	/// </summary>
	void press_gotoweaponimprove()
	{
		// cargar la escena para hacer la carga desnecesaria
		Application.LoadLevel("improveweapon");
	}
	
	void press_gotoweaponstore()
	{
		// cargar la escena para hacer la carga desnecesaria
		Application.LoadLevel("tienda");
	}
}
