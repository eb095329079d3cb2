using UnityEngine;

/// <summary>
/// Holds a list of segment configuration objects.
/// </summary>
public class SegmentConfigurations : MonoBehaviour {

    public GameObject[] segConfigs;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
