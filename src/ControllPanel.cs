/*
 * Hides itself at Start unless the up or down button has at least two inspector-assigned click
 * listeners.
 */
using UnityEngine;

/// <summary>
/// 上下ボタンに2つ以上のイベントが登録されている場合のみ表示されるパネル
/// </summary>
public class ControllPanel : MonoBehaviour {

	/// <summary>
	/// 上のボタンへの参照
	/// </summary>
	[SerializeField]
	private NORRENIAButton upButton;

	/// <summary>
	/// 下のボタンへの参照
	/// </summary>
	[SerializeField]
	private NORRENIAButton downButton;

	void Start ()
	{
		// Listeners added at runtime are not counted, and the check runs only once.
		if (upButton.button.onClick.GetPersistentEventCount() >= 2 || downButton.button.onClick.GetPersistentEventCount() >= 2) {
			gameObject.SetActive(true);
		} else {
			gameObject.SetActive(false);
		}
	}
}
