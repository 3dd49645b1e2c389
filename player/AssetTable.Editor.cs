// The player's table: the level editor and shared levels.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	static readonly Dictionary<string, Action> EditorScenes = new Dictionary<string, Action>
	{
	};

	static readonly Dictionary<string, Func<GameObject>> EditorPrefabs = new Dictionary<string, Func<GameObject>>
	{
	};
}
