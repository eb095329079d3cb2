/*
 * Reveals and retracts the Facebook, Twitter, mail and rate buttons: each button's named clip
 * plays forward to show it and backward to hide it. Start hides all four. ToggleShare flips each
 * button depending on whether its GameObject is active. Update deactivates a retracting button
 * only after its reverse clip stops, using the *Gone flags. The Press methods pass a fixed name,
 * text built around GameManager.GAMELINK and the string "Share" to AndroidBridgeManager. Rate
 * opens GameManager.RATELINK.
 */
using UnityEngine;

public class ShareButton : MonoBehaviour
{
	private void Start()
	{
		this.facebookGone = false;
		this.twitterGone = false;
		this.mailGone = false;
		this.rateGone = false;
		this.facebookButton.gameObject.SetActive(false);
		this.twitterButton.gameObject.SetActive(false);
		this.mailButton.gameObject.SetActive(false);
		this.rateButton.gameObject.SetActive(false);
	}

	private void Update()
	{
		// A *Gone flag is set only when ToggleShare starts a retract. It is cleared here so the
		// button is hidden only once.
		if (!this.facebookButton.isPlaying && this.facebookGone)
		{
			this.facebookGone = false;
			this.facebookButton.gameObject.SetActive(false);
		}
		if (!this.twitterButton.isPlaying && this.twitterGone)
		{
			this.twitterGone = false;
			this.twitterButton.gameObject.SetActive(false);
		}
		if (!this.mailButton.isPlaying && this.mailGone)
		{
			this.mailGone = false;
			this.mailButton.gameObject.SetActive(false);
		}
		if (!this.rateButton.isPlaying && this.rateGone)
		{
			this.rateGone = false;
			this.rateButton.gameObject.SetActive(false);
		}
	}

	public void ToggleShare()
	{
		// Presses are ignored while the Facebook, Twitter or mail clip is playing.
		if (!this.facebookButton.isPlaying && !this.twitterButton.isPlaying && !this.mailButton.isPlaying)
		{
			if (!this.facebookButton.gameObject.activeSelf)
			{
				// Speed is reset to 1 because a previous retract left it at -1.
				this.facebookButton.gameObject.SetActive(true);
				this.facebookButton["FacebookButton"].speed = 1f;
				this.facebookButton.Play("FacebookButton");
			}
			else
			{
				// The retract starts at the clip's last frame and plays at speed -1. facebookGone
				// lets Update hide the button when the clip ends.
				this.facebookButton["FacebookButton"].time = this.facebookButton["FacebookButton"].length;
				this.facebookButton["FacebookButton"].speed = -1f;
				this.facebookButton.Play("FacebookButton");
				this.facebookGone = true;
			}
			if (!this.twitterButton.gameObject.activeSelf)
			{
				this.twitterButton.gameObject.SetActive(true);
				this.twitterButton["TwitterButton"].speed = 1f;
				this.twitterButton.Play("TwitterButton");
			}
			else
			{
				this.twitterButton["TwitterButton"].time = this.twitterButton["TwitterButton"].length;
				this.twitterButton["TwitterButton"].speed = -1f;
				this.twitterButton.Play("TwitterButton");
				this.twitterGone = true;
			}
			if (!this.mailButton.gameObject.activeSelf)
			{
				this.mailButton.gameObject.SetActive(true);
				this.mailButton["MailButton"].speed = 1f;
				this.mailButton.Play("MailButton");
			}
			else
			{
				this.mailButton["MailButton"].time = this.mailButton["MailButton"].length;
				this.mailButton["MailButton"].speed = -1f;
				this.mailButton.Play("MailButton");
				this.mailGone = true;
			}
			if (!this.rateButton.gameObject.activeSelf)
			{
				this.rateButton.gameObject.SetActive(true);
				this.rateButton["RateButton"].speed = 1f;
				this.rateButton.Play("RateButton");
			}
			else
			{
				this.rateButton["RateButton"].time = this.rateButton["RateButton"].length;
				this.rateButton["RateButton"].speed = -1f;
				this.rateButton.Play("RateButton");
				this.rateGone = true;
			}
		}
	}

	public void PressFacebook()
	{
		AndroidBridgeManager.Instance().ShareLinkFacebook("Deep Canyon", GameManager.Instance().GAMELINK, "Share");
	}

	public void PressTwitter()
	{
		// Twitter and mail send the link inside a longer text, while Facebook passes the bare
		// link.
		AndroidBridgeManager.Instance().ShareLinkTwitter("Deep Canyon", "Awesome game for Android and iOS: " + GameManager.Instance().GAMELINK, "Share");
	}

	public void PressMail()
	{
		AndroidBridgeManager.Instance().ShareMail("Deep Canyon", "Awesome game for Android and iOS: " + GameManager.Instance().GAMELINK, "Share");
	}

	public void Rate()
	{
		// This opens through Application.OpenURL rather than AndroidBridgeManager.
		Application.OpenURL(GameManager.Instance().RATELINK);
	}

	public Animation twitterButton;

	public Animation facebookButton;

	public Animation mailButton;

	public Animation rateButton;

	/// <summary>
	/// Each flag is true from the start of its button's retract until Update hides the button.
	/// </summary>
	private bool facebookGone;

	private bool twitterGone;

	private bool mailGone;

	private bool rateGone;
}
