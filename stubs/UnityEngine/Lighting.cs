// Stand-ins for Unity's baked lighting, render targets and line drawing: holders that record what
// is set and draw nothing.
namespace UnityEngine
{
	public sealed class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
	}

	public class LightProbes : Object
	{
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
		public static LightProbes lightProbes { get; set; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { }
		public RenderTexture() { }
	}

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace { get; set; } = true;
		public int vertexCount { get; private set; }
		Vector3[] m_positions = new Vector3[0];
		public void SetVertexCount(int count) { vertexCount = count; System.Array.Resize(ref m_positions, count); }
		public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
		public Vector3 GetPosition(int index) { return m_positions[index]; }
	}
}
