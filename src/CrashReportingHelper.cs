/*
 * Starts crash reporting with the Unity services project id, app version and player code.
 */
using UnityEngine;
using UnityEngine.CrashLog;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class CrashReportingHelper
{
	public static void Init() {
		CrashReporting.Init(Config.UnityServicesProjectId, Config.BundleVersion, PlayerDataManager.instance.playerCodeStr);
	}
}
