using UnityEngine;
using System.Collections;

// Fetches the offers bundle from the server when the server's version is newer than the built-in
// one; the version held is saved under the version URL.
public class ServerOffersLoader : MonoBehaviour {

	private const int BUILT_IN_VERSION = 1;
	private const string VERSION_LOCAL_SERVER_URL = "127.0.0.1/android/offers/version.txt";
	private const string BUNDLE_LOCAL_SERVER_URL = "127.0.0.1/android/offers/OffersBundle.unity3d";

	public static string BUNDLE_NAME {get{return BUNDLE_LOCAL_SERVER_URL;}}

	public int GetCurrentLocalVersion() {
		return SaveLoadData.loadInt(VERSION_LOCAL_SERVER_URL, BUILT_IN_VERSION);
	}

	// False when a newer version was fetched once but its bundle is not loaded in this run.
	public bool ExistsBundle() {
		if (GetCurrentLocalVersion() > BUILT_IN_VERSION)
			return AssetBundleLoaderManager.getAssetBundle(BUNDLE_NAME) != null;
		return true;
	}

	public IEnumerator DownloadOffersFromServer() {
		WWW request = new WWW(VERSION_LOCAL_SERVER_URL);
		yield return request;

		int serverVersion;
		if (!string.IsNullOrEmpty(request.error) || !int.TryParse(request.text.Trim(), out serverVersion))
			yield break;

		if (serverVersion > BUILT_IN_VERSION) {
			Debug.Log("[ServerOffersLoader] Server version: " + serverVersion);
			CoroutineWrapper cw = new CoroutineWrapper(this, AssetBundleLoaderManager.downloadAssetBundle(BUNDLE_LOCAL_SERVER_URL, serverVersion));
			yield return cw.coroutine;

			if ((int)cw.result == 1)
				SaveLoadData.saveInt(VERSION_LOCAL_SERVER_URL, serverVersion, false);
		}
	}
}
