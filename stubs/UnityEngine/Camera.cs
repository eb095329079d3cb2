// Stand-in for the Unity engine: Camera (renders nothing; Camera.main is the first active one).
namespace UnityEngine;

public class Camera : Behaviour
{
	public static Camera main => FindObjectOfType(typeof(Camera)) as Camera;
}
