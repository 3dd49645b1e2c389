/*
 * Ensures an AppExit exists by instantiating the prefab if none is found, then removes itself.
 */
using UnityEngine;

public class AppExitCreator : MonoBehaviour {
	public GameObject AppExitPrefab;
	
	void Start () {
		AppExit appexit=FindObjectOfType(typeof(AppExit)) as AppExit;
		if(!appexit)
		{
			GameObject obj=Instantiate(AppExitPrefab) as GameObject;
			obj.name="AppExit";
		}
		Destroy(gameObject);
	}
	
}
