// Stand-in for NGUI: UIPanel, a group of widgets with a shared alpha.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}
