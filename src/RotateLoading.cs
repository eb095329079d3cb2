using UnityEngine;

public class RotateLoading : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins at 100 degrees per second around z.
		transform.Rotate(Vector3.forward * Time.deltaTime * 100 );
	}
}
