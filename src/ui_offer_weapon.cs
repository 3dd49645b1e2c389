/*
 * Shows the mission's recommended weapon as an offer: a slowly spinning menu model under the
 * reference transform, plus its name. A recommended id of 0 means no offer, and the panel closes
 * at once. View sale stores the id for the shop and loads the shop scene after a short delay. No
 * thanks clears the window flag, hides the panel and restarts the results screen.
 */
using UnityEngine;


public class ui_offer_weapon : MonoBehaviour {
	
	public Transform arma_ref_pos;
	public tk2dTextMesh textoarma;
	
	private int id_arma_ofertada;
	
	// Use this for initialization
	void Start () {
		
		if(LoadMission.mission_recomended_weapon==0)
		{
			// Returning here skips setting the window flag and loading the model.
			press_nothanks();
			return;
		} else {
			id_arma_ofertada = LoadMission.mission_recomended_weapon;
		}
		
		
		DeadHunter.is_ui_window_opened = true;
		
		// The id indexes both WeaponsManager arrays, so it must be in their range.
		string arma_model = "Prefabs/" +  WeaponsManager.arma_prefab_name[id_arma_ofertada] + "_menu";
		
		GameObject arma_model_i = Instantiate(Resources.Load(arma_model), arma_ref_pos.transform.position, Quaternion.Euler(new Vector3(9,223,16))) as GameObject; 
		
		arma_model_i.transform.parent = arma_ref_pos;
		
		Transform[] arrayht = arma_model_i.GetComponentsInChildren<Transform>();
		foreach(Transform iht in arrayht) iht.gameObject.layer = 10;
		arma_model_i.layer = 10;
		
		// Adds 360 degrees over 15 seconds, linear and looping: one steady turn every 15 seconds.
		iTween.RotateAdd(arma_model_i, iTween.Hash("y",360, "time",15,  "easetype","linear", "looptype",iTween.LoopType.loop));
		
		updatetext();
		
	}
	
	void updatetext()
	{
		textoarma.text = WeaponsManager.arma_name[id_arma_ofertada];
		textoarma.Commit();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void press_viewsale()
	{
		DeadHunter.shop_show_id_weapon = id_arma_ofertada;
		
		// Invoke calls the method by name, so renaming it breaks this silently.
		Invoke("go_to_weapon_shop2",0.3f);

	}
	
	void go_to_weapon_shop2()
	{
		Application.LoadLevel("tienda");
	}
	
	void press_nothanks()
	{
		DeadHunter.is_ui_window_opened = false;
		
		ui_resultado uir =  (ui_resultado)FindObjectOfType(typeof(ui_resultado));
		
		gameObject.SetActive(false);
		
		if(uir) uir.reiniciar();
	}
}
