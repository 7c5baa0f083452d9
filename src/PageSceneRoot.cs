/*
 * Base class for page scenes, whose subclasses must supply a default group scene type, a default
 * transition source type and a title. The async init and teardown hooks complete at once unless a
 * subclass overrides them.
 */
using System;

/// <summary>
/// ページシーンのルート。開く時にInitAsync、閉じる時にTermAsyncが呼ばれ、バックキーで前のページに戻る
/// </summary>
public abstract class PageSceneRoot : SceneRoot {

	public bool isShowBackgroundImage = true;

	/// <summary>
	/// "Default"ならグループシーンの背景画像を使う
	/// </summary>
	public string backgroundImageName = "Default";

	public abstract Type defaultGroupScene { get; }
	public abstract Type defaultTransitionSource { get; }
	public abstract string title { get; }

	public virtual void InitAsync(Action onComplete) {
		onComplete.Call();
	}

	public virtual void TermAsync(Action onComplete) {
		onComplete.Call();
	}

	public virtual void OnPressBackKey() {
		sceneManager.BackPageScene();
	}
}
