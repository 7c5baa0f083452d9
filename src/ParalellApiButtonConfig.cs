using UnityEngine;

/// <summary>
/// デバッグ画面にログを出すデバッグボタン
/// </summary>
public class ParalellApiButtonConfig : DebugButtonConfig
{
	protected override string labelText {
		get {
			return "デバッグボタン";
		}
	}
	
	/// <summary>
	/// OnClicked
	/// </summary>
	public override void OnClicked ()
	{
		// Only writes a line to the on-screen debug log.
		DebugScreen.Log("デバッグボタンクリック!");
	}
}
