// Stand-in for the Unity engine: GameObject, a named, activatable holder of components in a hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class GameObject : Object
{
	internal readonly List<Component> comps = new List<Component>();
	internal bool self = true, held, prefab, dying, ddol;
	public int layer;
	public Transform transform { get; }
	public GameObject gameObject => this;

	public GameObject() : this("New Game Object") { }

	public GameObject(string name)
	{
		this.name = name;
		transform = new Transform();
		transform.gameObject = this;
		comps.Add(transform);
		Engine.Add(this);
		Engine.SyncComp(transform);
	}

	public bool activeSelf => self;
	public bool activeInHierarchy => self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

	public void SetActive(bool value)
	{
		if (self == value) return;
		self = value;
		Engine.Sync(this, true);
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public Component AddComponent(Type type)
	{
		foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			foreach (Type t in r.types)
				if (t != null && GetComponent(t) == null) AddComponent(t);
		Component c = (Component)Activator.CreateInstance(type, true);
		Serializer.Defaults(c, 0);
		c.gameObject = this;
		comps.Add(c);
		Engine.SyncComp(c);
		return c;
	}

	public T GetComponent<T>()
	{
		foreach (Component c in comps) if (c is T t && !c.destroyed) return t;
		return default;
	}

	public Component GetComponent(Type type)
	{
		foreach (Component c in comps) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
		return null;
	}

	public T[] GetComponents<T>()
	{
		List<T> l = new List<T>();
		foreach (Component c in comps) if (c is T t && !c.destroyed) l.Add(t);
		return l.ToArray();
	}

	public T GetComponentInChildren<T>()
	{
		T[] a = GetComponentsInChildren<T>();
		return a.Length > 0 ? a[0] : default;
	}

	// This object and its descendants, active ones only unless includeInactive.
	public T[] GetComponentsInChildren<T>(bool includeInactive = false)
	{
		List<T> l = new List<T>();
		if (includeInactive || activeInHierarchy) Collect(this, includeInactive, l);
		return l.ToArray();
	}

	static void Collect<T>(GameObject g, bool all, List<T> l)
	{
		if (!all && !g.self) return;
		foreach (Component c in g.comps) if (c is T t && !c.destroyed) l.Add(t);
		for (int i = 0; i < g.transform.childCount; i++) Collect(g.transform.GetChild(i).gameObject, all, l);
	}

	public void SendMessage(string methodName) => Engine.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver, false);
	public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, true, value, SendMessageOptions.RequireReceiver, false);
	public void SendMessage(string methodName, SendMessageOptions options) => Engine.Send(this, methodName, false, null, options, false);
	public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.Send(this, methodName, true, value, options, false);
	public void BroadcastMessage(string methodName) => Engine.Send(this, methodName, false, null, SendMessageOptions.RequireReceiver, true);
	public void BroadcastMessage(string methodName, object value) => Engine.Send(this, methodName, true, value, SendMessageOptions.RequireReceiver, true);
	public void BroadcastMessage(string methodName, SendMessageOptions options) => Engine.Send(this, methodName, false, null, options, true);
	public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => Engine.Send(this, methodName, true, value, options, true);

	// An active object by name.
	public static GameObject Find(string name)
	{
		// Only an exact name matches in this stub. Unity's GameObject.Find also takes a path with
		// '/' between parent and child names; here such a path finds nothing unless some object's
		// own name is that text.
		foreach (GameObject g in Engine.scene)
			if (!g.destroyed && g.activeInHierarchy && g.name == name) return g;
		return null;
	}
}
