/*
 * Base scene root whose Awake marks the base scene as loaded, then starts the exception handler
 * and Google Analytics, sets SlackUtil's username, and runs MigrationManager.MigrateIfNeeded and
 * crash reporting, in that order.
 */
using UnityEngine;

public class BaseSceneBase : SceneRoot {

	private static bool _isPlayFromBaseScene = true;
	public static bool isPlayFromBaseScene {
		get {return _isPlayFromBaseScene;}
		set {_isPlayFromBaseScene=value;}
	}

	protected static bool _isLoaded = false;
	public static bool isLoaded { get { return _isLoaded; } }

	public override void Awake() {
		base.Awake(); _isLoaded = true;
		
		ExceptionHandler.instance.Init();
		GoogleAnalytics.instance.Init(Config.GoogleAnalyticsTrakingId,Config.BundleId,Config.BundleVersion,GetGoogleAnalyticsCustomerId());

		SlackUtil.instance.username = Config.AppShortDescription+" "+playerDataManager.playerIdNameCode;
		// The handler rebuilds the username whenever player data changes, so it follows later
		// changes to the player code.
		playerDataManager.onDataChanged += () => {
			var username = Config.AppShortDescription+" "+playerDataManager.playerIdNameCode;
			SlackUtil.instance.username = username;
		};

		MigrationManager.instance.MigrateIfNeeded();
		CrashReportingHelper.Init();
	}

	protected virtual string GetGoogleAnalyticsCustomerId() {
		return playerDataManager.playerId.ToString();
	}

	public virtual void OnApplicationPause(bool pauseStatus)
	{
	}
}
