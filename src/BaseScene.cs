/*
 * Adds Unity Ads initialization to the base Awake. It reports PlayerGuidManager.guid instead of
 * the player id as the analytics customer id.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class BaseScene : BaseSceneBase {

	public override void Awake() {
		base.Awake();
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
	}

	protected override string GetGoogleAnalyticsCustomerId() {
		return PlayerGuidManager.guid;
	}

}
