/*
 * Fades a menu panel in when it is enabled and out on request. iTween updates the alpha value
 * through SlidePercentage, and Update copies it to the UIPanel. When GameManager.menuBlendTime is
 * zero or less, the change happens at once. Fading out ends by deactivating the GameObject.
 */
using UnityEngine;

public class SubMenu : MonoBehaviour
{
	private void Start()
	{
		this.panel = base.GetComponent<UIPanel>();
		// OnEnable runs before Start on the first enable, so the fade has already begun. Update
		// then overwrites this alpha with the tweened value.
		this.panel.alpha = 0f;
		iTween.Init(base.gameObject);
	}

	private void OnEnable()
	{
		this.FadeIn();
	}

	private void Update()
	{
		// Copying alpha every frame is how the tweened value reaches the panel.
		this.panel.alpha = this.alpha;
	}

	public void FadeIn()
	{
		if (GameManager.Instance().menuBlendTime > 0f)
		{
			iTween.Stop(base.gameObject);
			iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
			{
				"from",
				0f,
				"to",
				1f,
				"time",
				GameManager.Instance().menuBlendTime,
				"easetype",
				iTween.EaseType.linear,
				"onupdate",
				"SlidePercentage",
				"OnComplete",
				"EnableMe"
			}));
		}
		else
		{
			this.alpha = 1f;
		}
	}

	public void FadeOut()
	{
		if (GameManager.Instance().menuBlendTime > 0f)
		{
			iTween.Stop(base.gameObject);
			iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
			{
				"from",
				1f,
				"to",
				0f,
				"time",
				GameManager.Instance().menuBlendTime,
				"easetype",
				iTween.EaseType.linear,
				"onupdate",
				"SlidePercentage",
				"OnComplete",
				"DisableMe"
			}));
		}
		else
		{
			this.alpha = 0f;
			this.DisableMe();
		}
	}

	private void SlidePercentage(float p)
	{
		this.alpha = p;
	}

	private void DisableMe()
	{
		base.gameObject.SetActive(false);
	}

	private UIPanel panel;

	private float alpha;

	public int myState;
}
