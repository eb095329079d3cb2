/*
 * Builds and tracks a running track out of segment objects and moves the player along it. Awake
 * collects the scene's segments, sorts them front to back and starts on the first. Each frame
 * Update advances a 0–1 progress value along the current segment's track points and hands the
 * point to the player. AddRandomSegment appends pooled segments from the current theme node in
 * allSegmentNames. Nodes with start and end pieces spawn those around random middles; plain nodes
 * spawn only random middles. When a node's length runs out, the theme index advances and wraps.
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class SegmentManager : MonoBehaviour
{
	public List<Segment> allSegments;

	public int loadingSegmentIndex = 1;

	public SegmentNode[] allSegmentNames;

	public float percent;

	private Segment currentSegment;

	private Vector3 pathPoint = Vector3.zero;

	public int currentSegmentRange;

	public int nextSegmentRange;

	private System.Random rand = new System.Random();
	private int lastRandomNumber = -1;
	private int fuelCounter;
	
	/// <summary>
	/// Avoids returning the same value twice in a row: it rerolls once, then steps to the next
	/// value, wrapping to min. For example, with min 0, max 3 and a last value of 2, if both draws
	/// give 2 then 3 reaches max and 0 is returned. lastRandomNumber is shared by every caller.
	/// </summary>
	public int GetRandom(int min, int max)
	{
		int randomNumber = this.rand.Next(min, max);
		if (randomNumber == this.lastRandomNumber)
		{
			randomNumber = this.rand.Next(min, max);
		}
		if (randomNumber == this.lastRandomNumber)
		{
			randomNumber++;
			if (randomNumber >= max)
			{
				randomNumber = min;
			}
		}
		this.lastRandomNumber = randomNumber;
		return randomNumber;
	}

	public static SegmentManager _instance = null;

	private void Awake()
	{
		SegmentManager._instance = this;
		this.allSegments = new List<Segment>();
		// Scene-placed segments go into the list first, so Awake needs at least one to set
		// currentSegment below.
		Segment[] sceneSegments = UnityEngine.Object.FindObjectsOfType(typeof(Segment)) as Segment[];
		for (int i = 0; i < sceneSegments.Length; i++)
		{
			this.AddSegment(sceneSegments[i]);
		}
		this.OrderSegments();
		this.currentSegment = this.allSegments[0];
		// Sorted by number so that currentSegmentRange indexes the themes in their numbered order.
		this.allSegmentNames = (UnityEngine.Object.FindObjectsOfType(typeof(SegmentNode)) as SegmentNode[]);
		this.OrderSegmentList();
	}

	public static SegmentManager Instance()
	{
		return SegmentManager._instance;
	}

	/// <summary>
	/// Shifts every segment back by dist through its rigidbody.
	/// </summary>
	public void MoveEverything(Vector3 dist)
	{
		for (int i = 0; i < this.allSegments.Count; i++)
		{
			this.allSegments[i].rigidbody.position -= dist;
		}
	}

	public void OrderSegmentList()
	{
		Array.Sort<SegmentNode>(this.allSegmentNames, (SegmentNode x, SegmentNode y) => x.number.CompareTo(y.number));
	}

	private void Update()
	{
		if (PlayerController.Instance().playerState != PlayerState.DEAD)
		{
			// percent is the fraction of the current segment's track covered, growing by velocity
			// per second.
			this.percent += Time.deltaTime * GameManager.Instance().velocity;
			if (this.percent > 1f)
			{
				// Subtracting 1 rather than zeroing keeps the overshoot, so the player lands that
				// far into the next segment in list order.
				this.percent -= 1f;
				this.currentSegment = this.allSegments[this.allSegments.IndexOf(this.currentSegment) + 1];
			}
			// iTween turns the track points and the fraction into a world position.
			this.pathPoint = iTween.PointOnPath(this.currentSegment.track.trackPoints, this.percent);
			PlayerController.Instance().SetPlayerPos(this.pathPoint);
			PlayerController.Instance().SetLaneDistance(this.currentSegment.laneDistanceWidth, this.currentSegment.laneDistanceHeight);
		}
	}

	public void AddSegment(Segment pSegment)
	{
		this.allSegments.Add(pSegment);
	}

	public void RemoveSegment(Segment pSegment)
	{
		// Segments placed in the scene are only hidden; spawned ones go back to the pool named
		// when they were added.
		if (!pSegment.startSegment)
		{
			PoolManager.Pools[pSegment.poolName].Despawn(pSegment.transform);
		}
		else
		{
			pSegment.gameObject.SetActive(false);
		}
		this.allSegments.Remove(pSegment);
	}

	public void OrderSegments()
	{
		// Orders segments by the z of their first track point, so list order matches order along
		// the track.
		this.allSegments.Sort((Segment x, Segment y) => x.track.trackPoints[0].position.z.CompareTo(y.track.trackPoints[0].position.z));
	}
	
	public void AdvanceSegmentRange()
	{
		// Themes advance in sequence and wrap back to the first.
		this.currentSegmentRange++;
		if (this.currentSegmentRange >= this.allSegmentNames.Length)
		{
			this.currentSegmentRange = 0;
		}
	}

	public void AddRandomSegment()
	{
		if (!PlayerController.Instance().shouldMakeFuel)
		{
			this.fuelCounter++;
			
			// Sets how many calls pass between fuel requests. For example, level 3 gives 7, so the
			// flag is set on the 8th call. Level 8 gives 2, which is raised to 4. The count only
			// grows while no fuel is pending.
			int difficultyModifier = 10 - GameManager.Instance().currentLevel;
			if (difficultyModifier < 4)
			{
				difficultyModifier = 4;
			}
			
			if (this.fuelCounter > difficultyModifier)
			{
				this.fuelCounter = 0;
				PlayerController.Instance().shouldMakeFuel = true;
			}
		}
		if (this.allSegmentNames[this.currentSegmentRange].hasStartAndEnd)
		{
			this.MakeBeginningEndSegment();
		}
		else
		{
			this.MakeNormalSegment();
		}
	}

	private void MakeBeginningEndSegment()
	{
		// On first use the node's Length covers its start and end pieces plus a middle count from
		// GetRandom, and its counter restarts at 0.
		if (!this.allSegmentNames[this.currentSegmentRange].isActive)
		{
			this.allSegmentNames[this.currentSegmentRange].isActive = true;
			this.allSegmentNames[this.currentSegmentRange].Length = this.GetRandom(this.allSegmentNames[this.currentSegmentRange].LengthMin, this.allSegmentNames[this.currentSegmentRange].LengthMin) + this.allSegmentNames[this.currentSegmentRange].startElements.Length + this.allSegmentNames[this.currentSegmentRange].endElements.Length;
			this.allSegmentNames[this.currentSegmentRange].LengthCounter = 0;
		}
		// Start pieces are spawned in array order while the counter is below their count.
		if (this.allSegmentNames[this.currentSegmentRange].LengthCounter < this.allSegmentNames[this.currentSegmentRange].startElements.Length)
		{
			Transform pSegment = PoolManager.Pools[this.allSegmentNames[this.currentSegmentRange].poolPrefab.name].Spawn(this.allSegmentNames[this.currentSegmentRange].startElements[this.allSegmentNames[this.currentSegmentRange].LengthCounter]);
			this.AddSegment(pSegment, this.allSegmentNames[this.currentSegmentRange].poolPrefab.name, false);
			this.allSegmentNames[this.currentSegmentRange].LengthCounter++;
		}
		else if (this.allSegmentNames[this.currentSegmentRange].LengthCounter > this.allSegmentNames[this.currentSegmentRange].Length - this.allSegmentNames[this.currentSegmentRange].endElements.Length)
		{
			// End pieces are taken in reverse. For example, with Length 7 and two end pieces,
			// counter 6 spawns endIndex 1 and counter 7 spawns endIndex 0.
			int endIndex = this.allSegmentNames[this.currentSegmentRange].Length - this.allSegmentNames[this.currentSegmentRange].LengthCounter;
			Transform pSegment = PoolManager.Pools[this.allSegmentNames[this.currentSegmentRange].poolPrefab.name].Spawn(this.allSegmentNames[this.currentSegmentRange].endElements[endIndex]);
			this.AddSegment(pSegment, this.allSegmentNames[this.currentSegmentRange].poolPrefab.name, false);
			if (this.allSegmentNames[this.currentSegmentRange].LengthCounter >= this.allSegmentNames[this.currentSegmentRange].Length)
			{
				this.allSegmentNames[this.currentSegmentRange].isActive = false;
				// Once the last end piece is out, the node is deactivated and the theme advances,
				// so the increment below touches the next node. That node resets its counter when
				// it activates.
				this.AdvanceSegmentRange();
			}
			this.allSegmentNames[this.currentSegmentRange].LengthCounter++;
		}
		else
		{
			Transform pSegment = PoolManager.Pools[this.allSegmentNames[this.currentSegmentRange].poolPrefab.name].Spawn(this.allSegmentNames[this.currentSegmentRange].segmentNames[this.GetRandom(0, this.allSegmentNames[this.currentSegmentRange].segmentNames.Length)]);
			this.AddSegment(pSegment, this.allSegmentNames[this.currentSegmentRange].poolPrefab.name, false);
			this.allSegmentNames[this.currentSegmentRange].LengthCounter++;
		}
	}

	private void MakeNormalSegment()
	{
		if (!this.allSegmentNames[this.currentSegmentRange].isActive)
		{
			this.allSegmentNames[this.currentSegmentRange].isActive = true;
			this.allSegmentNames[this.currentSegmentRange].Length = this.GetRandom(this.allSegmentNames[this.currentSegmentRange].LengthMin, this.allSegmentNames[this.currentSegmentRange].LengthMin);
			this.allSegmentNames[this.currentSegmentRange].LengthCounter = 0;
			// The first call on a node activates it and already spawns a middle piece.
			Transform pSegment = PoolManager.Pools[this.allSegmentNames[this.currentSegmentRange].poolPrefab.name].Spawn(this.allSegmentNames[this.currentSegmentRange].segmentNames[this.GetRandom(0, this.allSegmentNames[this.currentSegmentRange].segmentNames.Length)]);
			this.AddSegment(pSegment, this.allSegmentNames[this.currentSegmentRange].poolPrefab.name, false);
		}
		else if (this.allSegmentNames[this.currentSegmentRange].LengthCounter < this.allSegmentNames[this.currentSegmentRange].Length)
		{
			this.allSegmentNames[this.currentSegmentRange].LengthCounter++;
			Transform pSegment = PoolManager.Pools[this.allSegmentNames[this.currentSegmentRange].poolPrefab.name].Spawn(this.allSegmentNames[this.currentSegmentRange].segmentNames[this.GetRandom(0, this.allSegmentNames[this.currentSegmentRange].segmentNames.Length)]);
			this.AddSegment(pSegment, this.allSegmentNames[this.currentSegmentRange].poolPrefab.name, false);
		}
		else
		{
			// The final piece is flagged as last, and the next call starts the following theme.
			this.allSegmentNames[this.currentSegmentRange].LengthCounter++;
			this.allSegmentNames[this.currentSegmentRange].isActive = false;
			Transform pSegment = PoolManager.Pools[this.allSegmentNames[this.currentSegmentRange].poolPrefab.name].Spawn(this.allSegmentNames[this.currentSegmentRange].segmentNames[this.GetRandom(0, this.allSegmentNames[this.currentSegmentRange].segmentNames.Length)]);
			this.AddSegment(pSegment, this.allSegmentNames[this.currentSegmentRange].poolPrefab.name, true);
			this.AdvanceSegmentRange();
		}
	}

	private void AddSegment(Transform pSegment, string pPoolName, bool last)
	{
		Segment segment = pSegment.GetComponent<Segment>();
		segment.poolName = pPoolName;
		segment.lastSegment = last;
		// Positions the new segment from the last listed segment's end point and its own start
		// point, so it follows the current end of the track.
		pSegment.rigidbody.transform.position = pSegment.TransformPoint(this.allSegments[this.allSegments.Count - 1].end.position) - segment.start.position;
		this.allSegments.Add(segment);
	}

	private void Start()
	{
	}
}
