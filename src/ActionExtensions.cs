/*
 * Calls an Action or Action<T> only when it is non-null, so an event with no subscribers needs no
 * check first.
 */
using System;

public static class ActionExtensions {

	/// <summary>
	/// nullでなければ実行する
	/// </summary>
	public static void Call(this Action thisVal) {
		if (thisVal != null) {
			thisVal();
		}
	}

	public static void Call<T>(this Action<T> thisVal, T arg) {
		if (thisVal != null) {
			thisVal(arg);
		}
	}
}
