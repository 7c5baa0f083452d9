/*
 * A SceneRoot subclass that exposes a static instance property backed by a private field.
 */
using UnityEngine;

// ダイアログ意外にシールドの仕組みが必要かもしれないので共通UISceneを作る
public class CommonUIScene : SceneRoot {
	private static CommonUIScene _instance;
	public static CommonUIScene instance { get { return _instance; } }
}
