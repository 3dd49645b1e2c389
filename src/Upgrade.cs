/*
 * Generic holder for an upgrade's value plus its time and gold costs.
 */
using UnityEngine;

public class Upgrade<V1, V2, V3>
{
	public V1 UpgradeValue { get; set; }
	public V2 UpgradeTime { get; set; }
	public V2 UpgradeGold { get; set; }
}
