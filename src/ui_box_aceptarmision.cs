using UnityEngine;

public class ui_box_aceptarmision : MonoBehaviour {
	
	public Transform refpos;
	private MissionControl missioncontrol;
	
	// Use this for initialization
	void Start () {
		// Stays true until the close, accept or scene-change handler clears it.
		DeadHunter.is_ui_window_opened = true;
		missioncontrol = GameObject.FindObjectOfType(typeof(MissionControl)) as MissionControl;
		
		Invoke("updatedatos",0);
	}
	
	void updatedatos()
	{
		float offset=0;
		int numobj=1;
		if(missioncontrol.ui_NOT_recomended.Count > 0)
		{
			foreach(GameObject go in missioncontrol.ui_NOT_recomended)
			{
				// Each prefab is placed 25 units right of the previous one.
				GameObject tmpobj = ((GameObject)Instantiate(go,refpos.position+new Vector3(offset,0,0),Quaternion.identity));
				offset += 25;
				numobj += 1;
				tmpobj.transform.parent = refpos; // para llevar control
			}
			
			// coloco los items correctamente en el orden de lbúsqueda (para que se dibujen en el orden adecuado) y el mismo renderqueue que la ui
			tk2dSlicedSprite[] objects1 = refpos.GetComponentsInChildren<tk2dSlicedSprite>();
			foreach(tk2dSlicedSprite obj in objects1) { obj.SortingOrder = 2; }
			
			tk2dSprite[] objects2 = refpos.GetComponentsInChildren<tk2dSprite>();
			foreach(tk2dSprite obj in objects2) { obj.SortingOrder = 2; }
			
			tk2dTextMesh[] objects3 = refpos.GetComponentsInChildren<tk2dTextMesh>();
			foreach(tk2dTextMesh obj in objects3) { obj.SortingOrder = 2; }
			
			// numobj starts at 1, so the shift equals item count times 12.5; for 3 items,
			// 4*12.5-12.5 = 37.5 to the left.
			refpos.position -= new Vector3( ( (numobj)*12.5f )-12.5f ,0,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void press_close()
	{
		DeadHunter.is_ui_window_opened = false;
		Destroy(gameObject);
	}
	
	void press_gotoweaponimprove()
	{
		// cargar la escena para hacer la carga desnecesaria
		DeadHunter.is_ui_window_opened = false;
		// There is no Destroy here, because loading the scene unloads this box.
		Application.LoadLevel("improveweapon");
	}
	
	void press_gotoweaponstore()
	{
		// cargar la escena para hacer la carga desnecesaria
		DeadHunter.is_ui_window_opened = false;
		DeadHunter.shop_show_best_weapon = true;
		Application.LoadLevel("tienda");
	}
	
	void press_accept()
	{
		DeadHunter.is_ui_window_opened = false;
		// no_recomended_values is cleared before play() starts the mission.
		missioncontrol.no_recomended_values = 0;
		missioncontrol.play();
		Destroy(gameObject);
	}
}
