// Stand-in for NGUI: UIWidget, the base of the drawn widgets; alpha is the colour's alpha.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}
