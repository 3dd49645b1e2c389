/*
 * Presents a one-time weapon offer from OffersManager. If no offer is pending (OfferToShow is -1),
 * Start goes straight to the last-question panel. Otherwise it spawns a rotating preview of the
 * offered weapon under arma_ref_pos and fills the texts from the IOffer. Viewing the sale saves
 * the weapon id for the shop and loads the tienda scene 0.3 s later. Declining swaps to the
 * last-question panel, and expiring cancels the offer, logs the rejection and destroys the window.
 */
using UnityEngine;

public class ui_exclusivesale : MonoBehaviour 
{
	public Transform arma_ref_pos;
	public tk2dTextMesh textooferta;
	public tk2dTextMesh textoarma;
	public tk2dTextMesh textolevel;
	public tk2dTextMesh textoporcentaje;
	public int id_OFERTA=0;
	private int id_arma_ofertada;
	public GameObject circuloDescuento;
	public GameObject offer_obj;
	public GameObject offer_lastquestion;

	void Start () 
	{
		if (OffersManager.OfferToShow==-1) press_nothanks();
			else
		{
			if (offer_lastquestion) offer_lastquestion.SetActive(false);
			if (offer_obj) offer_obj.SetActive(true);

			IOffer myOffer=OffersManager.GetOfferToShow();
			id_arma_ofertada=myOffer.WeaponID;

			DeadHunter.is_ui_window_opened=true;
			// The preview prefab path is built as Prefabs/<prefab name>_menu from the weapon id.
			string arma_preview="Prefabs/"+WeaponsManager.arma_prefab_name[id_arma_ofertada]+"_menu";
			GameObject armapreview=Instantiate(Resources.Load(arma_preview),arma_ref_pos.transform.position,Quaternion.Euler(new Vector3(9,223,16))) as GameObject;
			armapreview.transform.parent=arma_ref_pos;
			
			Transform[] t1= armapreview.GetComponentsInChildren<Transform>();
			// The root and every child move to layer 10, so the whole preview sits on one layer.
			foreach(Transform t2 in t1) t2.gameObject.layer=10;	
			armapreview.layer=10;
			// Turns once every 15 seconds at a constant speed, looping forever.
			iTween.RotateAdd(armapreview,iTween.Hash("y",360,"time",15,"easetype","linear","looptype",iTween.LoopType.loop));
			updatetext(myOffer);

			if (DeadHunter.ALLOW_LOGGER) ScreenCapture.logger_add_line("OFERTA ONE TIME ID: "+OffersManager.OfferToShow+" ARMA:"+WeaponsManager.arma_name[id_arma_ofertada]);
		}
	}

	private void updatetext(IOffer offer)
	{
		// The percentage in the text and the discount circle only appear when the offer is not in
		// a custom coin.
		if (!offer.CustomCoin) 
		{
			textooferta.text=LoadLanguage.gettext("It's a great time to get this weapon")+": "+WeaponsManager.arma_name[id_arma_ofertada]+" "+LoadLanguage.gettext("is")+" "+offer.PercentageOffered+"% "+LoadLanguage.gettext("off!")+" "+LoadLanguage.gettext("Buy it now");
			circuloDescuento.SetActive(true);
		}
		else{
			textooferta.text=LoadLanguage.gettext("It's a great time to get this weapon")+": "+WeaponsManager.arma_name[id_arma_ofertada];
			circuloDescuento.SetActive(false);
		}
		textooferta.Commit();

		textoarma.text= WeaponsManager.arma_name[id_arma_ofertada];
		textoarma.Commit();
		// Shows the upgrade level counted from 1: WeaponUpgradeLevel 2 reads as "UPGRADE TO LEVEL
		// 3".
		textolevel.text=LoadLanguage.gettext("UPGRADE TO LEVEL")+" "+(1+offer.WeaponUpgradeLevel);
		textolevel.Commit();
		textoporcentaje.text=offer.PercentageOffered+"%";
		textoporcentaje.Commit();
	}

	// Update is called once per frame
	void Update () 
	{

	}

	private void press_viewsale()
	{
		// The shop reads this id once the tienda scene loads after the 0.3 s delay.
		DeadHunter.shop_show_id_weapon=id_arma_ofertada;
	  	Invoke("go_to_weapon_shop2",0.3f);
		if (DeadHunter.ALLOW_LOGGER) ScreenCapture.logger_add_line("OFERTA ONE TIME VOY A VERLA");

	}

	private void go_to_weapon_shop2()
	{
		Application.LoadLevel("tienda");
	}

	private void press_nothanks()
	{
		if (offer_lastquestion) offer_lastquestion.SetActive(true); 
		if (offer_obj) offer_obj.SetActive(false); 
		if (DeadHunter.ALLOW_LOGGER) ScreenCapture.logger_add_line("OFERTA ONE TIME NO GRACIAS");
	}
	private void press_expire_offer()
	{
		DeadHunter.is_ui_window_opened=false;
		OffersManager.cancelLastOffer();
		// The percentage is logged as displayed, for example "30%".
		Metricas.flurry_logOfertaOneTime(WeaponsManager.arma_name[id_arma_ofertada],textoporcentaje.text,"RechazadaDirecta","");
		
		GameObject.Destroy(this.gameObject);

	}
}
