using UnityEngine;

public class ui_box_arma : MonoBehaviour {
	
	public tk2dTextMesh arma_name;
	private int id_arma_cedida;
	public Transform arma_ref_pos;
	
	// Use this for initialization
	void Start () {
		
		DeadHunter.is_ui_window_opened = true;
		
		// The weapon id is read once here and reused later by go_to_weapon_shop.
		id_arma_cedida = LoadMission.temporal_arma_cedida_id;
		
		// instanciar arma
		string prefab = "Prefabs/"+WeaponsManager.arma_prefab_name[id_arma_cedida] + "_menu";
		
		// recoger de los prefab
		GameObject newweaponobj = ((GameObject)Instantiate(Resources.Load(prefab), arma_ref_pos.transform.position, Quaternion.Euler(new Vector3(9,223,16))));
		// Parented to arma_ref_pos so the model moves with the box.
		newweaponobj.transform.parent = arma_ref_pos;
		
		// cambio las capas de todos los hijos a la 10 del render para el tamaño de la pistola
		Transform[] ts = newweaponobj.GetComponentsInChildren<Transform>();
		foreach(Transform t in ts) t.gameObject.layer = 10;
		newweaponobj.layer = 10;
			
		// y le doy el tweening para que gire en plan espectacular
		iTween.RotateAdd (newweaponobj, iTween.Hash("y", 360,
				"time", 15,
				"easetype", "linear",
				"looptype", iTween.LoopType.loop ));	
		
		// añado la info al texto
		arma_name.text = WeaponsManager.arma_name[id_arma_cedida];		
		// Commit is needed for the new text to show on the mesh.
		arma_name.Commit();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void go_to_weapon_shop()
	{
		// The id is stored now and the shop scene loads 0.3 s later in go_to_weapon_shop2.
		DeadHunter.shop_show_id_weapon = id_arma_cedida;
		// cargar la escena para hacer la carga desnecesaria
		Invoke("go_to_weapon_shop2",0.3f);
	}
	
	void go_to_weapon_shop2()
	{
		Application.LoadLevel("tienda");
	}
	
	void go_to_main_menu()
	{
		DeadHunter.is_ui_window_opened = false;
		// The box is deactivated, not destroyed, and Start will not run again if it is re-enabled.
		gameObject.SetActive(false);
	}
	
	void go_to_main_menu2()
	{
	}
	
}
