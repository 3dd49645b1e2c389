// The engine stand-in's own loop and the host's handle on it (not a Unity class): a fixed step of
// 1/60 s a frame, the lifecycle calls, Invoke, coroutines, destruction and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Invocation
		{
			public readonly MonoBehaviour target;
			public readonly string method;
			public float due;
			public readonly float repeat;
			public Invocation(MonoBehaviour target, string method, float due, float repeat) { this.target = target; this.method = method; this.due = due; this.repeat = repeat; }
		}

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<Object> s_pendingDestroy = new List<Object>();
		internal static readonly List<KeyValuePair<float, Object>> s_timedDestroy = new List<KeyValuePair<float, Object>>();
		internal static readonly List<Invocation> s_invokes = new List<Invocation>();
		internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static bool s_buildingAssets;
		static readonly List<(string name, bool additive, AsyncOperation op)> s_pendingLoads = new List<(string, bool, AsyncOperation)>();

		public const float FrameStep = 1f / 60f;

		/// <summary>Scene names in build order (the build settings): only these load.</summary>
		public static readonly List<string> Scenes = new List<string>();
		/// <summary>The host's table of prefabs: builds the asset for a Resources path, or null.</summary>
		public static Func<string, GameObject> PrefabLoader;
		/// <summary>Set once Application.Quit() has run.</summary>
		public static bool HasQuit { get; internal set; }

		/// <summary>Makes the GameObjects created inside <paramref name="build"/> assets: not in the scene, never woken.</summary>
		public static GameObject BuildAsset(Func<GameObject> build)
		{
			bool was = s_buildingAssets;
			s_buildingAssets = true;
			try { return build(); }
			finally { s_buildingAssets = was; }
		}

		/// <summary>The scene object of that name or path, active or not (for the host).</summary>
		public static GameObject FindAny(string name)
		{
			foreach (GameObject go in s_objects)
				if (!go.m_destroyed && !go.m_isAsset && (go.name == name || Path(go) == name)) return go;
			return null;
		}
		static string Path(GameObject go) { return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name; }

		/// <summary>Forgets every object and all state, as at a fresh start (for tests).</summary>
		public static void Reset()
		{
			s_objects.Clear(); s_pendingDestroy.Clear(); s_timedDestroy.Clear(); s_invokes.Clear(); s_coroutines.Clear(); s_pendingLoads.Clear();
			Scenes.Clear();
			PrefabLoader = null;
			HasQuit = false;
			SceneManager.Reset();
			Physics.Reset();
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reload();
		}

		public static void LoadFirstScene(string name) { Application.LoadLevel(name); FinishLoads(); }

		/// <summary>Runs frames until the game time has advanced by <paramref name="seconds"/> or the game quits.</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameStep));
			for (int i = 0; i < frames && !HasQuit; i++) Step();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && go.activeInHierarchy)
					foreach (Component c in go.m_components.ToArray())
						if (c is MonoBehaviour mb && !mb.m_destroyed && mb.m_enabled && mb.m_awoken) yield return mb;
		}

		static void CallAll(string message)
		{
			// a behaviour made during this frame's Start calls waits for its own Start (next frame)
			foreach (MonoBehaviour mb in Live().ToList())
				if (!mb.m_destroyed && mb.isActiveAndEnabled && mb.m_started) mb.CallMessage(message);
		}

		/// <summary>One frame.</summary>
		public static void Step()
		{
			Time.BeginFrame();
			foreach (MonoBehaviour mb in Live().ToList())
				if (!mb.m_started && !mb.m_destroyed && mb.isActiveAndEnabled) { mb.m_started = true; mb.CallMessage("Start"); }
			CallAll("FixedUpdate");
			Physics.UpdateTriggers();
			foreach (MonoBehaviour mb in Live().ToList())
				if (!mb.m_started && !mb.m_destroyed && mb.isActiveAndEnabled) { mb.m_started = true; mb.CallMessage("Start"); }
			CallAll("Update");
			foreach (Invocation inv in s_invokes.ToList())
			{
				if (!s_invokes.Contains(inv) || inv.due > Time.time) continue;
				if (inv.target.m_destroyed) { s_invokes.Remove(inv); continue; }
				if (inv.repeat >= 0f) inv.due += Math.Max(inv.repeat, FrameStep); else s_invokes.Remove(inv);
				inv.target.CallMessage(inv.method);
			}
			RunCoroutines(false);
			CallAll("LateUpdate");
			CallAll("OnGUI");
			RunCoroutines(true);
			foreach (var timed in s_timedDestroy.Where(t => t.Key <= Time.time).ToList())
			{
				s_timedDestroy.Remove(timed);
				s_pendingDestroy.Add(timed.Value);
			}
			foreach (Object o in s_pendingDestroy.ToList()) Object.DestroyNow(o);
			s_pendingDestroy.Clear();
			FinishLoads();
			Input.EndFrame();
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_coroutines.ToList())
			{
				if (co.m_done) continue;
				if (co.m_owner.m_destroyed || !co.m_owner.gameObject.activeInHierarchy) { co.m_done = true; s_coroutines.Remove(co); continue; }
				if (co.m_endOfFrame != endOfFrame || (!endOfFrame && !co.m_wait())) continue;
				co.m_endOfFrame = false;
				Advance(co);
			}
		}

		internal static void Advance(Coroutine co)
		{
			while (!co.m_done)
			{
				IEnumerator top = co.m_stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.m_done = true; s_coroutines.Remove(co); return; }
				if (co.m_done) return;
				if (!more)
				{
					co.m_stack.Pop();
					if (co.m_stack.Count == 0) { co.m_done = true; s_coroutines.Remove(co); return; }
					continue;
				}
				object y = top.Current;
				int frame = Time.frameCount;
				switch (y)
				{
					case IEnumerator nested: co.m_stack.Push(nested); continue;
					case WaitForSeconds wait: float until = Time.time + wait.m_Seconds; co.m_wait = () => Time.time >= until; break;
					case WaitForEndOfFrame _: co.m_endOfFrame = true; co.m_wait = () => true; break;
					case WWW www: co.m_wait = () => www.isDone; break;
					case AsyncOperation op: co.m_wait = () => op.isDone; break;
					case Coroutine other: co.m_wait = () => other.m_done; break;
					default: co.m_wait = () => Time.frameCount > frame; break;
				}
				return;
			}
		}

		// ---- scene loading ----
		// a scene not in the build (null, empty or unknown) is not loaded: an error is logged
		internal static bool RequestLoad(string name, bool additive, AsyncOperation op)
		{
			if (string.IsNullOrEmpty(name) || !Scenes.Contains(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
				return false;
			}
			s_pendingLoads.Add((name, additive, op));
			return true;
		}

		static void FinishLoads()
		{
			while (s_pendingLoads.Count > 0)
			{
				var load = s_pendingLoads[0];
				s_pendingLoads.RemoveAt(0);
				if (!load.additive)
				{
					foreach (GameObject go in s_objects.ToList())
						if (!go.m_destroyed && !go.m_isAsset && go.transform.parent == null && !go.m_dontDestroy) go.DestroyTree();
					s_invokes.RemoveAll(i => i.target.m_destroyed);
					SceneManager.SetActive(load.name);
					Time.LevelLoaded();
				}
				SceneManager.RaiseLoaded(load.name, load.additive);
				if (load.op != null) load.op.m_done = true;
				int index = Scenes.IndexOf(load.name);
				foreach (MonoBehaviour mb in Live().ToList())
					if (!mb.m_destroyed) mb.CallMessage("OnLevelWasLoaded", index, true);
			}
		}

		// ---- application events ----
		internal static void Quit()
		{
			if (HasQuit) return;
			CallAll("OnApplicationQuit");
			PlayerPrefs.Save();
			HasQuit = true;
		}

		/// <summary>Sends OnApplicationPause(paused) to every live behaviour, as the device does when the game is left or resumed.</summary>
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Live().ToList()) if (!mb.m_destroyed) mb.CallMessage("OnApplicationPause", paused, true);
		}

		// ---- fields as Unity's serializer leaves them ----
		internal static void InitSerializedFields(object target) { InitSerializedFields(target, 0); }
		static void InitSerializedFields(object target, int depth)
		{
			if (depth > 6) return;
			foreach (FieldInfo f in target is MonoBehaviour ? Object.SerializedFields(target.GetType()) : target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(Object.IsSerialized))
			{
				if (f.GetValue(target) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(target, "");
				else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(t));
				else if (!typeof(Object).IsAssignableFrom(t) && t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(t))
				{
					object value = Activator.CreateInstance(t);
					f.SetValue(target, value);
					InitSerializedFields(value, depth + 1);
				}
			}
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false) ?? a.GetType("UnityEngine." + name, false);
				if (t != null) return t;
			}
			return null;
		}
	}
}
