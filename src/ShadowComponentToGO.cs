/*
 * At start, adds a child object named Shadow that draws the ShadowVolume's shadow mesh using
 * materials chosen for the shadow renderer's active backend, then disables the ShadowVolume
 * component. The child takes the volume's layer and sits at the parent's origin with no local
 * rotation.
 */
using UnityEngine;

[RequireComponent(typeof(ShadowVolume))]
public class ShadowComponentToGO : MonoBehaviour {

	public ShadowComponentToGO() {}

	public void Start() {
		
		ShadowVolumeRenderer shadowRenderer = ShadowVolumeRenderer.Instance;
		// With no renderer instance there is no backend to choose materials for, so no child is
		// made and the volume stays enabled.
		if (shadowRenderer == null)
			return;
		
		ShadowVolumeBackend backend = shadowRenderer.Backend;
		ShadowVolume shadowVolume = gameObject.GetComponent<ShadowVolume>();
		
		GameObject shadowGameObject = new GameObject("Shadow");
		shadowGameObject.layer = shadowVolume.Layer;
		shadowGameObject.transform.parent = gameObject.transform;
		shadowGameObject.transform.localPosition = Vector3.zero;
		shadowGameObject.transform.localRotation = Quaternion.identity;

		MeshFilter meshFilter = shadowGameObject.AddComponent<MeshFilter>();
		meshFilter.sharedMesh = shadowVolume.ShadowMesh;

		Material[] sharedMaterials = null;
		// Simple volumes get fewer materials, while non-simple ones put the Always variants ahead
		// of the regular ones. A backend not listed here leaves sharedMaterials null.
		switch (backend) {
			case ShadowVolumeBackend.StencilBuffer :
				sharedMaterials = shadowVolume.IsSimple ?
					new Material[] {
						shadowVolume.stencilFrontBack
					}
					:
					new Material[] {
						shadowVolume.stencilBackFrontAlways,
						shadowVolume.stencilFrontBack
					};
				break;
			
			case ShadowVolumeBackend.StencilBufferNoTwoSided :
				sharedMaterials = shadowVolume.IsSimple ?
					new Material[] {
						shadowVolume.stencilFront,
						shadowVolume.stencilBack
					}
					:
					new Material[] {
						shadowVolume.stencilBackAlways,
						shadowVolume.stencilFrontAlways,
						shadowVolume.stencilFront,
						shadowVolume.stencilBack
					};
				break;
			
			case ShadowVolumeBackend.AlphaChannel :
				sharedMaterials = shadowVolume.IsSimple ?
					new Material[] {
						shadowVolume.alphaFront,
						shadowVolume.alphaBack
					}
					:
					new Material[] {
						shadowVolume.alphaBackAlways,
						shadowVolume.alphaFrontAlways,
						shadowVolume.alphaFront,
						shadowVolume.alphaBack
					};
				break;
			
			case ShadowVolumeBackend.AlphaChannelNoBlendOp :
				sharedMaterials = shadowVolume.IsSimple ?
					new Material[] {
						shadowVolume.alphaFront,
						shadowVolume.alphaBackNoBlendOp
					}
					:
					new Material[] {
						shadowVolume.alphaBackAlways,
						shadowVolume.alphaFrontAlwaysNoBlendOp,
						shadowVolume.alphaFront,
						shadowVolume.alphaBackNoBlendOp
					};
				break;
		}

		MeshRenderer renderer = shadowGameObject.AddComponent<MeshRenderer>();
		renderer.sharedMaterials = sharedMaterials;

		// The volume is disabled only after its mesh and materials have been handed to the child.
		shadowVolume.enabled = false;
	}

}
