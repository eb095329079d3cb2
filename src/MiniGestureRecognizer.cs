/*
 * Turns the first touch into at most one eight-way swipe event per touch. Update waits for a frame
 * where the finger moves faster than threshold and records that position. On a later fast frame it
 * measures the direction from that point, raises OnSwipe and sets eventSent. Once all fingers
 * lift, both flags reset.
 */
using UnityEngine;

public class MiniGestureRecognizer : MonoBehaviour
{
	public delegate void SwipeHandler(SwipeDirection pSwipeDirection);
	
	public static event SwipeHandler OnSwipe;
	
	public static MiniGestureRecognizer _instance = null;
	
	public static MiniGestureRecognizer Instance()
	{
		return MiniGestureRecognizer._instance;
	}

	/// <summary>
	/// This value is compared with the squared per-frame delta, so 2.0 means about 1.41 pixels per
	/// frame.
	/// </summary>
	public float threshold = 2.0f;
	
	private bool swiping = false;
	private bool eventSent = false;
	private Vector2 lastPosition;

	void CallOnSwipe(SwipeDirection pSwipeDirection)
	{
		if (OnSwipe != null)
		{
			OnSwipe(pSwipeDirection);
		}
	}
	
	void Awake()
	{
		MiniGestureRecognizer._instance = this;
	}
	
	void Update()
	{
		if (Input.touchCount == 0)
		{
			swiping = false;
			eventSent = false;
			return;
		}
		
		if (Input.GetTouch(0).deltaPosition.sqrMagnitude > threshold)
		{
			if (!swiping)
			{
				swiping = true;
				lastPosition = Input.GetTouch(0).position;
			}
			else if (!eventSent)
			{
				Vector2 deltaPosition = Input.GetTouch(0).position - lastPosition;
				float angle = Vector2.Angle(Vector2.up, deltaPosition);
				
				// Vector2.Angle is unsigned, from 0 to 180. Negating it when x is negative gives a
				// signed angle from up, with clockwise as positive. For example, (-1,-1) gives
				// 135, then -135, which is DownLeft.
				if (deltaPosition.x < 0) { angle = -angle; }
				
				if (angle > -22.5 && angle < 22.5f)						 { CallOnSwipe(SwipeDirection.Up);		eventSent = true; }
				else if (angle >= 22.5 && angle < 67.5f)		 		 { CallOnSwipe(SwipeDirection.UpRight);	eventSent = true; }
				else if (angle >= 67.5f && angle < 112.5f)		 		 { CallOnSwipe(SwipeDirection.Right);	eventSent = true;}
				else if (angle >= 112.5 && angle < 157.5f)		 		 { CallOnSwipe(SwipeDirection.DownRight);eventSent = true;}
				else if (angle >= 157.5f || angle < -157.5f)	 		 { CallOnSwipe(SwipeDirection.Down);	eventSent = true;}
				else if (angle >= -157.5f && angle < -112.5)	 		 { CallOnSwipe(SwipeDirection.DownLeft);	eventSent = true;}
				else if (angle >= -112.5 && angle < -67.5)		 		 { CallOnSwipe(SwipeDirection.Left);	eventSent = true;}
				else if (angle >= -67.5 && angle < -22.5)		 		 { CallOnSwipe(SwipeDirection.UpLeft);	eventSent = true;}
			}
		}
	}
}
