// Stand-in for the shadow-volume plug-in's per-object component: holds the shadow mesh, its layer
// and the materials of each backend, as set; draws nothing.
using UnityEngine;

public class ShadowVolume : MonoBehaviour
{
	public int Layer { get; set; }
	public Mesh ShadowMesh { get; set; }
	public bool IsSimple { get; set; }

	public Material stencilFrontBack;
	public Material stencilBackFrontAlways;
	public Material stencilFront;
	public Material stencilBack;
	public Material stencilFrontAlways;
	public Material stencilBackAlways;
	public Material alphaFront;
	public Material alphaBack;
	public Material alphaFrontAlways;
	public Material alphaBackAlways;
	public Material alphaFrontAlwaysNoBlendOp;
	public Material alphaBackNoBlendOp;
}
