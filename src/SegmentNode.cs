/*
 * Inspector data for a group of segments: length bounds, start and end element names, segment
 * names and a notNext list. Its runtime fields are not serialized, and its empty methods never
 * read them.
 */
using UnityEngine;

public class SegmentNode : MonoBehaviour {

	public Transform poolPrefab;
	public int LengthMin = 1;
	public int LengthMax = 2;
	public bool hasStartAndEnd;
	public string[] startElements;
	public string[] endElements;	
	[System.NonSerialized]
	public int Length;
	[System.NonSerialized]
	public int LengthCounter;
	[System.NonSerialized]
	public bool isActive;
	public string[] segmentNames;
	public int[] notNext;

	public int number;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
