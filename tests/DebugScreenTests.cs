/*
 * Plays the debug screen through taps on the loaded scene: paging with wrap-around and a
 * remembered page, the log page's colouring, cutting and trimming, the live config inspectors, the
 * debug buttons and the scene-manager panel. Pages are reached by tapping the right arrow until
 * the page number matches, and buttons are found by their label text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DebugScreenTests
{
    static string Page() { return App.Text("DebugPageNameText") + " " + App.Text("DebugPageNumText"); }

    /// <summary>
    /// Opens the screen and taps right until the page number reads the wanted index out of 3.
    /// </summary>
    static void OpenPage(int index)
    {
        App.Tap("DebugToggleButton", 0, 2);
        while (App.Text("DebugPageNumText") != index + "/3") App.Tap("DebugRightButton", 0, 2);
    }

    [Fact]
    public void TheToggleOpensThePagesWhichWrapAndAreRemembered()
    {
        App.Start();
        Assert.Null(App.Find("DebugScreenContent"));
        App.Tap("DebugToggleButton", 0, 2);
        Assert.Equal("ログ 1/3", Page());
        App.Tap("DebugRightButton", 0, 2);
        Assert.Equal("Defaultコンフィグ 2/3", Page());
        App.Tap("DebugRightButton", 0, 2);
        // Right from page 3 wraps back to page 1.
        App.Tap("DebugRightButton", 0, 2);
        Assert.Equal("ログ 1/3", Page());
        App.Tap("DebugLeftButton", 0, 2);
        Assert.Equal("ボタン 3/3", Page());
        App.Tap("DebugToggleButton", 0, 2);
        Assert.Null(App.Find("DebugScreenContent"));

        // After reloading BaseScene, the toggle reopens the last page shown, page 3.
        SceneManager.LoadScene("BaseScene");
        EngineHost.RunFrames(90);
        App.Tap("DebugToggleButton", 0, 2);
        Assert.Equal("ボタン 3/3", Page());
    }

    [Fact]
    public void TheLogPageColoursCutsAndKeepsTheNewestLines()
    {
        App.Start();
        OpenPage(1);
        DebugScreen.Log("plain");
        DebugScreen.LogWarning("warn");
        DebugScreen.LogError("error");
        DebugScreen.LogException(new InvalidOperationException("boom"));
        EngineHost.RunFrames(1);
        Assert.Equal("plain\n<color=#FFFF00>warn</color>\n<color=#FF0000>error</color>\n<color=#FF0000>System.InvalidOperationException: boom</color>\n",
            App.Text("LogText"));

        DebugScreen.Log(new string('x', 150));
        Enumerable.Range(0, 44).ToList().ForEach(i => DebugScreen.Log("line " + i));
        EngineHost.RunFrames(1);
        var lines = App.Text("LogText").Split('\n');
        Assert.Equal(46, lines.Length);
        Assert.Equal(new string('x', 100), lines[0]);
        Assert.Equal("line 43", lines[44]);

        App.Tap("LogClearButton", 0, 1);
        Assert.Equal(string.Empty, App.Text("LogText"));
    }

    [Fact]
    public void TheConfigPageShowsEachDefaultInspectorWithLiveValues()
    {
        App.Start();
        OpenPage(2);
        EngineHost.RunFrames(10);
        var titles = new List<string>();
        for (int i = 0; i < 10; i++)
        {
            titles.Add(App.Text("ConfigTitleText"));
            Assert.Equal(i + 1 + "/10", App.Text("ConfigPageNumText"));
            App.Tap("ConfigRightButton", 0, 1);
        }
        // The test fixes no page order; only the names after the last dot are sorted and compared.
        Assert.Equal(new[] { "Application", "Caching", "Environmnt", "Input", "NetworkManager", "Profiler", "SceneManager", "Screen", "SystemInfo", "Time" },
            titles.Select(t => t.Split('.').Last()).OrderBy(t => t));
        // Ten right taps wrap back to 1/10, and left from there gives 10/10.
        Assert.Equal("1/10", App.Text("ConfigPageNumText"));
        App.Tap("ConfigLeftButton", 0, 1);
        Assert.Equal("10/10", App.Text("ConfigPageNumText"));

        while (App.Text("ConfigTitleText") != "■UnityEngine.Time") App.Tap("ConfigRightButton", 0, 1);
        var seen = new HashSet<string>();
        // The Time page changes as frames run; over 60 frames the test expects 9 to 11 distinct
        // texts.
        for (int i = 0; i < 60; i++)
        {
            EngineHost.RunFrames(1);
            seen.Add(App.Text("ConfigText"));
        }
        Assert.InRange(seen.Count, 9, 11);
    }

    /// <summary>
    /// Scans up to 20 label indices and stops at the first label equal to label or the first index
    /// with no label, then taps the DebugButton00 at that same index.
    /// </summary>
    static void TapButton(string label, int frames = 10)
    {
        var index = Enumerable.Range(0, 20).First(i => App.Find("DebugButtonLabel", i) == null || App.Text("DebugButtonLabel", i) == label);
        App.Tap("DebugButton00", index, frames);
    }

    [Fact]
    public void DebugButtonsRunTheirConfigs()
    {
        App.Start();
        OpenPage(3);
        Assert.Equal(("未分類", "1/1"), (App.Text("CategoryNameText"), App.Text("CategoryNumberText")));
        var logs = new List<string>();
        Application.logMessageReceivedThreaded += (condition, stack, type) => logs.Add(condition);

        TapButton("サンプル");
        Assert.Contains("サンプル#OnClicked -in-", logs);
        TapButton("デバッグボタン");
        TapButton("URLスキーム取得");
        TapButton("例外発生");
        var log = DebugScreen.GetLogText();
        // The three buttons log in tap order, and the exception appears in red as LogException
        // writes it.
        Assert.Contains("デバッグボタンクリック!\nURLスキーム=\n<color=#FF0000>System.ArgumentOutOfRangeException", log);

        // The toast is checked after one frame and must be gone after 120 more.
        TapButton("トースト表示", 1);
        Assert.Equal("トースト表示", App.Text("ToastText"));
        EngineHost.RunFrames(120);
        Assert.Null(App.Find("ToastText"));

        TapButton("デバッグフォームを開く");
        Assert.Equal(1, App.Count("OpenURL http://gameserver.example/monsterfever/"));
        TapButton("Slack投稿");
        Assert.Equal(1, App.Count("UploadScreenShot as " + Config.AppShortDescription + " id:0 name: code:-"));
    }

    [Fact]
    public void FpsButtonsSwitchTheRateAndTheCounter()
    {
        App.Start();
        OpenPage(3);
        // Each label names the current rate and the next one.
        TapButton("FPS -1→30");
        Assert.Equal(30, Application.targetFrameRate);
        TapButton("FPS 30→60");
        Assert.Equal(60, Application.targetFrameRate);
        Assert.NotNull(App.Find("DebugButtonLabel", 0));
        Assert.Null(App.Find("FPSText"));

        TapButton("FPS表示", 70);
        var fps = App.Text("FPSText").Split(' ');
        Assert.Equal("FPS", fps[1]);
        Assert.InRange(int.Parse(fps[0]), 59, 61);
        // While the counter shows, its label turns green.
        TapButton("<color=#00ff00>FPS表示</color>");
        Assert.Null(App.Find("FPSText"));
    }

    [Fact]
    public void TheSceneManagerPanelFollowsEachPageLoad()
    {
        App.Start();
        // Cleared first so the assertion sees only what the page change writes.
        App.Find("SceneManagerDebugText").GetComponent<UnityEngine.UI.Text>().text = string.Empty;
        NORRENIASceneManager.instance.ChangePageScene(typeof(MenuPageScene));
        EngineHost.RunFrames(90);
        Assert.Equal("Group: LaunchGroupScene\nPage: MenuPageScene\nWindow: -", App.Text("SceneManagerDebugText"));

        var text = App.Find("SceneManagerDebugText").GetComponent<UnityEngine.UI.Text>();
        // After the panel is destroyed, page changes must no longer write to its Text, which the
        // test still holds.
        UnityEngine.Object.Destroy(App.Find("SceneManagerDebugPanel"));
        EngineHost.RunFrames(1);
        text.text = string.Empty;
        NORRENIASceneManager.instance.ChangePageScene(typeof(MenuPageScene));
        EngineHost.RunFrames(90);
        Assert.Equal(string.Empty, text.text);
    }
}
