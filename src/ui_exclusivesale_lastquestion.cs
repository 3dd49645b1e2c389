/*
 * Final step of the one-time offer. Expiring records and cancels the offer, and if a
 * WeaponShopControl is present it clears that shop's offer flags, rejects the offer and goes back.
 * Continuing only closes this window.
 */
using UnityEngine;

public class ui_exclusivesale_lastquestion : MonoBehaviour 
{

	void Start () 
	{
		DeadHunter.is_ui_window_opened=true;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	private void press_expireoffer()
	{
		OffersManager.flurryCancelLastOffer();
		OffersManager.cancelLastOffer();
		WeaponShopControl weaponshopctl=GameObject.FindObjectOfType<WeaponShopControl>();
		DeadHunter.is_ui_window_opened=false;
		if (weaponshopctl)
		{
			weaponshopctl.isoferta=false;
			weaponshopctl.ofertalanzada=false;
			weaponshopctl.aceptastelaoferta=false;
			weaponshopctl.rechazarofertatrasverla();
			weaponshopctl.atras();
		}
		GameObject.Destroy(this.gameObject);
		
	}
	private void press_continueoffer()
	{
		GameObject.Destroy(this.gameObject);	
		DeadHunter.is_ui_window_opened=false;
	}
}
