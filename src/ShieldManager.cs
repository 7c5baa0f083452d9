/*
 * Holds two serialized shield panels and forwards show and hide requests to them. The query
 * properties report whether each panel's GameObject is active in the hierarchy, which stays true
 * while a hide fade is still running.
 */
using UnityEngine;

/// <summary>
/// 入力を遮るシールドを管理する。ウィンドウの後ろのシールドと、全体を覆う透明なシールドがある
/// </summary>
public class ShieldManager : MonoBehaviourSingleton<ShieldManager> {

	[SerializeField]
	private ShieldPanel clearSuperShield = null;

	[SerializeField]
	private ShieldPanel windowBackShield = null;

	public bool isEnableWindowBackShield {
		get { return windowBackShield.gameObject.activeInHierarchy; }
	}

	public bool isEnableAnySchiledExcludeWindowBack {
		get { return clearSuperShield.gameObject.activeInHierarchy; }
	}

	public void ShowClearSuperShield() {
		clearSuperShield.Show();
	}

	public void HideClearSuperShield() {
		clearSuperShield.Hide();
	}

	public void ShowWindowBackShield() {
		windowBackShield.Show();
	}

	public void HideWindowBackShield() {
		windowBackShield.Hide();
	}
}
