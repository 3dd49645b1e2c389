// The player's table: the in-app store, packs, offers and news.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	static readonly Dictionary<string, Action> StoreScenes = new Dictionary<string, Action>
	{
	};

	static readonly Dictionary<string, Func<GameObject>> StorePrefabs = new Dictionary<string, Func<GameObject>>
	{
	};
}
