/*
 * Instantiates a prefab under a parent, keeping its local transform and giving the copy the
 * prefab's exact name.
 */
using UnityEngine;

public static class NORRENIATools {

	/// <summary>
	/// prefabを複製してparentの子にする
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject child = Object.Instantiate(prefab);
		child.transform.SetParent(parent.transform, false);
		child.name = prefab.name;
		return child;
	}
}
