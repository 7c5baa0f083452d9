/*
 * The static Open packs its arguments into the nested SceneParams and asks the scene manager to
 * open this window type. SetupParam then copies the title and message into the texts after the
 * base setup, and the back key closes the window only when the params allow it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// タイトルとメッセージと最大3つのボタンを持つメッセージウィンドウ
/// </summary>
public class SuperMessageWindowScene : ButtonGridWindowScene {

	[SerializeField]
	private Text titleText = null;

	[SerializeField]
	private Text messageText = null;

	public static void Open(string title, string message, NORRENIAButton.Parameter button1Paramter, NORRENIAButton.Parameter button2Paramter, NORRENIAButton.Parameter button3Paramter, Action onClose, bool isCloseByBackKey) {
		var sceneParams = new SceneParams();
		sceneParams.title = title;
		sceneParams.message = message;
		sceneParams.onClose = onClose;
		sceneParams.isCloseByBackKey = isCloseByBackKey;
		sceneParams.SetButtonParameters(button1Paramter, button2Paramter, button3Paramter);
		NORRENIASceneManager.instance.OpenWindowScene(typeof(SuperMessageWindowScene), sceneParams);
	}

	protected override void SetupParam() {
		base.SetupParam();
		titleText.text = superSceneParams.title;
		messageText.text = superSceneParams.message;
	}

	public override void OnPressBackKey() {
		if (superSceneParams.isCloseByBackKey) {
			base.OnPressBackKey();
		}
	}

	private SceneParams superSceneParams {
		// Throws InvalidCastException if the window was opened with a SceneParams type other than
		// this nested one, which the static Open always builds.
		get { return (SceneParams)_sceneParams; }
	}

	[Serializable]
	public new class SceneParams : ButtonGridWindowScene.SceneParams {
		public string title = null;
		public string message = null;
		public bool isCloseByBackKey = true;
	}
}
