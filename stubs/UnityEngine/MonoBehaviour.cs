// Stand-in for Unity's MonoBehaviour: messages by reflection, lifecycle, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	// resumes in the next frame, after its physics step has raised the trigger messages
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_owner;
		internal readonly string m_name;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal Func<bool> m_wait;
		internal bool m_endOfFrame;
		internal bool m_done;
		internal Coroutine(MonoBehaviour owner, string name, IEnumerator routine) { m_owner = owner; m_name = name; m_stack.Push(routine); }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;
		internal bool m_started;

		public static void print(object message) { Debug.Log(message); }

		// ---- lifecycle ----
		bool m_live;
		internal override void Refresh()
		{
			if (m_destroyed || gameObject == null || !gameObject.activeInHierarchy)
			{
				if (m_live && !m_destroyed) { m_live = false; CallMessage("OnDisable"); }
				return;
			}
			if (!m_awoken)
			{
				m_awoken = true;
				CallMessage("Awake");
				if (m_destroyed || !gameObject.activeInHierarchy) return;
			}
			if (m_enabled && !m_live) { m_live = true; CallMessage("OnEnable"); }
			else if (!m_enabled && m_live) { m_live = false; CallMessage("OnDisable"); }
		}

		internal void Finish()
		{
			if (m_live) { m_live = false; CallMessage("OnDisable"); }
			if (m_awoken) CallMessage("OnDestroy");
			m_destroyed = true;
		}

		internal override void DestroyComponent()
		{
			if (m_destroyed) return;
			Finish();
			base.DestroyComponent();
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> s_methods = new Dictionary<(Type, string), MethodInfo[]>();

		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			if (!s_methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				found = new MethodInfo[2];
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name || m.IsGenericMethod) continue;
						int n = m.GetParameters().Length;
						if (n <= 1 && found[n] == null) found[n] = m;
					}
				s_methods[(type, name)] = found;
			}
			return withArgument ? found[1] ?? found[0] : found[0] ?? found[1];
		}

		internal bool HasMessage(string name) { return FindMethod(GetType(), name, false) != null; }

		internal bool CallMessage(string name) { return CallMessage(name, null, false); }
		internal bool CallMessage(string name, object value, bool withArgument)
		{
			MethodInfo m = FindMethod(GetType(), name, withArgument);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				// A GameObject argument becomes its name or its component of the parameter's type
				// here, and a string is parsed into an enum or convertible type; Unity's
				// SendMessage passes the argument as it is.
				Type pt = ps[0].ParameterType;
				if (value == null) value = pt.IsValueType ? Activator.CreateInstance(pt) : null;
				else if (!pt.IsInstanceOfType(value) && value is GameObject go) value = pt == typeof(string) ? go.name : typeof(Component).IsAssignableFrom(pt) ? go.GetComponent(pt) : value;
				else if (!pt.IsInstanceOfType(value) && value is string text && typeof(IConvertible).IsAssignableFrom(pt))
					value = pt.IsEnum ? Enum.Parse(pt, text) : Convert.ChangeType(text, pt, System.Globalization.CultureInfo.InvariantCulture);
				args = new[] { value };
			}
			object result;
			try { result = m.Invoke(this, args); }
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return true;
			}
			if (result is IEnumerator routine) StartCoroutine(routine);
			return true;
		}

		// ---- Invoke ----
		public void Invoke(string methodName, float time) { Engine.s_invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, -1f)); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.s_invokes.Add(new Engine.Invocation(this, methodName, Time.time + time, repeatRate)); }
		public void CancelInvoke() { Engine.s_invokes.RemoveAll(i => i.target == this); }
		public void CancelInvoke(string methodName) { Engine.s_invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		public bool IsInvoking() { return Engine.s_invokes.Any(i => i.target == this); }
		public bool IsInvoking(string methodName) { return Engine.s_invokes.Any(i => i.target == this && i.method == methodName); }

		// ---- coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = FindMethod(GetType(), methodName, value != null);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return StartCoroutine((IEnumerator)m.Invoke(this, args), methodName);
		}

		Coroutine StartCoroutine(IEnumerator routine, string name)
		{
			if (routine == null) return null;
			var co = new Coroutine(this, name, routine);
			if (gameObject == null || !gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + this.name + "' is inactive!");
				co.m_done = true;
				return co;
			}
			Engine.s_coroutines.Add(co);
			Engine.Advance(co);
			return co;
		}

		public void StopCoroutine(string methodName) { Stop(c => c.m_name == methodName); }
		public void StopCoroutine(IEnumerator routine) { Stop(c => c.m_stack.Contains(routine)); }
		public void StopCoroutine(Coroutine routine) { Stop(c => c == routine); }
		public void StopAllCoroutines() { Stop(c => true); }
		void Stop(Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in Engine.s_coroutines.Where(c => c.m_owner == this && which(c)).ToList())
			{
				co.m_done = true;
				Engine.s_coroutines.Remove(co);
			}
		}
	}
}
