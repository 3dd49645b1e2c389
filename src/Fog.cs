using UnityEngine;

public class Fog : MonoBehaviour {

	public Color fogColor;

	// Use this for initialization
	void Start () {
		// Applied once at start; later edits to fogColor do not reach the scene.
		RenderSettings.fogColor = fogColor;
	}
}
