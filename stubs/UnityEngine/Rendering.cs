// Stand-ins for Unity's rendering, animation and art: plain holders that record what is set and draw nothing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>
		/// Any non-empty data gives true here, and the image is neither decoded nor sized; Unity
		/// decodes PNG or JPG data, resizes the texture and gives false for data it cannot read.
		/// </summary>
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
	}
	public class Sprite : Object { }

	public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
	public static class QualitySettings
	{
		public static BlendWeights blendWeights { get; set; } = BlendWeights.FourBones;
	}

	public class Shader : Object
	{
		public bool isSupported { get { return true; } }
		/// <summary>
		/// A name that matches no shader still gives a new Shader here; Unity gives null.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		public static void SetGlobalColor(string name, Color color) { }
		public static void SetGlobalFloat(string name, float value) { }
	}
	public static class RenderSettings
	{
		public static Color fogColor { get; set; }
	}
	public class Material : Object
	{
		readonly Dictionary<string, object> m_values = new Dictionary<string, object>();
		public Material() { }
		/// <summary>
		/// Only the shader, color and main texture are copied, not the values set through SetColor,
		/// SetFloat or SetTexture; Unity copies every property.
		/// </summary>
		public Material(Material source) { if (source != null) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; } }
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public void SetColor(string name, Color value) { m_values[name] = value; if (name == "_Color") color = value; }
		public Color GetColor(string name) { return m_values.TryGetValue(name, out object v) ? (Color)v : name == "_Color" ? color : Color.white; }
		public void SetFloat(string name, float value) { m_values[name] = value; }
		public float GetFloat(string name) { return m_values.TryGetValue(name, out object v) ? (float)v : 0f; }
		public void SetTexture(string name, Texture value) { m_values[name] = value; if (name == "_MainTex") mainTexture = value; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public Vector4[] tangents { get; set; } = new Vector4[0];
		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; set; }
		public void MarkDynamic() { }
		/// <summary>
		/// Tangents and colors32 are left as they were here; Unity's Clear removes all vertex data.
		/// </summary>
		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
		/// <summary>
		/// Normals are left untouched here; Unity computes them from the triangles.
		/// </summary>
		public void RecalculateNormals() { }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			var b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
	}
	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
		/// <summary>
		/// The mesh getter gives the shared mesh itself here; Unity gives this filter its own copy
		/// on first access.
		/// </summary>
		public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
	}

	public class Renderer : Component
	{
		Material[] m_materials = { new Material() };
		public bool enabled { get; set; } = true;
		/// <summary>
		/// The material getter gives the shared material here; Unity gives this renderer its own
		/// copy on first access.
		/// </summary>
		public Material material { get { return m_materials.Length > 0 ? m_materials[0] : null; } set { m_materials = new[] { value }; } }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return m_materials; } set { m_materials = value ?? new Material[0]; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		/// <summary>
		/// A unit box around the transform's position stands in for the bounds; Unity gives the
		/// world bounds of the rendered mesh.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
		/// <summary>
		/// Visibility here only mirrors enabled; in Unity it depends on whether any camera sees the
		/// renderer.
		/// </summary>
		public bool isVisible { get { return enabled; } }
	}
	public class MeshRenderer : Renderer { }
	public enum SkinQuality { Auto = 0, Bone1 = 1, Bones2 = 2, Bones4 = 4 }
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public SkinQuality quality { get; set; }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
	public class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
	}
	public class AnimationState
	{
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float length { get; set; } = 1f;
		public float normalizedTime { get; set; }
		public bool enabled { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationClip clip { get; set; }
	}
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
		string m_playing;
		public AnimationClip clip { get; set; }
		public WrapMode wrapMode { get; set; }
		public AnimationState this[string name]
		{
			get
			{
				// An unknown name creates a new state here; Unity gives null.
				if (!m_states.TryGetValue(name, out AnimationState s)) m_states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool isPlaying { get { return m_playing != null; } }
		public bool IsPlaying(string name) { return m_playing == name; }
		/// <summary>
		/// With no clip, "default" is played and true is returned; Unity returns false when there
		/// is no default clip.
		/// </summary>
		public bool Play() { return Play(clip != null ? clip.name : "default"); }
		public bool Play(string name) { m_playing = name; this[name].enabled = true; return true; }
		public void CrossFade(string name) { Play(name); }
		/// <summary>
		/// The fade length is ignored, and the switch is immediate.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }
		public void Stop() { m_playing = null; }
		public void Stop(string name) { if (m_playing == name) m_playing = null; }
		public AnimationState PlayQueued(string name) { if (m_playing == null) Play(name); return this[name]; }
		/// <summary>
		/// A missing clip is created on request here; Unity gives null for a name it does not know.
		/// </summary>
		public AnimationClip GetClip(string name) { AnimationState s = this[name]; if (s.clip == null) s.clip = new AnimationClip { name = name }; return s.clip; }
		public int GetClipCount() { return m_states.Count; }
		public IEnumerator GetEnumerator() { return m_states.Values.GetEnumerator(); }
	}
	public struct AnimatorStateInfo
	{
		readonly string m_name;
		internal AnimatorStateInfo(string state) { m_name = state; }
		string FullName { get { return m_name == null || m_name.Contains(".") ? m_name : "Base Layer." + m_name; } }
		public int nameHash { get { return m_name == null ? 0 : Animator.StringToHash(FullName); } }
		/// <summary>
		/// Always 0 here; Unity reports how far the current state has played.
		/// </summary>
		public float normalizedTime { get { return 0f; } }
		public float length { get { return 1f; } }
	}
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_params = new Dictionary<string, object>();
		public string playing { get; private set; }
		public float speed { get; set; } = 1f;
		public void Play(string stateName) { playing = stateName; }
		public Vector3 rootPosition { get; set; }
		public static int StringToHash(string name) { int h = 0; foreach (char c in name) h = h * 31 + c; return h; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { Transit(); return new AnimatorStateInfo(playing); }
		// transitions taken on the controller's next update: { trigger, bool, "true" or "false", state }
		public List<string[]> triggerStatesIf = new List<string[]>();
		void Transit()
		{
			foreach (string[] t in triggerStatesIf)
				if (m_params.TryGetValue(t[0], out object v) && v is bool on && on && GetBool(t[1]) == (t[2] == "true")) { playing = t[3]; m_params.Remove(t[0]); }
		}
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) { return new AnimatorStateInfo(null); }
		public float GetFloat(string name) { return m_params.TryGetValue(name, out object v) ? (float)v : 0f; }
		public void SetBool(string name, bool value) { m_params[name] = value; }
		public bool GetBool(string name) { return m_params.TryGetValue(name, out object v) && (bool)v; }
		// the controller asset's transitions that a trigger starts (trigger → state), as the host builds it
		public Dictionary<string, string> triggerStates = new Dictionary<string, string>();
		/// <summary>
		/// When the trigger has an entry, the state changes at once here; Unity takes the
		/// transition on the animator's next update.
		/// </summary>
		public void SetTrigger(string name) { m_params[name] = true; if (triggerStates.TryGetValue(name, out string state)) playing = state; }
		public void ResetTrigger(string name) { m_params.Remove(name); }
		public void SetFloat(string name, float value) { m_params[name] = value; }
		public void SetInteger(string name, int value) { m_params[name] = value; }
	}
}
