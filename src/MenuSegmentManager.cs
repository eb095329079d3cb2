/*
 * Scrolls a looping row of menu segments and recycles them. Start sorts them by the z of each
 * segment's first track point. Every Update moves each segment forward and repositions any segment
 * whose start has passed z 80.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuSegmentManager : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// sort
		OrderSegments ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// move

		for (int iSegment = 0; iSegment < allSegments.Count; iSegment++)
		{
			allSegments[iSegment].rigidbody.transform.Translate(Vector3.forward * Time.deltaTime * 10f);
		}
		
		
		// replace
		for (int iSegment = 0; iSegment < allSegments.Count; iSegment++)
		{
			if (allSegments[iSegment].start.position.z > 80f)
			{
				// The segment is placed from the start point of the segment last recorded in
				// lastindex, which begins at 0. Then lastindex points at this segment, so the next
				// recycled one chains onto it.
				allSegments[iSegment].transform.position = allSegments[iSegment].transform.TransformPoint(allSegments[lastindex].start.position) - allSegments[iSegment].end.position;
				lastindex = iSegment;
			}
		}
	}
	
	public List<Segment> allSegments;
	private int lastindex;
	
	public void OrderSegments()
	{
		// sort all segments
		allSegments.Sort(delegate(Segment x, Segment y) 
		{
			return x.track.trackPoints[0].position.z.CompareTo(y.track.trackPoints[0].position.z);
		});
	}
}
