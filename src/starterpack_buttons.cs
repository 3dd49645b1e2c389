using UnityEngine;

/// <summary>
/// Button handlers for a starter pack offer panel. Start plays its sound at the effects volume.
/// show_starter_pack opens the store with argument 3 and hides the panel.
/// </summary>
public class starterpack_buttons : MonoBehaviour {
	public AudioSource myaudio;
	public bool cancelarofertadeverdad=false;

	// Use this for initialization
	void Start () {
		if(myaudio){
			myaudio.volume= DeadHunter.effects_volumen;
			if(myaudio.volume>0.0f)myaudio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	void show_starter_pack(){
		GameObject storeobj = GameObject.Find("uiIAPurchases");
		if (storeobj == null)
		{
			// The store is named after loading so GameObject.Find locates it the next time.
			storeobj= (GameObject)Instantiate(Resources.Load("Prefabs/uiIAPurchases"));
			storeobj.name = "uiIAPurchases";
		}
		
		DHStorekit temp = ((DHStorekit)storeobj.GetComponent("DHStorekit"));
		if(temp){
			temp.pre_load_store(3, null);
		}
		
		this.gameObject.SetActive(false);
	}
	private void rechazar_ultima_oferta(){
		// Refusal is stored only for the last-chance offer when this button is configured to
		// cancel for real.
		if(cancelarofertadeverdad&&DeadHunter.starterlastopportunidad)PlayerPrefs.SetInt ("starterlastoffer",1);
		this.gameObject.SetActive(false);
	}
}
