// Stand-in for the Unity engine: the runtime behind the objects (scene, life cycle, messages, destroys, the frame loop, scene loads).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine;

internal static class Engine
{
	internal class Pending { public MonoBehaviour owner; public string method; public double due; }

	internal static readonly List<GameObject> scene = new List<GameObject>();
	internal static readonly List<Object> destroyQueue = new List<Object>();
	internal static readonly List<Pending> invokes = new List<Pending>();
	internal static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
	internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	internal static List<GameObject> held;
	internal static int loadPending = -1;

	internal static void Add(GameObject g)
	{
		scene.Add(g);
		if (held != null) { g.held = true; held.Add(g); }
	}

	// Objects made inside a (scene builder or Instantiate) wake after it returns, in creation order.
	internal static void Hold(Action make)
	{
		List<GameObject> outer = held, mine = new List<GameObject>();
		held = mine;
		try { make(); }
		finally { held = outer; }
		if (outer != null) { outer.AddRange(mine); return; }
		foreach (GameObject g in mine) g.held = false;
		foreach (GameObject g in mine) Sync(g, false);
	}

	internal static bool Live(GameObject g) => !g.prefab && !g.held && !g.dying && !g.destroyed && g.activeInHierarchy;

	internal static void Sync(GameObject g, bool children)
	{
		foreach (Component c in g.comps.ToArray()) SyncComp(c);
		if (children) foreach (Transform t in g.transform) Sync(t.gameObject, true);
	}

	// Awake when the object is first live; OnEnable / OnDisable as the component turns on and off.
	internal static void SyncComp(Component c)
	{
		GameObject g = c.gameObject;
		if (c.destroyed || g.prefab || g.held) return;
		if (!c.awake && Live(g))
		{
			c.awake = true;
			Serializer.Defaults(c, 0);
			Call(c, "Awake");
		}
		bool live = Live(g) && !c.destroyed;
		bool on = live && c.awake && (!(c is Behaviour b) || b._enabled);
		if (on != c.on)
		{
			c.on = on;
			Call(c, on ? "OnEnable" : "OnDisable");
		}
		if (!live && c is MonoBehaviour m && m.routines.Count > 0) Coroutines.StopAll(m);
	}

	static readonly Dictionary<(Type, string), List<MethodInfo>> cache = new Dictionary<(Type, string), List<MethodInfo>>();

