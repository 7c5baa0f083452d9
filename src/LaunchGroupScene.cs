/*
 * A group scene whose top page is MenuPageScene.
 */
using System;

public class LaunchGroupScene : GroupSceneRoot {
	protected override Type topPageSceneType { get { return typeof(MenuPageScene); } }
}
