// Stand-in for Unity's Time: a fixed step of 1/60 s a frame, no wall clock.
namespace UnityEngine
{
	public static class Time
	{
		static float s_timeScale = 1f;
		public static int frameCount { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// Counts fixed steps only; Unity's reads the real clock and changes even within one frame.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float deltaTime { get { return Engine.FrameStep * s_timeScale; } }
		public static float unscaledDeltaTime { get { return Engine.FrameStep; } }
		public static float timeSinceLevelLoad { get { return time - s_levelLoadTime; } }
		public static float timeScale { get { return s_timeScale; } set { s_timeScale = value < 0f ? 0f : value; } }
		static float s_levelLoadTime;

		internal static void BeginFrame()
		{
			frameCount++;
			time += deltaTime;
			unscaledTime += Engine.FrameStep;
		}
		internal static void LevelLoaded() { s_levelLoadTime = time; }
		internal static void Reset() { frameCount = 0; time = 0f; unscaledTime = 0f; s_levelLoadTime = 0f; s_timeScale = 1f; }
	}
}
