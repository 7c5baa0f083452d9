/*
 * Base class for group scene roots. It names a default background image, exposes through
 * topPageScene the page NORRENIASceneManager opens first, and quits the application on the back
 * key unless a subclass overrides OnPressBackKey.
 */
using System;
using UnityEngine;

/// <summary>
/// ページシーンをまとめるグループシーンのルート。バックキーでアプリを終了する
/// </summary>
public abstract class GroupSceneRoot : SceneRoot {

	/// <summary>
	/// ページが"Default"を指定した時に使う背景画像
	/// </summary>
	public string backgroundImageName = string.Empty;

	/// <summary>
	/// グループを開いた時に最初に開くページ
	/// </summary>
	protected abstract Type topPageSceneType { get; }

	public Type topPageScene { get { return topPageSceneType; } }

	public virtual void OnPressBackKey() {
		Application.Quit();
	}
}
