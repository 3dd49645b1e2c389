/*
 * Makes the object face the main camera each frame, turning only about the vertical axis, and
 * hides its renderer while it is behind the camera.
 */
using UnityEngine;

/// <summary>
/// Component to make a GameObject always face the player
/// </summary>
public class BillboardLaub : MonoBehaviour
{
    Transform mainCamTransform;
    Transform cachedTransform;

    void Start() {
        mainCamTransform = Camera.main.transform;
        cachedTransform = transform;
    }

    void Update() {
        bool m_visible = (mainCamTransform.InverseTransformPoint(cachedTransform.position).z >= 0.0f);
        if (m_visible) {
            Vector3 difCam = mainCamTransform.position - cachedTransform.position;
            // The look target becomes the camera's x and z at this object's own height.
            difCam.x = difCam.z = 0.0f;
            cachedTransform.LookAt(mainCamTransform.position - difCam);
            renderer.enabled = true;
        } else {
            renderer.enabled = false;
        }
    }
}
