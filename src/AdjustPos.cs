/*
 * Places this object at an anchor point of a UI camera's view. Start caches the authored position
 * and alignment, then updateAdjust applies saved x/y values for UINamePos (switching to Manual)
 * when both exist, finds the camera by name if unassigned, builds a viewport point and converts it
 * back to world space. resetUpdateAdjust restores the cached state and reapplies it.
 */
using UnityEngine;


public class AdjustPos : MonoBehaviour {
	Transform tr;
	public string UINamePos;
	public Camera CameraUI; //hud or ui
	public string CameraUIString;
	float distancefromCam;
	public AlignPos align;
	public float offsetX;
	public float offsetY;
	//Save Data
	public float manualX;
	public float manualY;
	Vector3 oldpos;
	AlignPos oldalign;
	// Use this for initialization
	void Start () {
		tr=transform;
		// Captured before updateAdjust moves the transform, so resetUpdateAdjust can return to the
		// placement as authored.
		oldpos=tr.position;
		oldalign=align;
		updateAdjust();
	}
	
	public void resetUpdateAdjust()
	{
		tr.position=oldpos;
		align=oldalign;
		manualX=0f;
		manualY=0f;
		// If both saved keys still exist, updateAdjust reloads them and switches align back to
		// Manual, overriding the restored values.
		updateAdjust();
	}
	
	void updateAdjust()
	{
		if(SaveLoadData.exist(UINamePos+"_x") && SaveLoadData.exist(UINamePos+"_y"))
		{
			manualX=SaveLoadData.loadFloat(UINamePos+"_x",0f);
			manualY=SaveLoadData.loadFloat(UINamePos+"_y",0f);
			align=AlignPos.Manual;
		}
		
		if(!CameraUI && CameraUIString != string.Empty)
		{
			GameObject objCameraUI=GameObject.Find(CameraUIString);
			if(objCameraUI)
				CameraUI=objCameraUI.GetComponent<Camera>();
			
		}
	if(CameraUI)
	{
		Vector3 desiredPos=tr.position;
		// Viewport z is the distance in front of the camera; the world-z difference keeps the
		// object's current depth when the camera faces along world z.
		distancefromCam=tr.position.z-CameraUI.transform.position.z;
		switch(align)
		{
			case AlignPos.upperCenter: desiredPos=new Vector3(0.5f,1f,distancefromCam); break;
			case AlignPos.upperRight: desiredPos=new Vector3(1f,1f,distancefromCam); break;
			case AlignPos.upperLeft: desiredPos=new Vector3(0f,1f,distancefromCam); break;
			case AlignPos.DownLeft: desiredPos=new Vector3(0f,0f,distancefromCam); break;
			case AlignPos.DownRight: desiredPos=new Vector3(1f,0f,distancefromCam); break;
			case AlignPos.DownCenter: desiredPos=new Vector3(0.5f,0f,distancefromCam); break;
			case AlignPos.MiddleCenter: desiredPos=new Vector3(0.5f,0.5f,distancefromCam); break;
			case AlignPos.MiddleLeft: desiredPos=new Vector3(0f,0.5f,distancefromCam); break;
			case AlignPos.MiddleRight: desiredPos=new Vector3(1f,0.5f,distancefromCam); break;
			case AlignPos.Manual: desiredPos=new Vector3(manualX,manualY,distancefromCam); break;
			// Keeps the object's current viewport height and pins it to the left edge, e.g. p.y
			// 0.3 becomes (0, 0.3).
			case AlignPos.Left:
			{
				Vector3 p=CameraUI.WorldToViewportPoint(desiredPos);
				desiredPos=new Vector3(0f,p.y,distancefromCam);
				break;
			}
		}
	
		// Offsets are in viewport units, e.g. upperRight with offsetX -0.1 lands at x 0.9.
		if(offsetX!=0f || offsetY!=0f)
			desiredPos=desiredPos+ new Vector3(offsetX,offsetY,0f);
	
		// With none the transform is left where it is.
		if(align != AlignPos.none)
			tr.position=CameraUI.ViewportToWorldPoint(desiredPos);
	}
	
	}
	// Update is called once per frame
	void Update () {
	}
}
