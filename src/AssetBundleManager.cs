using System.Collections;
using UnityEngine;

// The game's main asset bundle (missions, zombie room texts), downloaded at start by
// AssetBundleLoader at the version DeadHunter.ZHunterAssetBundleVersion.
public static class AssetBundleManager
{
	const string BUNDLE_URL = "127.0.0.1/android/assets/AssetsBundle.unity3d";

	public static IEnumerator GetAsset()
	{
		yield return AssetBundleLoaderManager.downloadAssetBundle(BUNDLE_URL, DeadHunter.ZHunterAssetBundleVersion);
	}

	public static AssetBundle getAssetBundle()
	{
		return AssetBundleLoaderManager.getAssetBundle(BUNDLE_URL);
	}

	public static void Unload(bool unloadAllLoadedObjects)
	{
		AssetBundleLoaderManager.Unload(BUNDLE_URL, unloadAllLoadedObjects);
	}
}
