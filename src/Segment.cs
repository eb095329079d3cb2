/*
 * A track piece whose entry and exit come from the first and last points of its spline. Each
 * frame, once the main camera passes the exit z, it asks SegmentManager to remove it and add a
 * random replacement. Menu segments never recycle.
 */
using UnityEngine;
using PathologicalGames;
public class Segment : MonoBehaviour
{

    public Transform start;
    public Transform end;
    public SplinePath track;
    public bool startSegment;
    public bool menuSegment;
    public string poolName;
    public bool lastSegment;

    public float laneDistanceWidth = 4.5f;
    public float laneDistanceHeight = 4.5f;
    public Rigidbody r;

    void Awake()
    {
        if (r == null)
        {
            // Adds a kinematic Rigidbody when none is assigned.
            r = gameObject.AddComponent<Rigidbody>();
        }
        r.isKinematic = true;
        if (track != null)
        {
            start = track.trackPoints[0];
            end = track.trackPoints[track.trackPoints.Length - 1];
        }

    }
    // Use this for initialization
    void OnSpawned()
    {
        // Pooled instances are reused, so the endpoints and flags are reset on every spawn.
        start = track.trackPoints[0];
        end = track.trackPoints[track.trackPoints.Length - 1];
        lastSegment = false;
        startSegment = false;
    }

    void OnDespawned()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Camera.main.transform.position.z > end.position.z && !menuSegment)
        {
            SegmentManager.Instance().RemoveSegment(this);
            SegmentManager.Instance().AddRandomSegment();

        }
    }
}
