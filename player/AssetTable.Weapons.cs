// The player's table: the weapon shop and improve-weapon scenes.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	static readonly Dictionary<string, Action> WeaponScenes = new Dictionary<string, Action>
	{
	};

	static readonly Dictionary<string, Func<GameObject>> WeaponPrefabs = new Dictionary<string, Func<GameObject>>
	{
	};
}
