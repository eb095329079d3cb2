// Stand-in for NGUI: UIToggle, a checkbox button and its starting state.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool startsActive;
}
