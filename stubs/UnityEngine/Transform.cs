// Stand-in for the Unity engine: Transform, an object's local pose under its parent and the world pose that follows.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
	Transform _parent;
	readonly List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	public Transform parent { get => _parent; set => SetParent(value, true); }
	public void SetParent(Transform p) => SetParent(p, true);
	public void SetParent(Transform p, bool worldPositionStays)
	{
		Vector3 pos = position, s = lossyScale;
		Quaternion rot = rotation;
		_parent?.children.Remove(this);
		_parent = p;
		p?.children.Add(this);
		if (!worldPositionStays) return;
		position = pos;
		rotation = rot;
		localScale = p is null ? s : Vector3.Scale(s, Inverse(p.lossyScale));
	}
	public int childCount => children.Count;
	public Transform GetChild(int i) => children[i];
	/// <summary>
	/// Walks a copy, so reparenting inside a foreach skips no child; Unity's enumerator reads the
	/// live children.
	/// </summary>
	public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

	public Vector3 position
	{
		get => _parent is null ? localPosition : _parent.TransformPoint(localPosition);
		set => localPosition = _parent is null ? value : _parent.InverseTransformPoint(value);
	}
	public Quaternion rotation
	{
		get => _parent is null ? localRotation : _parent.rotation * localRotation;
		set => localRotation = (_parent is null ? value : Quaternion.Inverse(_parent.rotation) * value).normalized;
	}
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
	public Vector3 lossyScale => _parent is null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);
	public Vector3 up => rotation * Vector3.up;
	public Vector3 forward => rotation * Vector3.forward;

	static Vector3 Inverse(Vector3 s) => new Vector3(1 / s.x, 1 / s.y, 1 / s.z);
	public Vector3 TransformPoint(Vector3 p)
	{
		p = localPosition + localRotation * Vector3.Scale(localScale, p);
		return _parent is null ? p : _parent.TransformPoint(p);
	}
	public Vector3 InverseTransformPoint(Vector3 p)
	{
		if (!(_parent is null)) p = _parent.InverseTransformPoint(p);
		return Vector3.Scale(Quaternion.Inverse(localRotation) * (p - localPosition), Inverse(localScale));
	}

	// local space, like the engine's default
	public void Rotate(Vector3 eulers) => localRotation = (localRotation * Quaternion.Euler(eulers)).normalized;
	public void Rotate(Vector3 axis, float angle) => localRotation = (localRotation * Quaternion.AngleAxis(angle, axis)).normalized;
	public void RotateAround(Vector3 point, Vector3 axis, float angle)
	{
		Quaternion q = Quaternion.AngleAxis(angle, axis);
		position = point + q * (position - point);
		rotation = q * rotation;
	}
	public void Translate(Vector3 t) => position += rotation * t;
	public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
	public void LookAt(Vector3 target) => LookAt(target, Vector3.up);
	public void LookAt(Vector3 target, Vector3 up) => rotation = Quaternion.LookRotation(target - position, up);
}
