// Stand-in for the Unity engine: Collider and BoxCollider (shape data only; the host raises the trigger messages).
namespace UnityEngine;

public class Collider : Component
{
	public bool enabled = true, isTrigger;
}

public class BoxCollider : Collider
{
	public Vector3 center, size = Vector3.one;
}
