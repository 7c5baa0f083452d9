// Plain stand-ins for the outside services the app talks to: Unity Ads (UnityEngine.Advertisements),
// the Google Analytics plug-in (GoogleAnalytics), the Slack plug-in (SlackUtil), Unity's crash
// reporting (UnityEngine.CrashLog) and UNet's NetworkManager. Nothing leaves this machine: each
// logs and keeps what it was given, and the host reads it through EngineHost.Asked().
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>The video is ready once initialized, and a shown ad ends Finished on the next frame.</summary>
    public static class Advertisement
    {
        static string gameId;
        static readonly List<KeyValuePair<int, ShowOptions>> showing = new List<KeyValuePair<int, ShowOptions>>();

        static Advertisement()
        {
            Engine.reset += () => { gameId = null; showing.Clear(); };
            Engine.tick += () =>
            {
                foreach (var ad in showing.FindAll(s => s.Key < Time.frameCount))
                {
                    showing.Remove(ad);
                    Engine.Call(() => ad.Value.resultCallback?.Invoke(ShowResult.Finished));
                }
            };
        }

        public static void Initialize(string gameId)
        {
            Advertisement.gameId = gameId;
            Debug.Log("Advertisement.Initialize gameId=" + gameId);
        }

        /// <summary>
        /// Answers true for any placement ID as soon as Initialize has run, without checking the
        /// placement. In Unity Ads, readiness depends on that placement having loaded.
        /// </summary>
        public static bool IsReady(string placementId) { return gameId != null; }

        public static void Show(string placementId, ShowOptions options)
        {
            EngineHost.Ask("Advertisement.Show " + placementId);
            showing.Add(new KeyValuePair<int, ShowOptions>(Time.frameCount, options));
        }
    }
}

namespace UnityEngine.CrashLog
{
    public static class CrashReporting
    {
        public static string projectId { get; private set; }
        public static string appVersion { get; private set; }
        public static string userId { get; private set; }

        public static void Init(string projectId, string appVersion, string userId)
        {
            CrashReporting.projectId = projectId;
            CrashReporting.appVersion = appVersion;
            CrashReporting.userId = userId;
            Debug.Log("CrashReporting.Init " + projectId + " " + appVersion + " " + userId);
        }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>The one in the loaded scenes, if any; the app puts none there.</summary>
    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager singleton { get; private set; }

        public bool autoCreatePlayer = true;
        public List<string> channels = new List<string>();
        public bool clientLoadedScene;
        public string connectionConfig = string.Empty;
        public bool customConfig;
        public bool dontDestroyOnLoad = true;
        public string globalConfig = string.Empty;
        public string matchHost = string.Empty;
        public int matchPort;
        public int maxConnections = 4;
        public float maxDelay = 0.01f;
        public int networkPort = 7777;
        public string networkAddress = "localhost";
        public bool scriptCRCCheck = true;
        public string serverBindAddress = string.Empty;
        public bool serverBindToIP;

        /// <summary>
        /// Only sets singleton. The dontDestroyOnLoad flag is ignored, and a second manager
        /// replaces the first. UNet's NetworkManager keeps itself across scene loads and destroys a
        /// duplicate.
        /// </summary>
        void Awake() { singleton = this; }
    }
}

public class GoogleAnalytics
{
    static GoogleAnalytics _instance;

    public static GoogleAnalytics instance { get { return _instance ?? (_instance = new GoogleAnalytics()); } }

    public string trackingId { get; private set; }
    public string bundleId { get; private set; }
    public string appVersion { get; private set; }
    public string customerId { get; private set; }

    public void Init(string trackingId, string bundleId, string appVersion, string customerId)
    {
        this.trackingId = trackingId;
        this.bundleId = bundleId;
        this.appVersion = appVersion;
        this.customerId = customerId;
        Debug.Log("GoogleAnalytics#Init trackingId=" + trackingId + " customerId=" + customerId);
    }

    public void TrackAppview(string screenName)
    {
        EngineHost.Ask("TrackAppview " + screenName);
    }
}

public class SlackUtil
{
    static SlackUtil _instance;

    public static SlackUtil instance { get { return _instance ?? (_instance = new SlackUtil()); } }

    public string username { get; set; }

    public void UploadScreenShot()
    {
        EngineHost.Ask("UploadScreenShot as " + username);
    }
}
