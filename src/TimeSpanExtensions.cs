/*
 * Formats a TimeSpan either as its single largest whole unit or with a DateTime format string.
 */
using System;

public static class TimeSpanExtensions {

	public static string GetShortText(this TimeSpan thisVal) {

		var resultText = string.Empty;

		int dayNum		= (int)thisVal.TotalDays;
		int hourNum		= (int)thisVal.TotalHours;
		int minuteNum	= (int)thisVal.TotalMinutes;
		// Months and years are approximated as 30 and 365 days. 45 days gives "1ヶ月" and 400 days
		// gives "1年". Spans under a minute, or negative spans, give an empty string.
		int monthNum	= dayNum / 30;
		int yearNum		= dayNum / 365;

		if (yearNum > 0) {
			resultText = yearNum + "年";
		} else if (monthNum > 0) {
			resultText = monthNum + "ヶ月";
		} else if (dayNum > 0) {
			resultText = dayNum + "日";
		} else if (hourNum > 0) {
			resultText = hourNum + "時間";
		} else if (minuteNum > 0) {
			resultText = minuteNum + "分";
		} else {
			resultText = string.Empty;
		}

		return resultText; 
	}

	/// <summary>
	/// 時間を指定のフォーマットの文字列に変換します。
	/// TimeSpanを過ぎていたら、frontに「-」がつきます。
	/// </summary>
	/// <returns>The format string.</returns>
	/// <param name="thisVal">This value.</param>
	/// <param name="format">Format.</param>
	public static string ToFormatString(this TimeSpan thisVal, string format = "HH:mm:ss") {
		// Zero is not greater than zero, so TimeSpan.Zero also gets the "-" prefix.
		var front	= thisVal > TimeSpan.Zero ? string.Empty : "-";
		var span	= thisVal > TimeSpan.Zero ? thisVal : -thisVal;
		// The span is added to DateTime tick 0 and formatted, so "HH" wraps every 24 hours, and
		// minus 90 seconds gives "-00:01:30".
		return front + new DateTime( 0 ).Add(span).ToString( format );
	}
}
