using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Keeps the downloaded asset bundles by name (the URL they came from) for the rest of the run.
public static class AssetBundleLoaderManager
{
	static readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
	static readonly Dictionary<string, int> versions = new Dictionary<string, int>();

	public static AssetBundle getAssetBundle(string name)
	{
		AssetBundle bundle;
		return bundles.TryGetValue(name, out bundle) ? bundle : null;
	}

	// Downloads the bundle at url unless that version or a newer one is held; the last value
	// yielded is 1 when the bundle is held afterwards, 0 when the download failed.
	public static IEnumerator downloadAssetBundle(string url, int version)
	{
		int held;
		if (getAssetBundle(url) != null && versions.TryGetValue(url, out held) && held >= version)
		{
			yield return 1;
			yield break;
		}
		WWW www = new WWW(url);
		yield return www;
		AssetBundle bundle = www.assetBundle;
		if (bundle == null)
		{
			Debug.Log("[AssetBundleLoaderManager] Could not load " + url + ": " + www.error);
			yield return 0;
			yield break;
		}
		Unload(url, true);
		bundles[url] = bundle;
		versions[url] = version;
		yield return 1;
	}

	public static void Unload(string name, bool unloadAllLoadedObjects)
	{
		AssetBundle bundle = getAssetBundle(name);
		if (bundle != null) bundle.Unload(unloadAllLoadedObjects);
		bundles.Remove(name);
		versions.Remove(name);
	}
}
