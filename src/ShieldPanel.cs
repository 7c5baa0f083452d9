/*
 * Fades a CanvasGroup linearly over 0.2 s with DOTween, turning the GameObject on before a show
 * and off only once a hide completes.
 */
using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// フェードして表示・非表示されるシールド。終わったらコールバックを呼ぶ
/// </summary>
public class ShieldPanel : BaseScript {

	private const float FadeTime = 0.2f;

	private Tween fadeTween;

	private CanvasGroup canvasGroup { get { return gameObject.SafeGetComponent<CanvasGroup>(); } }

	public void Show(Action onComplete = null) {
		// A panel that is already active, even one in the middle of a hide, fades up to 1 from its
		// current alpha.
		if (!gameObject.activeSelf) {
			canvasGroup.alpha = 0;
			gameObject.SetActive(true);
		}
		Fade(1, onComplete);
	}

	public void Hide(Action onComplete = null) {
		Fade(0, () => {
			gameObject.SetActive(false);
			onComplete.Call();
		});
	}

	/// <summary>
	/// 途中のフェードは止めて、最後に呼ばれた表示・非表示を優先する
	/// </summary>
	private void Fade(float alpha, Action onComplete) {
		if (fadeTween != null) {
			// Killing skips the old tween's OnComplete, so an interrupted Hide neither deactivates
			// the object nor calls its callback.
			fadeTween.Kill();
		}
		fadeTween = DOTween.To(() => canvasGroup.alpha, aAlpha => canvasGroup.alpha = aAlpha, alpha, FadeTime)
			.SetEase(Ease.Linear)
			.OnComplete(() => onComplete.Call());
	}
}
