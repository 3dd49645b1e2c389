/*
 * A news panel that hides itself once the saved "usuarioPago" flag is 1 at start or a pack is
 * bought, notifying listeners each time, and opens the in-app store when clicked.
 */
using UnityEngine;

public class NoAdsPanelUI : NewsPanelUI
{
	protected override void OnStart()
	{
		base.OnStart();

		IAPManager.OnPackPurchased += HandleOnPackPurchased;

		if (SaveLoadData.loadInt("usuarioPago", 0) == 1)
		{
			gameObject.SetActive(false);
			notifyStateChange();
		}
	}

	private void HandleOnPackPurchased(string obj)
	{
		gameObject.SetActive(false);
		notifyStateChange();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		IAPManager.OnPackPurchased -= HandleOnPackPurchased;
	}

	public void NoAds_OnClick()
	{
		//Another way
		GameObject iapstore = GameObject.Find("uiIAPurchases");
		// Reuses a store object found by name, or instantiates the prefab and gives it that name
		// so later clicks find it.
		if (!iapstore)
		{
			GameObject popup_store = GameObject.Instantiate(Resources.Load("Prefabs/uiIAPurchases")) as GameObject;

			popup_store.name = "uiIAPurchases";
			iapstore = popup_store;
		}
		DHStorekit iapController = iapstore.GetComponent<DHStorekit>();
		if (iapController)
		{
			iapController.pre_load_store(3, null);
		}
		
	 }

}
