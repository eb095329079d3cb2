using UnityEngine;

[ExecuteInEditMode()]
public class RotateRandom : MonoBehaviour 
{
	private Vector3 rot;
	
	// Use this for initialization
	void Start() 
	{
		// The integer overload gives whole values from -45 to 44, and Update spins at twice that
		// per second.
		rot.x = Random.Range(-45, 45);
		rot.y = Random.Range(-45, 45);
		rot.z = Random.Range(-45, 45);
	}
	
	// Update is called once per frame
	void Update () 
	{
		gameObject.transform.Rotate(rot * Time.deltaTime * 2);
	}
}
