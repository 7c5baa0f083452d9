/*
 * Turns a dotted version string into one integer that gives three decimal digits to each part.
 */
using System.Collections.Generic;

public static class StringExtensions_VersionCode {

	public static int ToVersionCode(this string thisVal) {
		return GetVersionCode(thisVal);
	}

	// 2.3.16 -> 2003016
	private static int GetVersionCode(string val) {
		// Parts are reversed and multiplied by powers of 1000. "2.3" pads to 2, 3, 0 and gives
		// 2003000. A non-numeric part makes Convert.ToInt32 throw.
		var numbers = val.Split('.');
		var numList = new List<int>();
		numbers.ForEach (aNumber => numList.Add(System.Convert.ToInt32(aNumber)));
		while(numList.Count < 3) {
			numList.Add(0);
		}
		numList.Reverse();
		var result = 0;
		for(var i = 0; i < numList.Count; i++) {
			result += (int)(numList[i] * System.Math.Pow(1000, i));
		}
		return result;
	}
}
