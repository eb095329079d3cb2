// Stand-in for the Unity engine: Component and Behaviour, the parts attached to a GameObject.
using System;

namespace UnityEngine;

public class Component : Object
{
	internal bool awake, started, on;
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public override string name { get => gameObject.name; set => gameObject.name = value; }

	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public Collider collider => GetComponent<Collider>();
	public AudioSource audio => GetComponent<AudioSource>();

	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public Component GetComponent(Type type) => gameObject.GetComponent(type);
	public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

	public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
	public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
	/// <summary>
	/// Unity also offers BroadcastMessage with only a name and options; this stub lacks that
	/// overload.
	/// </summary>
	public void BroadcastMessage(string methodName) => gameObject.BroadcastMessage(methodName);
	public void BroadcastMessage(string methodName, object value) => gameObject.BroadcastMessage(methodName, value);
	public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => gameObject.BroadcastMessage(methodName, value, options);
}

public class Behaviour : Component
{
	internal bool _enabled = true;

	// Turning it off calls OnDisable (coroutines keep running); on again calls OnEnable.
	public bool enabled
	{
		get => _enabled;
		set { if (_enabled == value) return; _enabled = value; Engine.SyncComp(this); }
	}
}
