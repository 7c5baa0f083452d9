/*
 * Gives scene roots static shortcuts to the player data manager and scene manager instances, read
 * again on each access.
 */
using UnityEngine;

/// <summary>
/// シーンのルートに置くスクリプトの基底クラス
/// </summary>
public class SceneRoot : BaseScript {

	protected static PlayerDataManager playerDataManager { get { return PlayerDataManager.instance; } }

	protected static NORRENIASceneManager sceneManager { get { return NORRENIASceneManager.instance; } }
}
