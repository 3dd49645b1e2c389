// Stand-in for the shadow-volume plug-in's light source component: holds the shadow colour as set.
using UnityEngine;

public class ShadowVolumeSource : MonoBehaviour
{
	public Color ShadowColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
}
