// Stand-in for NGUI: UISprite, a widget whose image can be partly filled.
public class UISprite : UIWidget
{
	public float fillAmount = 1f;
}
