/*
 * Draws a PointCloudGestureTemplate's points as a polyline on the LineRenderer in local space, and
 * renders the template assigned in the inspector at Start.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class PointCloudGestureRenderer : MonoBehaviour
{
	LineRenderer lineRenderer;
	public PointCloudGestureTemplate GestureTemplate;
	
	void Awake()
	{
		lineRenderer = GetComponent<LineRenderer>();
		// The drawn points then follow this object's transform.
		lineRenderer.useWorldSpace = false;
	}
	
	// Use this for initialization
	void Start ()
	{
		if(GestureTemplate)
			Render(GestureTemplate);
	}
	
	public void Blink()
	{
		animation.Stop();
		animation.Play();
	}
	
	public bool Render(PointCloudGestureTemplate template)
	{
		// With fewer than two points nothing is redrawn and false is returned.
		if(template.PointCount < 2)
			return false;
		
		lineRenderer.SetVertexCount(template.PointCount);
		for(int i = 0; i < template.PointCount; i++)
			lineRenderer.SetPosition(i, template.GetPosition(i));
		return true;
	}
}
