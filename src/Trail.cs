/*
 * Keeps the last maxPoints world positions: LateUpdate appends one each frame and drops the
 * oldest, and RepositionPoints shifts every stored point by an offset.
 */
using System.Collections.Generic;
using UnityEngine;

public class Trail : MonoBehaviour {

	public int maxPoints = 20;
	public List<Vector3> points = new List<Vector3>();

	void LateUpdate () {
		points.Add(transform.position);
		if(points.Count > maxPoints){
			points.RemoveAt(0);
		}
	}

	public void RepositionPoints(Vector3 pOffset){
		for (int i = 0; i < points.Count; i++) {
			points[i] += pOffset;
		}
	}
}
