// Stand-in for the camera-path plug-in's animator: moves animationTarget along its path over
// pathTime seconds (percentage goes 0 to 1), facing the path's target or the points' rotations,
// and raises AnimationFinished at the end. Plays from Start unless playOnStart is cleared.
using UnityEngine;

public class CameraPathBezierAnimator : MonoBehaviour
{
	public CameraPathBezier bezier;
	public Transform animationTarget;
	public float pathTime = 10f;
	public bool playOnStart = true;
	public float percentage;

	public event System.Action AnimationFinished;

	public bool isPlaying { get; private set; }

	void Awake()
	{
		if (bezier == null) bezier = GetComponent<CameraPathBezier>();
	}

	void Start()
	{
		if (playOnStart && !isPlaying) Play();
	}

	public void Play()
	{
		percentage = 0f;
		isPlaying = true;
		Place();
	}

	public void Stop()
	{
		isPlaying = false;
		percentage = 0f;
	}

	void Update()
	{
		if (!isPlaying) return;
		percentage = pathTime > 0f ? Mathf.Min(1f, percentage + Time.deltaTime / pathTime) : 1f;
		Place();
		if (percentage < 1f) return;
		isPlaying = false;
		if (AnimationFinished != null) AnimationFinished();
	}

	void Place()
	{
		if (animationTarget == null || bezier == null || bezier.numberOfControlPoints == 0) return;
		animationTarget.position = bezier.GetPathPosition(percentage);
		if (bezier.target != null) animationTarget.LookAt(bezier.target);
		else animationTarget.rotation = bezier.GetPathRotation(percentage);
	}
}
