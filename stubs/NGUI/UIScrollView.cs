// Stand-in for NGUI: UIScrollView; nothing is dragged here, so the content always sits at its start.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() { }
}
