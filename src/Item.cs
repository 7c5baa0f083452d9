/*
 * Shows an integer as the text of one serialized Text component.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スクロールのアイテム。番号を表示する
/// </summary>
public class Item : MonoBehaviour {

	[SerializeField]
	private Text text = null;

	public void UpdateItem(int count) {
		text.text = count.ToString();
	}
}
