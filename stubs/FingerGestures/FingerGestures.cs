// Stand-in for the FingerGestures input plug-in's core: a singleton that reads the engine's touches
// (or, with none, mouse button 0 as finger 0) into fingers each frame and then drives the
// enabled detectors, recognizers and toolbox components.
using System.Collections.Generic;
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	/// <summary>
	/// Only the four axis directions exist here. The plug-in's enum also has diagonal directions
	/// and combined masks.
	/// </summary>
	public enum SwipeDirection { None = 0, Right = 1, Left = 2, Up = 4, Down = 8 }

	public class Finger
	{
		readonly int index;
		public Finger(int index) { this.index = index; }
		public int Index { get { return index; } }
		public bool IsDown { get; private set; }
		public bool WasDown { get; private set; }
		public Vector2 Position { get; private set; }
		public Vector2 PreviousPosition { get; private set; }
		public Vector2 StartPosition { get; private set; }
		public Vector2 DeltaPosition { get; private set; }
		public float StarTime { get; private set; }

		internal void Update(bool down, Vector2 position)
		{
			WasDown = IsDown;
			IsDown = down;
			if (down && !WasDown) { StartPosition = position; StarTime = Time.unscaledTime; Position = position; }
			PreviousPosition = Position;
			if (down || WasDown) Position = position;
			DeltaPosition = Position - PreviousPosition;
		}
	}

	internal interface IConsumer { void ProcessFingers(IList<Finger> fingers); }

	public const int MaxFingers = 5;
	static FingerGestures instance;
	readonly Finger[] fingers = new Finger[MaxFingers];
	readonly List<IConsumer> consumers = new List<IConsumer>();

	public FingerGestures() { for (int i = 0; i < MaxFingers; i++) fingers[i] = new Finger(i); }

	// The live one, made on first use; a cached one the engine no longer holds (after a reset) is replaced.
	public static FingerGestures Instance
	{
		get
		{
			if (!IsLive(instance))
			{
				FingerGestures live = FindObjectOfType<FingerGestures>();
				instance = live != null ? live : new GameObject("FingerGestures").AddComponent<FingerGestures>();
			}
			return instance;
		}
	}

	static bool IsLive(FingerGestures fg) { return fg != null && System.Array.IndexOf(FindObjectsOfType<FingerGestures>(), fg) >= 0; }

	public static Finger GetFinger(int index) { return Instance.fingers[index]; }

	internal static void Register(IConsumer c) { FingerGestures fg = Instance; if (!fg.consumers.Contains(c)) fg.consumers.Add(c); }
	internal static void Unregister(IConsumer c) { if (instance != null) instance.consumers.Remove(c); }

	void Awake()
	{
		if (instance != this && IsLive(instance)) { Destroy(this); return; }
		instance = this;
		if (transform.parent == null) DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		if (instance != this) return;
		bool[] down = new bool[MaxFingers];
		bool[] seen = new bool[MaxFingers];
		Vector2[] pos = new Vector2[MaxFingers];
		if (Input.touchCount > 0)
		{
			foreach (Touch t in Input.touches)
			{
				if (t.fingerId < 0 || t.fingerId >= MaxFingers) continue;
				seen[t.fingerId] = true;
				pos[t.fingerId] = t.position;
				down[t.fingerId] = t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled;
			}
		}
		else
		{
			seen[0] = true;
			pos[0] = Input.mousePosition;
			down[0] = Input.GetMouseButton(0) || Input.GetMouseButtonDown(0);
		}
		for (int i = 0; i < MaxFingers; i++) fingers[i].Update(down[i], seen[i] ? pos[i] : fingers[i].Position);
		foreach (IConsumer c in consumers.ToArray())
			if (c is MonoBehaviour mb && mb != null && mb.isActiveAndEnabled) c.ProcessFingers(fingers);
	}
}
