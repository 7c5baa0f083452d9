/*
 * Wraps a string in color markup through TextUtil.GetColorText, from either a hex code or a Color
 * converted with ToColorCode, which drops alpha.
 */
using UnityEngine;

public static class StringExtensions_Text {

	public static string ToColorText(this string thisValue, string colorCode) {
		return TextUtil.GetColorText( thisValue, colorCode );
	}

	public static string ToColorText(this string thisValue, Color color) {
		return TextUtil.GetColorText( thisValue, color.ToColorCode() );
	}
}
