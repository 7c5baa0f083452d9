/*
 * Converts Color channels from 0–1 floats to 0–255 integers and builds an RGB hex code from them.
 */
using UnityEngine;

public static class ColorExtensions  {

	public static int GetRed(this Color thisVal) {
		// The cast truncates rather than rounds, so 0.5f gives 127. Values outside 0–1 are not
		// clamped.
		return (int)(thisVal.r * 255);
	}

	public static int GetGreen(this Color thisVal) {
		return (int)(thisVal.g * 255);
	}

	public static int GetBlue(this Color thisVal) {
		return (int)(thisVal.b * 255);
	}

	public static int GetAlpha(this Color thisVal) {
		return (int)(thisVal.a * 255);
	}

	/// <summary>
	/// 色情報をColorCode(16進数)に変換する。透明度は無視する。
	/// </summary>
	/// <returns>The code.</returns>
	/// <param name="thisVal">This value.</param>
	public static string ToColorCode(this Color thisVal) {
		// X2 gives two uppercase hex digits per channel, so pure red yields "FF0000".
		string red		= thisVal.GetRed().ToString("X2");
		string green	= thisVal.GetGreen().ToString("X2");
		string blue		= thisVal.GetBlue().ToString("X2");

		return red + green + blue;
	}
}
