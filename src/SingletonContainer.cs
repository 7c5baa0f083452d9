/*
 * Creates each type's instance with its parameterless constructor on first request and returns
 * that same object afterwards. The lock stops concurrent callers from creating two.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 型ごとに一つだけインスタンスを生成して保持する
/// </summary>
public static class SingletonContainer {

	static readonly Dictionary<Type, object> instanceDict = new Dictionary<Type, object>();

	public static T GetInstance<T>() where T : new() {
		lock (instanceDict) {
			object instance;
			if (!instanceDict.TryGetValue(typeof(T), out instance)) {
				instance = new T();
				instanceDict[typeof(T)] = instance;
			}
			return (T)instance;
		}
	}
}
