/*
 * Runs the in-game offer panel. It subscribes to the PacksManager, parents each new current offer
 * under itself, and turns itself on or off depending on whether an offer exists. OnShow and OnHide
 * switch the offer and record isPanelVisible; hiding is delayed so that a later OnShow can cancel
 * it. While showPremiumAdvantages holds, a loop flips the offer or the no-offers panel edge-on,
 * swaps in NoAdsOffer, then flips back. restablish returns everything to rest, and NoAds_OnClick
 * opens the purchase store.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// UI that shows "New Offer Available", extends of NewsPanelUI
/// </summary>
public class InGameOffersUI : NewsPanelUI
{
	public GameObject NoOffersPanel;
	private MeshRenderer noOffersTextRenderer;
	public PacksManager Manager;

    public GameObject NoAdsOffer;
    private Coroutine noAdsCoroutineRef;
    /// <summary>
    /// Read by premiumAnimationOut and restablish, so the offer only reappears after a flip if the
    /// panel is being shown.
    /// </summary>
    private bool isPanelVisible=false;
    /// <summary>
    /// Seconds that NoAdsOffer stays up before flipping back.
    /// </summary>
    public float TimeToShowBecomeAPremium = 2;
    /// <summary>
    /// Seconds waited before each flip to NoAdsOffer.
    /// </summary>
    public float FrequencyToShowBecomeAPremiumInSeconds = 2;
    protected override void OnAwake(){


        // OnDestroy removes this handler again.
        if (Manager)
            Manager.OnNewPack += HandleOnNewOffer;
	
	}

    IEnumerator updateNoAdsOffer()
    {
        while(showPremiumAdvantages())
        {      
            //animation  in --- hide    
            yield return new WaitForSeconds(FrequencyToShowBecomeAPremiumInSeconds);
            yield return StartCoroutine(premiumAnimationIn());            
            //animation out -- restablish original
            yield return new WaitForSeconds(TimeToShowBecomeAPremium);
            yield return StartCoroutine(premiumAnimationOut());
            // Restores the offer after each cycle, and again after the loop ends in case it is
            // stopped mid-cycle.
            restablish();
        }         
        
        restablish();
    }

    IEnumerator premiumAnimationIn()
    {
        GameObject current = Manager.CurrentOffer;       
        if (!current) current = NoOffersPanel;
        // Turns 90 degrees about the up axis at up to 10 degrees per frame, so each half takes
        // about 9 frames and ends edge-on to the camera.
        Quaternion finalRot = current.transform.rotation * Quaternion.AngleAxis(90, Vector3.up);
        while (current.transform.rotation != finalRot)
        {
            current.transform.rotation = Quaternion.RotateTowards(current.transform.rotation, finalRot, 10);            
            yield return 0;
        }
                // The content is swapped while edge-on, where the change can't be seen, and then a
                // second 90 degree turn completes the flip.
                if(NoAdsOffer) NoAdsOffer.SetActive(true);               
                if(Manager.CurrentOffer) Manager.CurrentOffer.SetActive(false);
                else NoOffersPanel.SetActive(false);
        finalRot = current.transform.rotation * Quaternion.AngleAxis(90, Vector3.up);
        while (current.transform.rotation != finalRot)
        {
            current.transform.rotation = Quaternion.RotateTowards(current.transform.rotation, finalRot, 10);            
            yield return 0;
        }
        yield return 0;
    }

    IEnumerator premiumAnimationOut()
    {
        GameObject current = Manager.CurrentOffer;      
        if (!current) current = NoOffersPanel;            
        Quaternion finalRot = current.transform.rotation * Quaternion.AngleAxis(90, Vector3.up);
        while (current.transform.rotation != finalRot)
        {
            current.transform.rotation = Quaternion.RotateTowards(current.transform.rotation, finalRot, 10);            
            yield return 0;
        }
                if(NoAdsOffer) NoAdsOffer.SetActive(false);
                // The offer comes back only if the panel is still visible; otherwise it stays
                // hidden.
                if (Manager.CurrentOffer) Manager.CurrentOffer.SetActive(isPanelVisible);
                else NoOffersPanel.SetActive(true);
        finalRot = current.transform.rotation * Quaternion.AngleAxis(90, Vector3.up);
        while (current.transform.rotation != finalRot)
        {
            current.transform.rotation = Quaternion.RotateTowards(current.transform.rotation, finalRot, 10);            
            yield return 0;
        }
        yield return 0;            
    }

    private void restablish()
    {
        if (NoAdsOffer) NoAdsOffer.SetActive(false);
        // Resets rotation to identity, so the half-turns of both animations leave no lasting
        // angle.
        if (Manager.CurrentOffer) { Manager.CurrentOffer.transform.rotation = Quaternion.identity; Manager.CurrentOffer.SetActive(isPanelVisible); }
        else { NoOffersPanel.transform.rotation = Quaternion.identity; NoOffersPanel.SetActive(true); }

    }
    protected override void OnStart()
    {

        if(Manager)
            if (Manager.CurrentOffer == null){
                // noOffersTextRenderer is only assigned in init, so before init runs this falls
                // back to activating NoOffersPanel.
                if(noOffersTextRenderer)    noOffersTextRenderer.enabled = true;
                else if(NoOffersPanel) NoOffersPanel.SetActive(true);   
                gameObject.SetActive(false);                
                notifyStateChange();
            }
            else{                
                StartCoroutine(init());
            }
                
	
	}

    private IEnumerator init()
    {
        if (NoOffersPanel)
        {
            // The no-offers indicator is hidden by disabling its MeshRenderer when it has one, and
            // otherwise by deactivating the whole object.
            noOffersTextRenderer = NoOffersPanel.GetComponent<MeshRenderer>();
            if (noOffersTextRenderer) noOffersTextRenderer.enabled = false;
            else NoOffersPanel.SetActive(false);
        }
        // Waits one frame and checks again, because the manager may have no offer by then.
        yield return 0;
            if(Manager)
            if (Manager.CurrentOffer == null)
            {
                if (noOffersTextRenderer) noOffersTextRenderer.enabled = true;
                else if (NoOffersPanel) NoOffersPanel.SetActive(true);
                gameObject.SetActive(false);  
                notifyStateChange();
            }     
       
        

        if (NoAdsOffer) NoAdsOffer.SetActive(false);

        if (showPremiumAdvantages())
            noAdsCoroutineRef = StartCoroutine(updateNoAdsOffer());

    }

	void HandleOnNewOffer ()
	{
        if (Manager.CurrentOffer){
            // Reparenting and resetting the local transform places the offer at the panel's
            // origin, unrotated and at unit scale.
            Manager.CurrentOffer.transform.parent = transform;
            Manager.CurrentOffer.transform.localPosition = Vector3.zero;
            Manager.CurrentOffer.transform.localRotation = Quaternion.identity;
            Manager.CurrentOffer.transform.localScale = Vector3.one;
            
            gameObject.SetActive(true);
            notifyStateChange();
        }else {
            gameObject.SetActive(false);   
            notifyStateChange();
        }  

        //si no se pueden mostrar ofertas premium, restablece el panel
        if (!showPremiumAdvantages() && noAdsCoroutineRef!=null)
        {
            // Stops a running premium loop once it may no longer show, and puts the offer back.
            StopCoroutine(noAdsCoroutineRef);
            restablish();
        }
	
	}
	
	public override void OnShow(){

		if(Manager &&  Manager.CurrentOffer){
			// Cancels a delayed hide still pending from OnHide. This works because hide was
			// started by name, so a quick hide-then-show doesn't switch the offer off afterwards.
			StopCoroutine("hide");	
			// Leaves the offer hidden while NoAdsOffer is showing in its place.
			if(Manager.CurrentOffer && (!NoAdsOffer || !NoAdsOffer.activeSelf))	{
                    OfferUIPanel _offer = Manager.CurrentOffer.GetComponent<OfferUIPanel>();
                    if (_offer)_offer.OnShow();
                    Manager.CurrentOffer.SetActive(true);
            }	
		}
        isPanelVisible = true;
	}
	
	public override void OnHide(){
		
		if(Manager)
			StartCoroutine("hide");
        isPanelVisible = false;
	}
	
	IEnumerator hide(){
	 	// Short delay before the offer is hidden, leaving time for OnShow to cancel it.
	 	yield return new WaitForSeconds(0.025f);
        if (Manager.CurrentOffer)
        {
            OfferUIPanel _offer = Manager.CurrentOffer.GetComponent<OfferUIPanel>();
            if (_offer) _offer.OnHide();
            Manager.CurrentOffer.SetActive(false);
        }
	}
	
	void OnDestroy(){
		
		// Unsubscribes so the manager no longer calls into this destroyed component.
		if(Manager)
			Manager.OnNewPack -= HandleOnNewOffer;
	
	}


    /// <summary>
    /// Gates the premium loop: init checks it before starting the loop, each cycle checks it again,
    /// and HandleOnNewOffer checks it to stop the loop.
    /// </summary>
    private bool showPremiumAdvantages()
    {       
        return false;        
    }

    public void NoAds_OnClick()
    {
        // An existing store object is reused; if none exists, one is loaded from Resources and
        // named so that later Find calls match it.
        GameObject _iapstorekit = GameObject.Find("uiIAPurchases");
 
        if (_iapstorekit == null)
        {
            _iapstorekit = Instantiate(Resources.Load("Prefabs/uiIAPurchases")) as GameObject;
            _iapstorekit.name = "uiIAPurchases";
        }

        DHStorekit _iapstorekit_obj = _iapstorekit.GetComponent<DHStorekit>();
        if(_iapstorekit_obj) _iapstorekit_obj.pre_load_store(3, null);

    }

}
