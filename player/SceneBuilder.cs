// Builds the objects of a scene or prefab: a GameObject per component, named after the class; each
// null serialized reference field of a game component gets a new child named after the field,
// holding that component, built the same way in turn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
	const int MaxDepth = 3;

	/// <summary>A root object named after <typeparamref name="T"/> holding it; <paramref name="setup"/> runs on the component before it wakes.</summary>
	public static T Build<T>(Action<T> setup = null) where T : Component
	{
		var go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		T component = Add<T>(go);
		setup?.Invoke(component);
		go.SetActive(true);
		return component;
	}

	/// <summary>A root object named <paramref name="name"/> holding <paramref name="components"/>, woken once its references are filled.</summary>
	public static GameObject Build(string name, params Type[] components)
	{
		var go = new GameObject(name);
		go.SetActive(false);
		foreach (Type t in components) Fill(go.AddComponent(t), 0, new HashSet<Type>(components));
		go.SetActive(true);
		return go;
	}

	/// <summary>Adds <typeparamref name="T"/> to <paramref name="holder"/> with its null references filled.</summary>
	public static T Add<T>(GameObject holder) where T : Component
	{
		Component c = holder.AddComponent(typeof(T));
		Fill(c, 0, new HashSet<Type> { typeof(T) });
		return (T)c;
	}

	static void Fill(Component component, int depth, HashSet<Type> path)
	{
		if (!(component is MonoBehaviour) || depth >= MaxDepth) return;
		for (Type t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
				Type ft = f.FieldType;
				bool isObject = ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract);
				if (!isObject || f.GetValue(component) as UnityEngine.Object != null) continue;
				var child = new GameObject(f.Name);
				child.transform.SetParent(component.transform, false);
				if (ft == typeof(GameObject)) { f.SetValue(component, child); continue; }
				if (ft == typeof(Transform)) { f.SetValue(component, child.transform); continue; }
				Component value = child.AddComponent(ft);
				f.SetValue(component, value);
				if (path.Add(ft))
				{
					Fill(value, depth + 1, path);
					path.Remove(ft);
				}
			}
	}
}
