// Stand-in for NGUI: UIButton; a disabled button ignores taps.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}
