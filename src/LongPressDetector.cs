/*
 * Detects a press held for longPressTime seconds, 0.6 by default. A pointer down clears the flag
 * and schedules the trigger, and a pointer up cancels it. When the trigger fires, the flag is set
 * and OnLongPress is sent to the GameObject's components; having no receiver is not an error.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 押したまま一定時間たつと、同じGameObjectのOnLongPressを呼ぶ
/// </summary>
public class LongPressDetector : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	[SerializeField]
	private float longPressTime = 0.6f;

	/// <summary>
	/// 今の押下で長押しが発生したか。次に押すまで保持する
	/// </summary>
	public bool isLongPressInvoked { get; private set; }

	public void OnPointerDown(PointerEventData eventData) {
		// The flag is cleared only here, so after a release it still tells click handlers whether
		// that press was a long one.
		isLongPressInvoked = false;
		Invoke("InvokeLongPress", longPressTime);
	}

	public void OnPointerUp(PointerEventData eventData) {
		CancelInvoke("InvokeLongPress");
	}

	private void InvokeLongPress() {
		isLongPressInvoked = true;
		SendMessage("OnLongPress", SendMessageOptions.DontRequireReceiver);
	}
}
