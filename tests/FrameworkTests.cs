/*
 * Covers the framework services, each test starting from a reset engine: player data and its
 * change events, migrations against the build version, server choice and the URLs it gives,
 * AsyncTask's threads, object pools, and asset bundles downloaded from a LocalServer. The three
 * migrator classes record their runs in one static list, which the migration test clears first.
 * The bundle test serves a zip holding a bundled WAV and follows it from download to a played
 * sound.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Migrators only report a version code and record their run; the migration test reads the run
/// order from the shared list kept here.
/// </summary>
public class TestMigrator0_4_0 : IMigrator
{
    public static readonly List<string> runs = new List<string>();
    public int versionCode { get { return "0.4.0".ToVersionCode(); } }
    public void Execute() { runs.Add("0.4.0"); }
}

public class TestMigrator1_1_2 : IMigrator
{
    public int versionCode { get { return "1.1.2".ToVersionCode(); } }
    public void Execute() { TestMigrator0_4_0.runs.Add("1.1.2"); }
}

public class TestMigrator9_0_0 : IMigrator
{
    public int versionCode { get { return "9.0.0".ToVersionCode(); } }
    public void Execute() { TestMigrator0_4_0.runs.Add("9.0.0"); }
}

public class FrameworkTests
{
    [Fact]
    public void PlayerDataIsStoredAndChangesAreAnnounced()
    {
        App.Reset();
        var manager = PlayerDataManager.instance;
        int idCode = 0, idNameCode = 0, data = 0;
        Action onIdCode = () => idCode++, onIdNameCode = () => idNameCode++, onData = () => data++;
        manager.onIdCodeChanged += onIdCode;
        manager.onIdNameCodeChanged += onIdNameCode;
        manager.onDataChanged += onData;
        try
        {
            manager.SetPlayerFullData(new PlayerFullData("{\"core_data\":{\"id\":5,\"name\":\"Alice\",\"player_code\":77}}"));
            Assert.Equal("id:5 name:Alice code:77", manager.playerIdNameCode);
            // Loading the first full data fires each event once.
            Assert.Equal((1, 1, 1), (idCode, idNameCode, data));

            manager.SetPlayerUpdateData(new PlayerUpdateData("{\"core_data\":{\"id\":5,\"name\":\"Bob\",\"player_code\":77}}"));
            // Only the name changed, so the id-and-code event stays quiet while the id-name-code
            // and data events fire.
            Assert.Equal((1, 2, 2), (idCode, idNameCode, data));
            manager.SetPlayerUpdateData(new PlayerUpdateData("{\"core_data\":{\"id\":5,\"name\":\"Bob\",\"player_code\":77}}"));
            // The same data again fires the data event and no other.
            Assert.Equal((1, 2, 3), (idCode, idNameCode, data));

            manager.token = "t";
            manager.ClearPlayerData();
            Assert.Equal("id:0 name: code:-", manager.playerIdNameCode);
            Assert.False(manager.hasToken);
            // Clearing resets the values and the token without firing any event.
            Assert.Equal((1, 2, 3), (idCode, idNameCode, data));
        }
        finally
        {
            // Removed even when an assertion fails, so the manager keeps no handlers pointing at
            // this test's counters.
            manager.onIdCodeChanged -= onIdCode;
            manager.onIdNameCodeChanged -= onIdNameCode;
            manager.onDataChanged -= onData;
        }
    }

    [Fact]
    public void MigrationsRunOnceInOrderUpToTheBuild()
    {
        App.Reset();
        TestMigrator0_4_0.runs.Clear();
        var migration = MigrationManager.instance;
        migration.MigrateIfNeeded();
        // The second call runs nothing, and 9.0.0 never runs because it is above the build's
        // version.
        migration.MigrateIfNeeded();
        Assert.Equal(new[] { "0.4.0", "1.1.2" }, TestMigrator0_4_0.runs);
        Assert.Equal(1001002, migration.lastMigrationRunVersionCode);

        // Lowering the stored code reruns only the migrators above it, here 1.1.2.
        migration.lastMigrationRunVersionCode = "0.4.0".ToVersionCode();
        migration.MigrateIfNeeded();
        Assert.Equal(new[] { "0.4.0", "1.1.2", "1.1.2" }, TestMigrator0_4_0.runs);

        migration.ClearLastMigrationRunVersionCode();
        // With the stored code cleared, both migrators run again: 3 earlier runs plus 2 make 5.
        migration.MigrateIfNeeded();
        Assert.Equal(5, TestMigrator0_4_0.runs.Count);
    }

    [Fact]
    public void ServerChoiceIsKeptByNameAndUrlsFollowIt()
    {
        App.Reset();
        Assert.Equal("AWSサーバー", Config.instance.serverConfig.name);
        Assert.Equal("http://gameserver.example/monsterfever/api/", Config.ApiUrl);

        Config.instance.serverConfig = new XAMPPServerConfig();
        Assert.Equal("XAMPPサーバー", Config.instance.serverConfig.name);
        Assert.Equal("http://localhost/monsterfever/api/", Config.ApiUrl);
        // The hash parsed from "ab" is written as 32 hex digits, padded with zeros, in the hash
        // query.
        Assert.Equal("http://localhost/monsterfever/public/asset_bundle/standalone/se_1?hash=ab000000000000000000000000000000",
            Config.GetAssetBundleFileUrl("se_1", Hash128.Parse("ab")));

        // The choice is kept by name; a saved name that matches no config falls back to
        // AWSServerConfig.
        PlayerPrefsX.SetStringAndSave("serverName", "unknown");
        Assert.IsType<AWSServerConfig>(Config.instance.serverConfig);
    }

    [Fact]
    public void AsyncTaskRunsOffTheMainThreadAndCompletesInTheFrames()
    {
        App.Reset();
        int mainThread = Thread.CurrentThread.ManagedThreadId, taskThread = 0, completeThread = 0;
        AsyncTask.Execute(() => taskThread = Thread.CurrentThread.ManagedThreadId, () => completeThread = Thread.CurrentThread.ManagedThreadId);
        // A running task sits as a child of the manager until it has completed.
        Assert.Equal(1, AsyncTaskManager.instance.transform.childCount);
        Assert.True(EngineHost.RunUntil(() => completeThread != 0));
        // Two more frames let the finished task's object be removed.
        EngineHost.RunFrames(2);

        // The work runs off the test's thread and the completion runs back on it.
        Assert.NotEqual(mainThread, taskThread);
        Assert.Equal(mainThread, completeThread);
        Assert.Equal(0, AsyncTaskManager.instance.transform.childCount);
    }

    [Fact]
    public void PoolsHandBackOldestFirstAndForgetDestroyedObjects()
    {
        App.Reset();
        GameObject first = new GameObject("a"), second = new GameObject("b");
        GameObjectPool.instance.Put("icons", first);
        GameObjectPool.instance.Put("icons", second);
        Assert.Same(first, GameObjectPool.instance.Get("icons"));
        UnityEngine.Object.Destroy(second);
        EngineHost.RunFrames(1);
        // Destroying the remaining pooled object takes it out of the pool once a frame has run.
        Assert.False(GameObjectPool.instance.HasGameObject("icons"));

        var items = new[] { new GameObject("i1").AddComponent<AssetDataIcon>(), new GameObject("i2").AddComponent<AssetDataIcon>() };
        items.ToList().ForEach(ItemCacheContainer.instance.PutItem);
        // PutItem deactivates each item, and GetItem hands them back in put order.
        Assert.False(items[0].gameObject.activeInHierarchy);
        Assert.Same(items[0], ItemCacheContainer.instance.GetItem());
        Assert.Same(items[1], ItemCacheContainer.instance.GetItem());
        Assert.False(ItemCacheContainer.instance.HasItem());
    }

    /// <summary>
    /// Lists only se_1, with no cache, so the loader must download it.
    /// </summary>
    class SoundBundleList : IAssetBundleList
    {
        public long currentVersion { get { return 1; } }
        public bool HasAssetBundle(string name) { return name == "se_1"; }
        public bool HasCache(string name) { return false; }
        public Hash128 GetAssetBundleHash(string name) { return Hash128.Parse("01"); }
        public List<string> GetAssetBundleNameList() { return new List<string> { "se_1" }; }
    }

    /// <summary>
    /// Packs one WAV under an asset path into an in-memory zip; the archive is disposed before
    /// ToArray so its central directory is written.
    /// </summary>
    static byte[] SoundBundle()
    {
        using (var stream = new MemoryStream())
        {
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
            using (var entry = zip.CreateEntry("Assets/Sound/se_1.wav").Open())
            {
                var wav = File.ReadAllBytes(Application.dataPath + "/Resources/SE_001_ok.wav");
                entry.Write(wav, 0, wav.Length);
            }
            return stream.ToArray();
        }
    }

    [Fact]
    public void AssetBundlesAreSharedPerDownloadAndHoldTheSounds()
    {
        App.Start();
        var loader = MonoBehaviourSingleton<AssetBundleLoader>.instance;
        // Starts non-null so the null assertion shows the callback already ran, with null.
        AssetBundle empty = new AssetBundle();
        loader.LoadAssetBundle("se_1", aBundle => empty = aBundle);
        Assert.Null(empty);
        // Without a bundle list nothing needs downloading.
        Assert.False(loader.NeedsDownload("se_1"));

        using (var server = new LocalServer((request, body) => (200, SoundBundle())))
        {
            loader.SetAssetBundleList(new SoundBundleList());
            Assert.True(loader.NeedsDownload("se_1"));
            var got = new List<string>();
            loader.LoadAssetBundle("se_1", aBundle => got.Add(aBundle.GetAllAssetNames().Single()));
            loader.LoadAssetBundle("se_1", aBundle => got.Add(aBundle.GetAllAssetNames().Single()));
            Assert.True(EngineHost.RunUntil(() => got.Count == 2));
            Assert.Equal(new[] { "assets/sound/se_1.wav", "assets/sound/se_1.wav" }, got);
            // Both loads of se_1 shared one download, so the server saw a single request.
            Assert.Single(server.requests);

            AudioClip clip = null;
            string finished = null;
            System.Collections.IEnumerator WaitForClip()
            {
                // The coroutine goes on only after GetAudioClipCo has delivered the clip.
                yield return MonoBehaviourSingleton<AssetBundleManager>.instance.GetAudioClipCo("se_1", aClip => clip = aClip);
                finished = clip.name;
            }
            loader.StartCoroutine(WaitForClip());
            Assert.True(EngineHost.RunUntil(() => finished != null));
            Assert.Equal("se_1", finished);

            // Playing SeId.Ok is expected to play the se_1 clip through the engine host.
            MonoBehaviourSingleton<NORRENIASoundManager>.instance.PlaySE(SeId.Ok);
            Assert.True(EngineHost.RunUntil(() => App.Count("PlayOneShot se_1") == 1));
        }
    }
}
