/*
 * Defines debug-menu buttons: each DebugButtonConfig subclass supplies labelText and OnClicked,
 * and callers read the label through GetLabelText and the grouping through GetCategory, which
 * returns the default category unless categoryName is overridden. Labels are recomputed on every
 * read, so buttons that show live state, like the FPS ones, change their text after a click
 * without extra bookkeeping. Actions include console logging, a toast, writing to DebugScreen,
 * opening a URL, throwing an exception and changing the frame rate.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public abstract class DebugButtonConfig : IDebugButtonConfig
{
	protected abstract string labelText{ get; }

	public abstract void OnClicked();

	protected string ActiveColorFormat{ get { return "<color=#00ff00>{0}</color>"; } }

	/// <summary>
	/// Single-label form: the same text is used for both states, and only the green color tag marks
	/// the on state.
	/// </summary>
	public string GetOnOffLabelText(bool isOn, string labelText)
	{
		return GetOnOffLabelText(isOn, labelText, labelText);
	}

	/// <summary>
	/// When isOn is true, onText is wrapped in the green color tag of ActiveColorFormat; when
	/// false, offText is returned unchanged.
	/// </summary>
	protected string GetOnOffLabelText(bool isOn, string onText, string offText)
	{
		return isOn ? string.Format(ActiveColorFormat, onText) : offText;
	}

	/// <summary>
	/// カテゴリを取得する
	/// </summary>
	/// <returns>The category.</returns>
	public string GetCategory()
	{
		return categoryName;
	}

	/// <summary>
	/// ラベルテキストを取得する
	/// </summary>
	/// <returns>The label text.</returns>
	public string GetLabelText()
	{
		return labelText;
	}

	/// <summary>
	/// No subclass in this file overrides it, so each of them reports this default.
	/// </summary>
	protected virtual string categoryName
	{
		get
		{
			return "未分類";
		}
	}
		
}

public class SampleDebugButtonConfig1 : DebugButtonConfig
{
	protected override string labelText { get { return "サンプル"; } }

	public override void OnClicked()
	{
		Debug.Log(labelText + "#OnClicked -in-");
	}
}

public class ExceptionDebugButtonConfig : DebugButtonConfig
{
	public ExceptionDebugButtonConfig ()
	{
	}

	protected override string labelText { get { return "例外発生"; } }


	public override void OnClicked ()
	{
		var list = new List<int> ();
		// The list is empty, so reading index 10 throws ArgumentOutOfRangeException.
		var item = list [10]; // エラー発させる
	}
}

public class ShowToastDebugButtonConfig : DebugButtonConfig
{
	public ShowToastDebugButtonConfig ()
	{
	}

	protected override string labelText { get { return "トースト表示"; } }


		
	public override void OnClicked ()
	{
		Debug.Log (labelText + "#OnClicked -in-");
		DebugToastManager.Show ("トースト表示");
	}
}

public class GetURLSchemeButtonConfig : DebugButtonConfig
{
	public GetURLSchemeButtonConfig ()
	{
	}

	protected override string labelText { get { return "URLスキーム取得"; } }
		
	public override void OnClicked ()
	{
		Debug.Log (labelText + "#OnClicked -in-");
		DebugScreen.Log ("URLスキーム=" + URLSchemeHelper.GetURLScheme ());
	}
}

public class OpenDebugFormButtonConfig : DebugButtonConfig
{
	public OpenDebugFormButtonConfig ()
	{
	}

	protected override string labelText { get { return "デバッグフォームを開く"; } }
		
	public override void OnClicked ()
	{
		Debug.Log(labelText + "#OnClicked -in-");
		Application.OpenURL (Config.GameServerUrl);
	}
}

public class PostSlackButtonConfig : DebugButtonConfig
{
	public PostSlackButtonConfig ()
	{
	}

	protected override string labelText { get { return "Slack投稿"; } }
		
	public override void OnClicked ()
	{
		SlackUtil.instance.UploadScreenShot ();
	}
}

public class FpsToggleButtonConfig : DebugButtonConfig
{
	public FpsToggleButtonConfig ()
	{
	}

	protected override string labelText {
		get {
			return string.Format ("FPS {0}→{1}", Application.targetFrameRate, toTargetFrameRate);
		}
	}

	/// <summary>
	/// 30 goes to 60 and any other value goes to 30, so the default of -1 toggles first to 30 and
	/// the label reads FPS -1→30.
	/// </summary>
	private int toTargetFrameRate { get { return Application.targetFrameRate == 30 ? 60 : 30; } }

	public override void OnClicked ()
	{
		Application.targetFrameRate = toTargetFrameRate;
	}
}

/// <summary>
///     FPS表示ボタンの有効無効を切り替える
///
///     左上にFPSを表示するか、非表示にするかの判断ができるボタン
/// </summary>
public class ToggleFpsLabelDisplayDebugButton : DebugButtonConfig
{
	protected override string labelText {
		get {
			return GetOnOffLabelText (FPSCounter.showFps, "FPS表示");
		}
	}

	public override void OnClicked ()
	{
		// The null check skips the toggle when no FPSCounter instance exists, so the click then
		// does nothing.
		if (MonoBehaviourSingleton<FPSCounter>.instance != null) {
			MonoBehaviourSingleton<FPSCounter>.instance.ToggleShow ();
		}
	}
}
