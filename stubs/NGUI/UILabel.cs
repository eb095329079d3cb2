// Stand-in for NGUI: UILabel, a widget showing text.
public class UILabel : UIWidget
{
	public string text = "";

	// Text has no measured size here, so the collider keeps its size.
	public void ResizeCollider() { }
}
