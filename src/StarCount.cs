/*
 * Displays the score and animates changes to it. When GameManager's score differs from curr_score,
 * Update shows addNumber with the signed difference. After 0.25 seconds, FadeIn plays a sound and
 * tweens that label's alpha and scale down. The total shown stays at the old value until
 * DisableMe, at the end of the tween, copies the new score and allows the next animation.
 */
using UnityEngine;

public class StarCount : MonoBehaviour
{
	private void Start()
	{
		this.addNumber.gameObject.SetActive(false);
		this.curr_score = GameManager.Instance().currentScore;
		iTween.Init(base.gameObject);
	}

	private void Update()
	{
		// isanim blocks a new animation while one is running. Changes made during a run are not
		// shown on their own, because DisableMe copies the latest score.
		if (this.curr_score != GameManager.Instance().currentScore && !this.isanim)
		{
			this.addNumber.gameObject.SetActive(true);
			base.Invoke("FadeIn", 0.25f);
			this.isanim = true;
			if (GameManager.Instance().currentScore - this.curr_score > 0)
			{
				this.addNumber.color = new Color(0.5882353f, 0.9411765f, 0f, 1f);
				// Example: going from 300 to 800 shows "+500" in the gain color, while a drop
				// shows the negative number in red.
				this.addNumber.text = "+" + (GameManager.Instance().currentScore - this.curr_score);
			}
			else
			{
				this.addNumber.color = new Color(1f, 0f, 0f, 1f);
				this.addNumber.text = (GameManager.Instance().currentScore - this.curr_score).ToString();
			}
		}
		Color color = this.addNumber.color;
		color.a = this.alpha;
		this.addNumber.color = color;
		this.starNumber.text = this.curr_score.ToString();
	}

	public void FadeIn()
	{
		if (GameManager.Instance().useSound)
		{
			SoundManager.Instance().PlayAudio("Money");
		}
		iTween.Stop(base.gameObject);
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			1f,
			"to",
			0f,
			"time",
			0.75f,
			"easetype",
			iTween.EaseType.easeOutSine,
			"onupdate",
			"SlidePercentage",
			"OnComplete",
			"DisableMe"
		}));
	}

	private void SlidePercentage(float p)
	{
		this.alpha = p;
		// The scale follows alpha: 1.5 at the start of the fade and 0.5 at the end.
		this.addNumber.transform.localScale = new Vector3(this.alpha + 0.5f, this.alpha + 0.5f, 1f);
	}

	private void DisableMe()
	{
		this.isanim = false;
		this.curr_score = GameManager.Instance().currentScore;
		this.addNumber.gameObject.SetActive(false);
	}

	public UILabel starNumber;

	public UILabel addNumber;

	public int curr_score;

	private float alpha;

	private int flashcounter;

	private bool isanim;
}
