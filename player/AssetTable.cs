// The engine assets that are not written (scenes and prefabs), as the host builds them: each scene
// and prefab path mapped to the game components that the code shows it holds.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class AssetTable
{
	/// <summary>The first scene of the build.</summary>
	public const string FirstScene = "splash";

	static Dictionary<string, Action> s_scenes;
	static Dictionary<string, Func<GameObject>> s_prefabs;

	/// <summary>Scene name → what the scene holds, built by <see cref="SceneBuilder"/>.</summary>
	public static Dictionary<string, Action> Scenes { get { return s_scenes ?? (s_scenes = Merge(BootScenes, MissionScenes, ModeScenes, WeaponScenes, EditorScenes, MenuScenes, StoreScenes)); } }

	/// <summary>Resources path of a prefab → the prefab's root, built as an asset.</summary>
	public static Dictionary<string, Func<GameObject>> Prefabs { get { return s_prefabs ?? (s_prefabs = Merge(MissionPrefabs, ModePrefabs, WeaponPrefabs, EditorPrefabs, MenuPrefabs, StorePrefabs)); } }

	static Dictionary<string, T> Merge<T>(params Dictionary<string, T>[] parts)
	{
		var all = new Dictionary<string, T>();
		foreach (var part in parts)
			foreach (var pair in part) all.Add(pair.Key, pair.Value);
		return all;
	}

	static readonly Dictionary<string, Action> BootScenes = new Dictionary<string, Action>
	{
		["splash"] = () => SceneBuilder.Build<fakeSplashCtrl>(),
		["fakeLoading"] = () => SceneBuilder.Build<fakeLoadingControl>(c =>
		{
			// the name's OK goes on to the heads; each head icon's click hands its sign to
			// OnClickHeadIcon (a uGUI click with its argument); the heads' OK loads the game
			SelectNameCtrl name = SceneBuilder.Add<SelectNameCtrl>(c.SelectNameUIObj);
			StoreParts.ButtonOn(name.btnOkObj, c.gameObject, "EnterSelectHead");
			SelectHeadIcon head = SceneBuilder.Add<SelectHeadIcon>(c.SelectHeadUIObj);
			head.SelectedSignsObj = new GameObject[4];
			for (int i = 0; i < head.SelectedSignsObj.Length; i++)
			{
				var icon = new GameObject("head" + i);
				icon.transform.SetParent(head.transform, false);
				GameObject sign = head.SelectedSignsObj[i] = new GameObject("sign" + i);
				sign.transform.SetParent(icon.transform, false);
				sign.SetActive(false);
				icon.AddComponent<tk2dUIItem>().OnClick += () => head.OnClickHeadIcon(sign);
			}
			StoreParts.ButtonOn(head.okBtnObj, c.gameObject, "OkBtnLoadGame");
			c.SelectNameUIObj.SetActive(false);
			c.SelectHeadUIObj.SetActive(false);
			c.TouchStart.SetActive(false);
		}),
		["intro0"] = () => SceneBuilder.Build<Intro>(),
		["intro"] = () =>
		{
			SceneBuilder.Build<ServerOffersLoader>();
			SceneBuilder.Build<ServerWeaponsLoader>();
			SceneBuilder.Build<IAPsLoader>();
			SceneBuilder.Build<NewsLoader>();
			// the played-seconds counter lives on across scenes: one for the game
			if (UnityEngine.Object.FindObjectOfType<ContadorSegundos>() == null) SceneBuilder.Build<ContadorSegundos>();
			SceneBuilder.Build<IntroControl>();
		},
		["Story"] = () => SceneBuilder.Build<StoryControl>(),
	};
}
