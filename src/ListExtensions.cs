/*
 * Turns int lists into delimiter-joined strings or hash sets.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System;

public static class ListExtensions {

	public static string ToCSV(this List<int> thisValue, char delimiter = ',') {
		var builder = new StringBuilder();
		thisValue.ForEach (aValue => builder.Append (aValue.ToString() + delimiter)); // 末尾に','つけちゃう
		// For [1,2,3] this gives "1,2,3", and an empty list gives an empty string.
		var result = builder.ToString().TrimEnd(delimiter); // といて
		return result;
	}

	public static HashSet<int> ToHashSet(this List<int> thisValue) {
		return new HashSet<int>( thisValue );
	}
}
