// Stand-in for Unity's AssetBundle: a zip archive of text assets; a GameObject asked of it comes
// from the host's prefab table.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		readonly Dictionary<string, byte[]> m_entries = new Dictionary<string, byte[]>();

		internal static AssetBundle FromBytes(byte[] data)
		{
			var bundle = new AssetBundle();
			try
			{
				using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
					foreach (ZipArchiveEntry entry in zip.Entries)
					{
						using (Stream s = entry.Open())
						using (var ms = new MemoryStream()) { s.CopyTo(ms); bundle.m_entries[Path.GetFileNameWithoutExtension(entry.FullName)] = ms.ToArray(); }
					}
			}
			catch (InvalidDataException) { return null; }
			return bundle;
		}

		public bool Contains(string name) { return m_entries.ContainsKey(name); }
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type)
		{
			if (m_entries.TryGetValue(name, out byte[] data) && (type == typeof(TextAsset) || type == typeof(Object)))
				return new TextAsset(name, data);
			if (type == typeof(GameObject) || type == typeof(Object))
				return Engine.PrefabLoader?.Invoke(name);
			return null;
		}
		/// <summary>
		/// The argument is ignored and only the entries are dropped, while Unity's Unload(true)
		/// also destroys the objects already loaded from the bundle.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { m_entries.Clear(); }
	}

	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool CleanCache() { return true; }
	}
}
