/*
 * Starts the asset bundle coroutine only when caching is ready and the loadAssetBundle preference,
 * which defaults to 1, isn't 0.
 */
using UnityEngine;

public class AssetBundleLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(!Caching.ready){
			print("NO Caching READY");
				return;
		}else if(PlayerPrefs.GetInt("loadAssetBundle",1)==0){
			print("NO LOAD ASSET BUNDLE");
			return;
		}
		
		DeadHunter.ZHunterAssetBundleVersion = PlayerPrefs.GetInt("AssetBundleVersion",1);
		
		StartCoroutine(AssetBundleManager.GetAsset());
	}
	
}
