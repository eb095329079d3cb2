/*
 * Screen flash: Awake registers the instance and hides the widget, and FadeOut cancels any running
 * tween, then fades alpha from 1 to 0 over fadeTime through SetAlpha.
 */
using UnityEngine;

public class Flash : MonoBehaviour {

	public static Flash _instance;
	public static Flash Instance(){ return _instance; }

	public float fadeTime = 0.5f;
	private UIWidget widget;

	void Awake () {
		_instance = this;
		widget = GetComponent<UIWidget>();
		widget.alpha = 0f;
	}

	public void FadeOut(){
		iTween.Stop(gameObject);
		iTween.ValueTo(gameObject, iTween.Hash(new object[]
		{
			"from", 1f,
			"to", 0f,
			"time", fadeTime,
			"easetype", iTween.EaseType.easeOutSine,
			"onupdate", "SetAlpha"
		}));
	}

	private void SetAlpha(float pAlpha){
		widget.alpha = pAlpha;
	}
}
