// The player's table: the main menu and the prefabs it opens.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	static readonly Dictionary<string, Action> MenuScenes = new Dictionary<string, Action>
	{
	};

	static readonly Dictionary<string, Func<GameObject>> MenuPrefabs = new Dictionary<string, Func<GameObject>>
	{
	};
}
