/*
 * String helpers for null and blank checks, splitting into lines, and regex replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

public static class StringExtensions {

	//--------------------------------------------------------------------------
	// 文字列加工系
	//--------------------------------------------------------------------------
	public static bool IsNullOrEmpty(this string thisVal) {
		return string.IsNullOrEmpty(thisVal);
	}

	public static bool IsNullOrWhiteSpace(this string thisVal) {
		// Trim strips all Unicode white space, so "\t \n" counts as blank.
		return thisVal == null || thisVal.Trim() == string.Empty;
	}

	//--------------------------------------------------------------------------
	// 文字列成形系
	//--------------------------------------------------------------------------
	public static string[] SplitLine(this string thisVal) {
		// "\r\n" is listed first so a Windows line break splits once with no empty entry between
		// \r and \n. With StringSplitOptions.None, "a\n\nb" gives three parts, one of them empty.
		return thisVal.Split(new[]{ "\r\n", "\r", "\n" }, StringSplitOptions.None);
	}

	public static List<string> SplitLineList(this string thisVal) {
		return thisVal.SplitLine().ToList();
	}

	public static string ReplaceRegex(this string thisVal, string pattern, string replacement, RegexOptions options = RegexOptions.None) {
		return Regex.Replace(thisVal, pattern, replacement, options);
	}
}
