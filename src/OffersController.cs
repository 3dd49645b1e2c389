/*
 * Loads offers if they are not yet loaded, asks the offers manager which offer applies, and
 * instantiates the timed-offer popup when one does, recording that in OfferShown. The coroutine
 * version first downloads offers from a server loader when no bundle exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OffersController
{
	private bool offerShown;
	public bool OfferShown
	{
		get { return offerShown; }
	}

	public void DoOffersLogic()
	{
		offerShown = false;
		if (!OffersManager.OffersLoaded)
			OffersManager.Load_Offers();

		if (OffersManager.OffersLoaded)
		{
			int offertoshow = OffersManager.checkifShowOffers();
			// A negative result means no offer applies, so OfferShown stays false.
			if (offertoshow > -1)
			{
				GameObject popupoffer = GameObject.Instantiate(Resources.Load("Prefabs/ui_ontimeoffer")) as GameObject;
				offerShown = true;
			}
		}
	}

	public IEnumerator DoOffersLogicCoroutine()
	{
		offerShown = false;

		if (!OffersManager.OffersLoaded)
		{
			ServerOffersLoader offersLoader = GameObject.FindObjectOfType<ServerOffersLoader>();

			if (offersLoader && !offersLoader.ExistsBundle())
			{
				// Yielding on the loader's own coroutine waits for the download to finish before
				// the offers are loaded.
				yield return offersLoader.StartCoroutine(offersLoader.DownloadOffersFromServer());
			}

			OffersManager.Load_Offers();
		}

		if (OffersManager.OffersLoaded)
		{
			Debug.Log(LoadMission.last_map_played);

			int offertoshow = OffersManager.checkifShowOffers();
			if (offertoshow > -1)
			{
				GameObject popupoffer = GameObject.Instantiate(Resources.Load("Prefabs/ui_ontimeoffer")) as GameObject;
				offerShown = true;
			}
		}
	}
}
