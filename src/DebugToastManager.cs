/*
 * Shows a message in a text label for two seconds, then hides the label. Show does nothing while
 * no instance has registered.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 画面にしばらくメッセージを表示する
/// </summary>
public class DebugToastManager : MonoBehaviourSingleton<DebugToastManager> {

	private const float ShowTime = 2f;

	[SerializeField]
	private Text toastText = null;

	public static void Show(string message) {
		if (instance != null) {
			instance.ShowToast(message);
		}
	}

	private void ShowToast(string message) {
		toastText.text = message;
		toastText.gameObject.SetActive(true);
		// Stopping the coroutines left by an earlier toast means only the latest toast's hide
		// runs, so a new message gets its full time on screen.
		StopAllCoroutines();
		StartCoroutine(WaitAndCall(ShowTime, () => toastText.gameObject.SetActive(false)));
	}
}
