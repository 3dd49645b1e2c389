// Stand-in for Unity's Resources: text assets are files under the Resources folder beside the
// program (any extension); a GameObject path asks the host's prefab table, else gives an empty
// object named after the path; art is a blank placeholder.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_bytes;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_bytes = System.Text.Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(string name, byte[] bytes) { this.name = name; m_bytes = bytes; }
		public string text
		{
			get
			{
				int start = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
				return System.Text.Encoding.UTF8.GetString(m_bytes, start, m_bytes.Length - start);
			}
		}
		public byte[] bytes { get { return m_bytes; } }
	}

	public static class Resources
	{
		public static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		internal static string FindFile(string path)
		{
			string full = Path.Combine(Root, path.Replace('\\', '/'));
			if (File.Exists(full)) return full;
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			string stem = Path.GetFileName(full);
			return Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == stem).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
		}

		public static Object Load(string path) { return Load(path, null); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type)
		{
			if (type == null || type == typeof(Object) || type == typeof(TextAsset))
			{
				string file = FindFile(path);
				if (file != null) return new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
				if (type == typeof(TextAsset)) return null;
			}
			if (type == null || type == typeof(Object) || type == typeof(GameObject))
			{
				GameObject prefab = Engine.PrefabLoader?.Invoke(path);
				// This stub never gives null for a GameObject path, while Unity's Resources.Load
				// gives null when no asset is at that path.
				return prefab ?? Engine.BuildAsset(() => new GameObject(Path.GetFileName(path)));
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = (GameObject)Load(path, typeof(GameObject));
				return prefab.GetComponent(type);
			}
			// Any other type also gets a fresh blank instance whatever the path, where Unity would
			// give null when nothing is there.
			Object art = (Object)Activator.CreateInstance(type, true);
			art.name = Path.GetFileName(path);
			return art;
		}

	}
}
