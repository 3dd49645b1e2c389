// Stand-in for the shadow-volume plug-in's scene renderer: the one in the scene (Instance, null
// when there is none) and the backend it renders with; draws nothing.
using UnityEngine;

public class ShadowVolumeRenderer : MonoBehaviour
{
	public static ShadowVolumeRenderer Instance { get; private set; }

	public ShadowVolumeBackend Backend { get; set; }

	void Awake() { Instance = this; }
	void OnDestroy() { if (Instance == this) Instance = null; }
}
