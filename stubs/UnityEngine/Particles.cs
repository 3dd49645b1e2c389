// Stand-ins for Unity's particles and trails: holders that record what is set and draw nothing.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool playOnAwake { get; set; } = true;
		public bool loop { get; set; }
		public float startSpeed { get; set; }
		public float startSize { get; set; }
		public float startLifetime { get; set; }
		public float emissionRate { get; set; }
		public int maxParticles { get; set; } = 1000;
		public float playbackSpeed { get; set; } = 1f;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
	}
}
