/*
 * Reports whether the LongPressDetector on the same GameObject fired during the current press; the
 * result is false when no detector is attached.
 */
using UnityEngine;

public static class ComponentExtensions {

	/// <summary>
	/// 今終わろうとしている押下で長押しが発生したか
	/// </summary>
	public static bool IsLongPressInvoked(this Component thisVal) {
		LongPressDetector detector = thisVal.GetComponent<LongPressDetector>();
		return detector != null && detector.isLongPressInvoked;
	}
}
