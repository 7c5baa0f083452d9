/*
 * Helpers that get a component or add it when it is missing, and that parent a GameObject under a
 * component's transform.
 */
using UnityEngine;

public static class GameObjectExtensions {

	/// <summary>
	/// コンポーネントを取得する。無ければ追加して返す
	/// </summary>
	public static T SafeGetComponent<T>(this GameObject thisVal) where T : Component {
		T component = thisVal.GetComponent<T>();
		if (component == null) {
			component = thisVal.AddComponent<T>();
		}
		return component;
	}

	public static void SetParent(this GameObject thisVal, Component parent) {
		// Passing false keeps the local position, rotation and scale rather than the world pose.
		thisVal.transform.SetParent(parent.transform, false);
	}
}
