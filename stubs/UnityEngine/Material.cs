// Stand-in for the Unity engine: Material, keeping the shader values set on it.
using System.Collections.Generic;

namespace UnityEngine;

public class Material : Object
{
	readonly Dictionary<string, float> floats = new Dictionary<string, float>();
	public void SetFloat(string name, float value) => floats[name] = value;
}
