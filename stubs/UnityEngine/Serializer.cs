// Stand-in for the Unity engine: what its serializer does to scripts (default field values, Instantiate's copy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

internal static class Serializer
{
	// The fields below the engine's own base classes, base-class private ones included.
	static IEnumerable<FieldInfo> Fields(Type t)
	{
		for (; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsDefined(typeof(NonSerializedAttribute), false)) yield return f;
	}

	// A [Serializable] class of the game or the plugins (not a system type, not an engine object).
	static bool Plain(Type t) => t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
		&& !(t.Namespace ?? "").StartsWith("System") && t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null;

	static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

	// As a scene holds them (on AddComponent and again before Awake): null public or [SerializeField] fields get "", an empty array or list, or a new [Serializable] object.
	internal static void Defaults(object o, int depth)
	{
		foreach (FieldInfo f in Fields(o.GetType()))
		{
			if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(o) != null) continue;
			Type t = f.FieldType;
			object v = null;
			if (t == typeof(string)) v = "";
			else if (t.IsArray && t.GetArrayRank() == 1) v = Array.CreateInstance(t.GetElementType(), 0);
			else if (IsList(t)) v = Activator.CreateInstance(t);
			else if (depth < 7 && Plain(t)) Defaults(v = Activator.CreateInstance(t), depth + 1);
			if (v != null) f.SetValue(o, v);
		}
	}

	internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
	{
		GameObject src = original as GameObject ?? ((Component)original).gameObject, root = null;
		Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
		List<Component> made = new List<Component>();
		Engine.Hold(() =>
		{
			root = Copy(src, null, map, made);
			foreach (Component c in made)
				foreach (FieldInfo f in Fields(c.GetType())) f.SetValue(map[c], Value(f.GetValue(c), map, 0));
			root.name = src.name + "(Clone)";
			root.transform.position = position ?? src.transform.position;
			root.transform.rotation = rotation ?? src.transform.rotation;
			root.transform.localScale = src.transform.localScale;
		});
		return original is GameObject ? root : (Object)map[original];
	}

	static GameObject Copy(GameObject s, Transform parent, Dictionary<object, object> map, List<Component> made)
	{
		GameObject g = new GameObject(s.name) { layer = s.layer, self = s.self };
		map[s] = g;
		map[s.transform] = g.transform;
		if (!(parent is null))
		{
			g.transform.SetParent(parent, false);
			g.transform.localPosition = s.transform.localPosition;
			g.transform.localRotation = s.transform.localRotation;
			g.transform.localScale = s.transform.localScale;
		}
		foreach (Component c in s.comps)
		{
			if (c is Transform) continue;
			Component n = (Component)Activator.CreateInstance(c.GetType(), true);
			n.gameObject = g;
			if (c is Behaviour b) ((Behaviour)n)._enabled = b._enabled;
			g.comps.Add(n);
			map[c] = n;
			made.Add(c);
		}
		foreach (Transform t in s.transform) Copy(t.gameObject, g.transform, map, made);
		return g;
	}

	// References into the copied hierarchy point at the copies; arrays, lists and [Serializable] objects are copied.
	static object Value(object v, Dictionary<object, object> map, int depth)
	{
		if (v == null) return null;
		if (v is Object o) return map.TryGetValue(o, out object m) ? m : o;
		Type t = v.GetType();
		if (v is Array a && a.Rank == 1)
		{
			Array n = Array.CreateInstance(t.GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) n.SetValue(Value(a.GetValue(i), map, depth), i);
			return n;
		}
		if (IsList(t))
		{
			IList n = (IList)Activator.CreateInstance(t);
			foreach (object x in (IList)v) n.Add(Value(x, map, depth));
			return n;
		}
		if (depth < 7 && Plain(t))
		{
			object n = Activator.CreateInstance(t);
			foreach (FieldInfo f in Fields(t)) f.SetValue(n, Value(f.GetValue(v), map, depth + 1));
			return n;
		}
		return v;
	}
}
