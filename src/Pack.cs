using System;

/// <summary>
/// Pack.
/// </summary>
public class Pack
{
	#region Properties

	/// <summary>
	/// Gets or sets the name.
	/// </summary>
	/// <value>
	/// The name.
	/// </value>
	public string Name {
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the I d product.
	/// </summary>
	/// <value>
	/// The I d product.
	/// </value>
	public string IDProduct {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the prize.
	/// </summary>
	/// <value>
	/// The prize.
	/// </value>
	public int Prize {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the percentage.
	/// </summary>
	/// <value>
	/// The percentage.
	/// </value>
	public int Percentage {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the type of the p.
	/// </summary>
	/// <value>
	/// The type of the p.
	/// </value>
	public int PType {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the icon.
	/// </summary>
	/// <value>
	/// The icon.
	/// </value>
	public int Icon {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="Pack"/> is deal.
	/// </summary>
	/// <value>
	/// <c>true</c> if deal; otherwise, <c>false</c>.
	/// </value>
	public bool Deal {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the start.
	/// </summary>
	/// <value>
	/// The start.
	/// </value>
	public int Start {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the end.
	/// </summary>
	/// <value>
	/// The end.
	/// </value>
	public int End {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets a value indicating whether this <see cref="Pack"/> is bundle.
	/// </summary>
	/// <value>
	/// <c>true</c> if bundle; otherwise, <c>false</c>.
	/// </value>
	public bool Bundle {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the name of the SK prefab.
	/// </summary>
	/// <value>
	/// The name of the SK prefab.
	/// </value>
	public string SKPrefabName {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the UI panel prefab.
	/// </summary>
	/// <value>
	/// The UI panel prefab.
	/// </value>
	public string UIPanelPrefab {
		// Passed to IAPManager.InstantiatePanelPrefab when this pack becomes the current offer.
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the region.
	/// </summary>
	/// <value>
	/// The region.
	/// </value>
	public int Region {
		// Compared for equality only; a pack is shown only when this equals the highest unlocked
		// region exactly.
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the weapon identifier.
	/// </summary>
	/// <value>
	/// The weapon identifier.
	/// </value>
	public int WeaponId {
		get;
		set;
	}

	/// <summary>
	/// Gets or sets the second weapon identifier.
	/// </summary>
	/// <value>
	/// The second weapon identifier.
	/// </value>
	public int Weapon2Id {
		get;
		set;
	}
	
	/// <summary>
	/// Gets or sets the pred.
	/// </summary>
	/// <value>
	/// The pred.
	/// </value>
	public Predicate<Pack> Pred {
		// Optional predicate over a pack; nothing in PacksManager reads it.
		get;
		set;
	}
	#endregion
}
