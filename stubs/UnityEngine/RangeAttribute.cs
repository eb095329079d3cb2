// Stand-in for the Unity engine: RangeAttribute, the inspector's limits on a number field.
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class RangeAttribute : Attribute
{
	public readonly float min, max;
	public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
}
