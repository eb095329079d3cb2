// Stand-in for the Unity engine: Object, the base of everything in a scene (a destroyed one equals null).
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Object
{
	string _name;
	public virtual string name { get => _name; set => _name = value; }
	internal bool destroyed;

	public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object o) => !(o == null);
	public override bool Equals(object o) => ReferenceEquals(this, o);
	public override int GetHashCode() => base.GetHashCode();
	public override string ToString() => name + " (" + GetType().FullName + ")";

	public static Object Instantiate(Object original) => Serializer.Instantiate(original, null, null);
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Serializer.Instantiate(original, position, rotation);
	public static T Instantiate<T>(T original) where T : Object => (T)Serializer.Instantiate(original, null, null);

	// Pending until the end of the frame.
	public static void Destroy(Object obj)
	{
		if (!(obj is null)) Engine.destroyQueue.Add(obj);
	}

	public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

	// Keeps the whole root hierarchy of the object over scene loads.
	public static void DontDestroyOnLoad(Object target)
	{
		// This stub accepts any object, root or child, and makes its topmost ancestor survive
		// loads. Unity's DontDestroyOnLoad works only for a root GameObject or a component on one,
		// and for a child it warns instead of keeping anything.
		GameObject g = target as GameObject ?? (target as Component)?.gameObject;
		while (!(g.transform.parent is null)) g = g.transform.parent.gameObject;
		g.ddol = true;
	}

	public static Object FindObjectOfType(Type type)
	{
		List<Object> l = Engine.FindAll(type, true);
		return l.Count > 0 ? l[0] : null;
	}

	public static Object[] FindObjectsOfType(Type type)
	{
		List<Object> l = Engine.FindAll(type, false);
		Array a = Array.CreateInstance(type, l.Count);
		for (int i = 0; i < l.Count; i++) a.SetValue(l[i], i);
		return (Object[])a;
	}
}
