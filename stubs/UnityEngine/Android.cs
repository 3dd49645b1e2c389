// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass). There is no Java here: a
// call goes to the public static member of the same name on a stand-in class named like the Java
// class's simple name (the part after the last '.'), found in the loaded assemblies (the game's
// stubs/AndroidSdk/). Where there is none, the call does nothing and answers the default.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly Type m_standIn;

		public AndroidJavaObject(string className, params object[] args) { m_standIn = FindStandIn(className); }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return As<ReturnType>(Invoke(methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return As<ReturnType>(Invoke(methodName, args)); }

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (m_standIn == null) return default(FieldType);
			FieldInfo f = m_standIn.GetField(fieldName, BindingFlags.Public | BindingFlags.Static);
			if (f != null) return As<FieldType>(f.GetValue(null));
			PropertyInfo p = m_standIn.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static);
			return p != null ? As<FieldType>(p.GetValue(null)) : default(FieldType);
		}

		public void Dispose() { }

		static T As<T>(object value) { return value is T t ? t : default(T); }

		static Type FindStandIn(string className)
		{
			string name = className.Substring(className.LastIndexOf('.') + 1);
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a == typeof(AndroidJavaObject).Assembly) continue;
				Type t = a.GetType(name, false);
				if (t != null) return t;
			}
			return null;
		}

		object Invoke(string methodName, object[] args)
		{
			if (m_standIn == null) return null;
			args = args ?? new object[0];
			foreach (MethodInfo m in m_standIn.GetMethods(BindingFlags.Public | BindingFlags.Static))
			{
				if (m.Name != methodName) continue;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length != args.Length) continue;
				bool fits = true;
				for (int i = 0; i < ps.Length && fits; i++)
					fits = args[i] == null ? !ps[i].ParameterType.IsValueType : ps[i].ParameterType.IsInstanceOfType(args[i]);
				if (!fits) continue;
				try { return m.Invoke(null, args); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			}
			return null;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
