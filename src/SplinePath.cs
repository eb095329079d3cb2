/*
 * Holds a track's ordered control points, which Scenes adds as child transforms.
 */
using UnityEngine;

public class SplinePath : MonoBehaviour {

	public Transform[] trackPoints;
}
