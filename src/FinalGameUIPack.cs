/*
 * On start, shows the translated name of the weapons pack for the highest unlocked region, plus
 * its one or two weapon names unless it is the starter pack.
 */
using UnityEngine;


public class FinalGameUIPack : MonoBehaviour {
	private const string STARTER_PACK_NAME = "STARTER PACK";

	public tk2dTextMesh PackName;	
	public tk2dTextMesh PackWeapons;
	public tk2dTextMesh StarterPackText;
	
	// Use this for initialization
	void Start () {
		if(!IAPManager.IAPlist_PRE_loaded) 
			IAPManager.Load_IAPs();
		
		var list = IAPManager.ObtainWeaponsPack();
		
		int region = GetCurrentRegion();
		
		Pack p=null;
		
		// When several packs share the region, the last one in the list is used.
		for (int i=0;i<list.Count;i++) 
			if (list[i].Region == region) 
				p=list[i];
		
		if (p!=null)
		{
			PackName.text = LoadLanguage.gettext(p.Name);
			
			if (p.Name != STARTER_PACK_NAME)
			{
				string weaponsTitle = null;
				if (p.WeaponId>=0)
				{
					weaponsTitle = WeaponsManager.arma_name[p.WeaponId];
					if (p.Weapon2Id>=0)
						weaponsTitle +=  string.Format(" + {0}",WeaponsManager.arma_name[p.Weapon2Id]);
				}
				
				PackWeapons.text = weaponsTitle;
				PackName.Commit();
				PackWeapons.Commit();
			}
		}
	}
	
	public int GetCurrentRegion()
	{
		int region = 0;
		// Stays 0 unless a region from 1 to 5 is stored as 1, and the highest such index wins.
		for (int i=1;i<=5;i++) if (SaveLoadData.loadInt("region_unlocked_" + i,0) == 1) region = i;
		return region;
	}
}
