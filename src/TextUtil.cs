/// <summary>
/// Wraps text in a rich-text color tag: ("Hi", "00FF00") gives
/// "&lt;color=#00FF00&gt;Hi&lt;/color&gt;".
/// </summary>
public static class TextUtil {

	/// <summary>
	/// リッチテキストの色タグで囲む。colorCodeは"FF0000"のような16進数
	/// </summary>
	public static string GetColorText(string text, string colorCode) {
		return "<color=#" + colorCode + ">" + text + "</color>";
	}
}
