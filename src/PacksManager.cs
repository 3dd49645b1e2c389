/*
 * Chooses which offer panel is shown and announces each change through OnNewPack. IAPManager's
 * new-pack and purchase events lead into SelectPackToShow, while the starter-pack UI's activation
 * callback can swap currentOffer directly. Subscriptions are made in Awake and removed in
 * OnDestroy. Packs are filtered by the player's highest unlocked region, read from saved data.
 */
using System.Collections.Generic;
using UnityEngine;

public class PacksManager : MonoBehaviour {

	const string STARTER_PACK_NAME = "STARTER PACK";
	public delegate void NewPackAvailableDelegate ();
	public event NewPackAvailableDelegate OnNewPack;
	public starterpack_counterdown StarterPackUI;
	
	GameObject currentOffer;
	public GameObject CurrentOffer {
		get {
			return currentOffer;
		}
	}


	// Use this for initialization
	void Awake () {
		IAPManager.OnNewPacks += OnNewPacksAvailable;
		IAPManager.OnPackPurchased += OnPackPurchased;

		if(StarterPackUI)
			StarterPackUI.OnActive += StarterPack_OnAvailable;
	}

	void OnPackPurchased (string obj)
	{
		SelectPackToShow ();
	}

	/// <summary>
	/// Shows the first pack for the current region that is not the starter pack. If none matches,
	/// currentOffer stays unchanged. OnNewPack is raised on every path.
	/// </summary>
	void SelectPackToShow ()
	{
		List<Pack> weaponsPacks = IAPManager.ObtainWeaponsPack ();

		int region = GetCurrentRegion ();

		// With no packs, the current offer is dropped, unless it is the starter UI object.
		if(weaponsPacks.Count==0){

			if(currentOffer && currentOffer!=StarterPackUI.gameObject){
				GameObject.Destroy(currentOffer);

				currentOffer=null;
			}
		}
		else{
		for(int i=0; i<weaponsPacks.Count; i++)
			if(weaponsPacks[i].Region==region){

				if(weaponsPacks[i].Name!=STARTER_PACK_NAME){
					GameObject oldCurrentPack = currentOffer;
					currentOffer = IAPManager.InstantiatePanelPrefab (weaponsPacks [i]);

					// The old panel is destroyed only after the new one exists, and the starter UI
					// is never destroyed here.
					if(oldCurrentPack && oldCurrentPack!=StarterPackUI.gameObject){
						GameObject.Destroy(oldCurrentPack);
					}

					break;
				}

			}
		}
		notifyNewPackAvailable ();
	}

	void OnNewPacksAvailable (int obj)
	{
		SelectPackToShow ();
	}

	/// <summary>
	/// When the starter pack is active, it becomes the current offer. When it deactivates while
	/// shown, the next regional pack is selected instead.
	/// </summary>
	void StarterPack_OnAvailable(bool active){
		if(!active){
			if(currentOffer==StarterPackUI.starter_obj){
				currentOffer=null;
				SelectPackToShow();
			}
		}
		else {
			currentOffer=StarterPackUI.starter_obj;
			notifyNewPackAvailable();
		}
	}

	private void notifyNewPackAvailable ()
	{
		if (OnNewPack != null)
			OnNewPack ();
	}

	// Use this for initialization
	void Start () {
		if(!IAPManager.IAPlist_PRE_loaded)
			IAPManager.Load_IAPs ();
		SelectPackToShow ();
	}

	/// <summary>
	/// Returns the highest region from 1 to 5 whose saved flag equals 1, or 0 if none is set; for
	/// example, flags on for regions 1 and 3 give 3.
	/// </summary>
	public int GetCurrentRegion(){
		
		int cregion=0;
		for(int i=1; i<=5; i++) {
			
			int unlocked = SaveLoadData.loadInt("region_unlocked_"+i,0);
			if(unlocked==1)
				cregion=i;
		}
		
		return cregion;
	}
	
	void OnDestroy(){
		
		IAPManager.OnNewPacks -= OnNewPacksAvailable;
		IAPManager.OnPackPurchased -= OnPackPurchased;
		
		if(StarterPackUI)
			StarterPackUI.OnActive -= StarterPack_OnAvailable;
	}

}
