/*
 * Sends the Escape key, which Unity also reports for the Android back button, to the current
 * scene. While the window-back shield is up it goes to the open window; otherwise it goes to the
 * page, or to the page's group when the page cannot go back.
 */
using UnityEngine;

public class BackKeyHandler : MonoBehaviour {

	protected static NORRENIASceneManager sceneManager { get { return MonoBehaviourSingleton<NORRENIASceneManager>.instance; } }
	protected static ShieldManager shieldManager { get { return MonoBehaviourSingleton<ShieldManager>.instance; } }
	protected static LoadingManager loadingManager { get { return MonoBehaviourSingleton<LoadingManager>.instance; } }

	private float lastBackPressedTime;

	public void Update () {
		// GetKeyDown is true only on the frame the key goes down, so one hold fires once; the
		// half-second gap in OnPressBackKey stops quick repeated presses.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnPressBackKey();
		}
	}

	private bool isNoShield {
		get {
			var result = !shieldManager.isEnableAnySchiledExcludeWindowBack;
			result = result && !loadingManager.isEnableAnySchiled;
			return result;
		}
	}

	private void OnPressBackKey() {
		// realtimeSinceStartup ignores timeScale, and lastBackPressedTime moves only on accepted
		// presses. After an accepted press at 10.0, a press at 10.3 is dropped and one at 10.6
		// passes.
		var isNextPressed = ( lastBackPressedTime + 0.5f < Time.realtimeSinceStartup );
		if ( isNextPressed && isNoShield ) {
			lastBackPressedTime = Time.realtimeSinceStartup;
			if(shieldManager.isEnableWindowBackShield) {
				if(sceneManager.currentWindowScene != null) {
					sceneManager.currentWindowScene.OnPressBackKey();
				}
			}else {
				if ( ! sceneManager.canBackPageScene ) {
					sceneManager.currentGroupScene.OnPressBackKey();

				} else {
					sceneManager.currentPageScene.OnPressBackKey();
				}
			}
		}
	}
}
