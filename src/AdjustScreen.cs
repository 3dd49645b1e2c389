/*
 * Stretches this mesh object to fill a UI camera's view. It finds the camera by name, or by an
 * alternative name, then centres the object at its current depth. It scales the object to the
 * world size between the viewport's bottom-left and top-right corners at that depth.
 */
using UnityEngine;

public class AdjustScreen : MonoBehaviour {
	public Camera CameraUI; //hud or ui
	public string CameraUIString;
	public string AlternativeCameraUIString;
	float distancefromCam;
	// Use this for initialization
	void Start () {
		Transform tr=transform;
		if(!CameraUI && CameraUIString != string.Empty)
		{
			GameObject objCameraUI=GameObject.Find(CameraUIString);
			if(objCameraUI)
				CameraUI=objCameraUI.GetComponent<Camera>();
			else
			{
				// Tried only when the primary name finds no object.
				GameObject objCameraUIAlternative=GameObject.Find(AlternativeCameraUIString);
				if(objCameraUIAlternative)
					CameraUI=objCameraUIAlternative.GetComponent<Camera>();
			}
		}
		
		if(CameraUI)
		{
			Vector3 mypos=tr.position;
			distancefromCam=tr.position.z-CameraUI.transform.position.z;
			Mesh m=GetComponent<MeshFilter>().sharedMesh;
			Vector3 z=new Vector3(0f,0f,distancefromCam);
			Vector3 x=new Vector3(1f,1f,distancefromCam);
			
			Vector3 posisionworld=new Vector3(0.5f,0.5f,distancefromCam);
			
			tr.position=CameraUI.ViewportToWorldPoint(posisionworld);
			
			Bounds b=new Bounds();
			b.SetMinMax(CameraUI.ViewportToWorldPoint(z),CameraUI.ViewportToWorldPoint(x));
			m.bounds=b;
			
			// Both corners share one depth, so for a camera facing along world z the z scale comes
			// out as 0.
			transform.localScale = b.size;
			
			// Recomputes the bounds from the vertices, replacing the bounds assigned above.
			m.RecalculateBounds();
			
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
