// The player's table: missions, the mission scenes and their modes (issues: missions, modes).
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	static readonly Dictionary<string, Action> MissionScenes = new Dictionary<string, Action>
	{
	};

	static readonly Dictionary<string, Func<GameObject>> MissionPrefabs = new Dictionary<string, Func<GameObject>>
	{
	};
}
