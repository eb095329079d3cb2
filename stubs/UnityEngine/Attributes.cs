// Stand-in for the Unity engine: the script attributes (RequireComponent, ExecuteInEditMode, SerializeField, HideInInspector).
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public sealed class RequireComponent : Attribute
{
	internal readonly Type[] types;
	/// <summary>
	/// Unity's RequireComponent also has a three-type constructor, which this stub lacks.
	/// </summary>
	public RequireComponent(Type requiredComponent) { types = new[] { requiredComponent }; }
	public RequireComponent(Type requiredComponent, Type requiredComponent2) { types = new[] { requiredComponent, requiredComponent2 }; }
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class ExecuteInEditMode : Attribute { }

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }

[AttributeUsage(AttributeTargets.Field)]
public sealed class HideInInspector : Attribute { }
