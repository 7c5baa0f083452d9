/*
 * Open stores the params and runs SetupParam, and overrides must call the base version so that
 * onClose is captured. Close then hands that callback to the scene manager together with this
 * window.
 */
using System;

/// <summary>
/// ウィンドウシーンのルート。パラメータを受け取って開き、Closeで閉じてからonCloseActionを実行する
/// </summary>
public abstract class WindowSceneRoot : SceneRoot {

	protected SceneParams _sceneParams;

	protected Action onCloseAction;

	public void Open(SceneParams sceneParams) {
		_sceneParams = sceneParams;
		SetupParam();
	}

	protected virtual void SetupParam() {
		onCloseAction = _sceneParams.onClose;
	}

	protected void Close() {
		sceneManager.CloseWindowScene(this, onCloseAction);
	}

	public virtual void OnPressBackKey() {
		Close();
	}

	[Serializable]
	public class SceneParams {
		public Action onClose = null;
	}
}
