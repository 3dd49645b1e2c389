/*
 * Plain data holder for one weapon. Every member is an auto-property with a public setter, and the
 * class computes and checks nothing, so the code that fills it must supply consistent values.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZHunterWeapon
{
	public ZHunterWeapon()
	{
	}

	public int ID { get; set; }

	public int Order { get; set; }

	public bool IsPrimary { get; set; }

	public string WeaponName { get; set; }

	public string Description { get; set; }

	public int Price { get; set; }

	public string Region { get; set; }

	public int MoneyOrGold { get; set; }

	public string PrefabName { get; set; }

	public bool IsAutomatic { get; set; }

	public Vector3 StabilityAmplitude { get; set; }

	public Vector3 StabiltityAmplitudeMax { get; set; }

	public float Pulse { get; set; }

	public float ZoomMax { get; set; }

	public float ZoomMin { get; set; }

	public string ZoomText { get; set; }

	/// <summary>
	/// Stored apart from MaxBullets, and nothing here keeps it at or below MaxBullets.
	/// </summary>
	public int CurrentMaxBullets { get; set; }

	public int MaxBullets { get; set; }

	public float FireRateTime { get; set; }

	public float ReloadTime { get; set; }

	public int ReloadType { get; set; }

	public float CriticalHitRate { get; set; }

	public float ShootForce { get; set; }

	public float Damage { get; set; }

	public float MaxDamage { get; set; }

	public float InfraredTimeMin { get; set; }

	public float InfraredTimeMax { get; set; }

	public bool HasPeepHole { get; set; }

	public float MuzzleOffset { get; set; }

	/// <summary>
	/// The constructor creates none of the four upgrade lists, so each one stays null until it is
	/// assigned.
	/// </summary>
	public List<WeaponUpgrade> PowerUpgrades { get; set; }

	public List<WeaponUpgrade> StabilityUpgrades { get; set; }

	public List<WeaponUpgrade> ZoomUpgrades { get; set; }

	public List<WeaponUpgrade> CapacityUpgrades { get; set; }
}
