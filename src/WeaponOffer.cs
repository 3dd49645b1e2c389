using System;

// An offer of OffersManager's list: a weapon at a discount (or at its own price in money or gold)
// with free upgrade levels. It can be shown while the weapon is not owned, its region (beyond the
// first) is unlocked and the time since install is within its start and end seconds (0: no bound),
// as for packs.
public class WeaponOffer : IOffer
{
	public int Priority { get; set; }
	public int ID { get; set; }
	public bool OfferDone { get; set; }
	public string Title { get; set; }
	public int WeaponID { get; set; }
	public int WeaponUpgradeLevel { get; set; }
	public bool CustomCoin { get; set; }
	public int CustomCoinPrice { get; set; }
	public int MoneyOrGold { get; set; }
	public int PercentageOffered { get; set; }
	public int Region { get; set; }
	public int Start { get; set; }
	public int End { get; set; }

	public bool CheckCondition()
	{
		long sinceInstall = ConvertTime.convert_seconds(DateTime.Now) - EncryptedPlayerPrefs.GetInt("install_date");
		if (Start > 0 && sinceInstall < Start) return false;
		if (End > 0 && sinceInstall > End) return false;
		if (Region > 1 && SaveLoadData.loadInt("region_unlocked_" + Region, 0) == 0) return false;
		return SaveLoadData.loadInt("weapon_" + WeaponID + "_unlocked", 0) == 0;
	}
}
