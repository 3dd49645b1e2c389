using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Touch control of the level editor's camera: one finger drags the view over the ground (kept
/// inside moveArea), two fingers pinch the zoom (scaleAmount scales the field of view; the spawn
/// boxes grow with it), FlyTo glides the view to centre a point. isDragging and isPinching tell
/// whether the last touch moved the camera, so a drag is not taken for a tap; they are cleared
/// when the next touch begins.
/// </summary>
public class CameraTouchActions : MonoBehaviour, FingerGestures.IConsumer
{
	public BoxCollider moveArea;
	public float sensitivity=0.05f;
	public float dragThreshold=10f;
	public float minScale=0.5f;
	public float maxScale=1.5f;
	public float flyTime=0.5f;

	public bool isDragging;
	public bool isPinching;
	public float scaleAmount=1f;

	Camera cam;
	float baseFov;
	bool flying;
	Vector3 flyFrom, flyTarget;
	float flyElapsed;
	float pinchDistance;

	void Awake()
	{
		cam=GetComponent<Camera>();
		if (cam) baseFov=cam.fieldOfView;
	}

	void OnEnable() { FingerGestures.Register(this); }
	void OnDisable() { FingerGestures.Unregister(this); }

	void FingerGestures.IConsumer.ProcessFingers(IList<FingerGestures.Finger> fingers)
	{
		List<FingerGestures.Finger> down=new List<FingerGestures.Finger>();
		foreach (FingerGestures.Finger f in fingers) if (f.IsDown) down.Add(f);

		if (down.Count==0) { pinchDistance=0f; return; }
		if (down.Count==1 && !down[0].WasDown) { isDragging=false; isPinching=false; }

		if (down.Count>=2)
		{
			isPinching=true;
			float d=Vector2.Distance(down[0].Position,down[1].Position);
			if (pinchDistance>0f && d>0f) set_scale(scaleAmount*pinchDistance/d);
			pinchDistance=d;
			return;
		}
		pinchDistance=0f;

		FingerGestures.Finger drag=down[0];
		if (!isDragging && (drag.Position-drag.StartPosition).magnitude>dragThreshold) isDragging=true;
		if (!isDragging || !drag.WasDown || drag.DeltaPosition==Vector2.zero) return;
		flying=false;
		Vector2 delta=drag.DeltaPosition*sensitivity*scaleAmount;
		transform.position=Constrain(transform.position-new Vector3(delta.x,0f,delta.y));
	}

	void set_scale(float scale)
	{
		scaleAmount=Mathf.Clamp(scale,minScale,maxScale);
		if (cam) cam.fieldOfView=baseFov*scaleAmount;
	}

	/// <summary>
	/// Glides the camera, at its height, to where it looks straight at target along its view.
	/// </summary>
	public void FlyTo(Vector3 target)
	{
		Vector3 forward=transform.forward;
		Vector3 end=new Vector3(target.x,transform.position.y,target.z);
		if (forward.y<-0.01f)
			end=target-forward*((transform.position.y-target.y)/-forward.y);
		flyFrom=transform.position;
		flyTarget=Constrain(end);
		flyElapsed=0f;
		flying=true;
	}

	void Update()
	{
		if (!flying) return;
		flyElapsed+=Time.deltaTime;
		float t=flyTime>0f?Mathf.Clamp01(flyElapsed/flyTime):1f;
		transform.position=Vector3.Lerp(flyFrom,flyTarget,t);
		if (t>=1f) flying=false;
	}

	Vector3 Constrain(Vector3 p)
	{
		if (moveArea==null) return p;
		Bounds b=moveArea.bounds;
		return new Vector3(Mathf.Clamp(p.x,b.min.x,b.max.x),p.y,Mathf.Clamp(p.z,b.min.z,b.max.z));
	}
}
