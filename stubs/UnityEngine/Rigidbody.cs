// Stand-in for the Unity engine: Rigidbody, a body that moves by its velocity and falls under gravity unless kinematic.
namespace UnityEngine;

public class Rigidbody : Component
{
	public bool isKinematic, useGravity = true;
	public Vector3 velocity;
	public Vector3 position { get => transform.position; set => transform.position = value; }

	void FixedUpdate()
	{
		if (isKinematic) return;
		if (useGravity) velocity.y -= 9.81f * Time.deltaTime;
		transform.position += velocity * Time.deltaTime;
	}
}
