// The engine assets that are not written (scenes and prefabs), as the host builds them: each scene
// and prefab path mapped to the game components that the code shows it holds.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	/// <summary>The first scene of the build.</summary>
	public const string FirstScene = "splash";

	/// <summary>Scene name → what the scene holds, built by <see cref="SceneBuilder"/>.</summary>
	public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>
	{
		["splash"] = () => SceneBuilder.Build<fakeSplashCtrl>(),
	};

	/// <summary>Resources path of a prefab → the prefab's root, built as an asset.</summary>
	public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();
}