	// Instance methods by name whatever their access, the most derived first.
	internal static List<MethodInfo> Methods(Type type, string name)
	{
		if (cache.TryGetValue((type, name), out List<MethodInfo> l)) return l;
		l = new List<MethodInfo>();
		for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == name && !m.IsAbstract && !m.ContainsGenericParameters) l.Add(m);
		return cache[(type, name)] = l;
	}

	internal static object Run(MethodInfo m, object target, object[] args)
	{
		try { return m.Invoke(target, args); }
		catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); return null; }
	}

	internal static bool Call(object target, string name)
	{
		foreach (MethodInfo m in Methods(target.GetType(), name))
			if (m.GetParameters().Length == 0) { Run(m, target, null); return true; }
		return false;
	}

	internal static bool Coerce(object a, Type p, out object v)
	{
		v = a;
		if (a == null) { if (p.IsValueType) v = Activator.CreateInstance(p); return true; }
		if (p.IsInstanceOfType(a)) return true;
		try
		{
			v = p.IsEnum ? (a is string s ? Enum.Parse(p, s) : Enum.ToObject(p, a)) : Convert.ChangeType(a, p, CultureInfo.InvariantCulture);
			return true;
		}
		catch (Exception) { return false; }
	}

	// A method taking the value if there is one, else one taking nothing.
	internal static bool Message(object target, string name, bool hasArg, object arg)
	{
		List<MethodInfo> ms = Methods(target.GetType(), name);
		if (hasArg)
			foreach (MethodInfo m in ms)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && Coerce(arg, ps[0].ParameterType, out object v)) { Run(m, target, new[] { v }); return true; }
			}
		return Call(target, name);
	}

	// Scripts of active objects only (disabled scripts too); a broadcast goes down to active children.
	internal static void Send(GameObject g, string name, bool hasArg, object arg, SendMessageOptions options, bool broadcast)
	{
		if (!SendTo(g, name, hasArg, arg, broadcast) && options == SendMessageOptions.RequireReceiver)
			Debug.LogError("SendMessage " + name + " has no receiver!");
	}

	static bool SendTo(GameObject g, string name, bool hasArg, object arg, bool broadcast)
	{
		if (g.destroyed || !g.activeInHierarchy) return false;
		bool got = false;
		foreach (Component c in g.comps.ToArray())
			if (c is MonoBehaviour && !c.destroyed) got |= Message(c, name, hasArg, arg);
		if (broadcast) foreach (Transform t in g.transform) got |= SendTo(t.gameObject, name, hasArg, arg, true);
		return got;
	}

	internal static List<Object> FindAll(Type type, bool first)
	{
		List<Object> l = new List<Object>();
		foreach (GameObject g in scene)
		{
			if (g.destroyed || !g.activeInHierarchy) continue;
			if (type.IsInstanceOfType(g)) l.Add(g);
			foreach (Component c in g.comps) if (type.IsInstanceOfType(c) && !c.destroyed) l.Add(c);
			if (first && l.Count > 0) break;
		}
		return l;
	}

	// OnDisable then OnDestroy; a GameObject goes with its whole hierarchy.
	internal static void DestroyNow(Object o)
	{
		if (o is null || o.destroyed) return;
		if (o is Component c)
		{
			// Unity logs an error when asked to destroy a Transform; here the call is silently
			// dropped.
			if (c is Transform) return;
			if (c.on) { c.on = false; Call(c, "OnDisable"); }
			if (c.awake) Call(c, "OnDestroy");
			c.destroyed = true;
			c.gameObject.comps.Remove(c);
			if (c is MonoBehaviour mb) Coroutines.StopAll(mb);
			return;
		}
		if (!(o is GameObject go)) { o.destroyed = true; return; }
		List<GameObject> all = new List<GameObject>();
		Collect(go, all);
		foreach (GameObject g in all) g.dying = true;
		foreach (GameObject g in all) Sync(g, false);
		foreach (GameObject g in all)
			foreach (Component x in g.comps.ToArray()) if (x.awake) Call(x, "OnDestroy");
		if (!(go.transform.parent is null)) go.transform.SetParent(null, true);
		foreach (GameObject g in all)
		{
			g.destroyed = true;
			foreach (Component x in g.comps) x.destroyed = true;
		}
		scene.RemoveAll(g => g.destroyed);
	}

	static void Collect(GameObject g, List<GameObject> all)
	{
		all.Add(g);
		foreach (Transform t in g.transform) Collect(t.gameObject, all);
	}

	static List<Component> LiveComponents(string method)
	{
		List<Component> l = new List<Component>();
		foreach (GameObject g in scene)
			foreach (Component c in g.comps)
				if (c.on && (method == null || Methods(c.GetType(), method).Count > 0)) l.Add(c);
		return l;
	}

	static void Phase(string method)
	{
		foreach (Component c in LiveComponents(method))
			if (c.on && c.started) Call(c, method);
	}

	internal static void SendAll(string method, object arg)
	{
		foreach (Component c in LiveComponents(method))
			if (c.on && c is MonoBehaviour) Message(c, method, true, arg);
	}

	// Every object not kept by DontDestroyOnLoad goes, then the builder runs.
	internal static void Load(int index)
	{
		loadPending = -1;
		foreach (GameObject g in scene.ToArray())
			if (!g.destroyed && g.transform.parent is null && !g.ddol) DestroyNow(g);
		Hold(scenes[index].build);
	}

	internal static void Frame()
	{
		Time.frameCount++;
		// Every frame lasts a fixed sixtieth of a second times timeScale, so at timeScale 1
		// deltaTime is about 0.0167; Unity instead measures the real time each frame took.
		Time.deltaTime = Time.timeScale / 60f;
		Time.now += Time.deltaTime;
		Input.NextFrame();
		foreach (GameObject g in scene.ToArray()) Sync(g, false);
		for (bool again = true; again;)
		{
			again = false;
			foreach (Component c in LiveComponents(null))
				if (c.on && !c.started) { c.started = again = true; Call(c, "Start"); }
		}
		// FixedUpdate runs exactly once per frame here whenever time moves, while Unity runs it
		// zero or more times per frame to keep a fixed timestep.
		if (Time.timeScale > 0) Phase("FixedUpdate");
		Phase("Update");
		List<Pending> due = invokes.FindAll(p => p.due <= Time.now + 1e-6);
		invokes.RemoveAll(due.Contains);
		foreach (Pending p in due) if (!p.owner.destroyed) Call(p.owner, p.method);
		Coroutines.Resume(false);
		Phase("LateUpdate");
		// OnGUI is called once per frame here; Unity calls it for each GUI event, usually several
		// times a frame.
		Phase("OnGUI");
		Coroutines.Resume(true);
		while (destroyQueue.Count > 0)
		{
			Object[] d = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in d) DestroyNow(o);
		}
		if (loadPending >= 0) Load(loadPending);
	}
}
