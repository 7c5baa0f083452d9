/*
 * Creates one scene-persistent GameObject on first use, and again after it is destroyed, then
 * fetches type T's component from it via SafeGetComponent.
 */
using UnityEngine;

/// <summary>
/// シーンをまたいで残るGameObjectに、型ごとに一つだけコンポーネントを持たせる
/// </summary>
public static class SingletonComponentContainer {

	static GameObject container;

	public static T GetInstance<T>() where T : Component {
		if (container == null) {
			container = new GameObject("SingletonComponentContainer");
			Object.DontDestroyOnLoad(container);
		}
		return container.SafeGetComponent<T>();
	}
}
