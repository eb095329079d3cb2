// scratch (MATH helper), to be deleted
using System;
using System.Collections.Generic;
namespace UnityEngine;
public class Object {
	public string name; internal bool destroyed;
	internal static List<Object> all = new List<Object>();
	public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object o) => !(o == null);
	public override bool Equals(object o) => base.Equals(o);
	public override int GetHashCode() => base.GetHashCode();
	public static Object FindObjectOfType(Type t) { foreach (var o in all) if (t.IsInstanceOfType(o)) return o; return null; }
}
public class Component : Object { public GameObject gameObject { get; internal set; } public Transform transform => gameObject.transform; }
public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { }
public class GameObject : Object {
	public Transform transform;
	public List<Component> comps = new List<Component>();
	public GameObject(string n) { name = n; transform = new Transform(); transform.gameObject = this; comps.Add(transform); all.Add(this); }
	public T AddComponent<T>() where T : Component, new() { var c = new T(); c.gameObject = this; comps.Add(c); all.Add(c); return c; }
}
public static class Time { public static float deltaTime = 1f / 60; }
