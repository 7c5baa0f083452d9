/*
 * Runs an action on each item of any sequence, in order. A null sequence throws as soon as the
 * loop starts.
 */
using System;
using System.Collections.Generic;

public static class EnumerableExtensions {

	/// <summary>
	/// 配列やDictionaryなど、List以外の列挙にもForEachを使えるようにする
	/// </summary>
	public static void ForEach<T>(this IEnumerable<T> thisVal, Action<T> action) {
		foreach (T item in thisVal) {
			action(item);
		}
	}
}
