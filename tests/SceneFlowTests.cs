/*
 * Scene-flow tests drive the app through an in-process engine host. App.Start or App.Reset sets up
 * the app, EngineHost.RunFrames advances frames so coroutines and scene loads can finish, and
 * App.Tap, App.Escape and the pointer calls act as input. Assertions read the loaded scene list,
 * objects found by name (with an index when several share a name) and App.Count tallies of
 * recorded entries such as sounds, ads, URLs and appviews. Singletons such as the scene, loading
 * and shield managers carry state from step to step within a test. RunExample instead launches the
 * example app as a separate process and feeds it commands on stdin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.CrashLog;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneFlowTests
{
    /// <summary>
    /// Reads NORRENIASceneManager.instance on every access instead of caching it, so the property
    /// follows whichever instance is current after a start or reset.
    /// </summary>
    static NORRENIASceneManager sceneManager { get { return NORRENIASceneManager.instance; } }

    [Fact]
    public void LaunchOpensTheMenuBehindTheTransitionLoading()
    {
        // Starts from a reset app and loads BaseScene by hand, so the launch path can be watched
        // from its first frames.
        App.Reset();
        SceneManager.LoadScene("BaseScene");
        // After four frames the transition shield is already up and the splash exists. The 90
        // further frames give the launch group and the menu page time to load additively and let
        // both the shield and the splash go away.
        EngineHost.RunFrames(4);
        Assert.True(App.Find("TransitionShield").activeInHierarchy);
        Assert.NotNull(App.Find("Splash"));
        EngineHost.RunFrames(90);

        // The scenes stay loaded side by side in this order: the base scene, then the launch
        // group, then the menu page.
        Assert.Equal(new[] { "BaseScene", "LaunchGroupScene", "MenuPageScene" }, SceneManager.GetAllScenes().Select(s => s.name));
        Assert.IsType<MenuPageScene>(sceneManager.currentPageScene);
        Assert.Null(App.Find("TransitionShield"));
        Assert.Null(App.Find("Splash"));
        Assert.Equal("Background", App.Find("BgRawImage").GetComponent<RawImage>().texture.name);
        // Launch also wires services: the analytics customer id is the player guid, the last
        // migration run equals the current bundle version code, and crash reporting gets an app
        // version.
        Assert.Equal(PlayerGuidManager.guid, GoogleAnalytics.instance.customerId);
        Assert.Equal(Config.BundleVersionCode, MigrationManager.instance.lastMigrationRunVersionCode);
        Assert.Equal("1.1.2", CrashReporting.appVersion);

        // Setting player data rebuilds the reporting username from core_data: the app description,
        // then id, name and player_code, so id 9 and code 4 appear as id:9 and code:4.
        PlayerDataManager.instance.SetPlayerFullData(new PlayerFullData("{\"core_data\":{\"id\":9,\"name\":\"Ann\",\"player_code\":4}}"));
        Assert.Equal(Config.AppShortDescription + " id:9 name:Ann code:4", SlackUtil.instance.username);
        // A logged exception reaches the debug screen text wrapped in a red color tag, with the
        // exception type first.
        Debug.LogException(new InvalidOperationException("caught"));
        Assert.Contains("<color=#FF0000>System.InvalidOperationException: caught", DebugScreen.GetLogText());
    }

    [Fact]
    public void TheListShowsEachProductWithADemoScene()
    {
        App.Start();
        // Each row is read by index: title, rating, price, and the icon texture, whose name is the
        // product id.
        var shown = Enumerable.Range(0, 3).Select(i => (App.Text("TitleText", i), App.Text("RatingText", i), App.Text("PriceText", i),
            App.Find("Icon", i).GetComponent<RawImage>().texture.name));
        Assert.Equal(new[] { ("Fire Particles", "★★★★", "$5", "1001"), ("Magic Sparkles", "★★★☆", "Free", "1002"), ("Smoke Pack", "-", "$10", "1003") }, shown);
        // Only three rows exist, so looking up a fourth icon finds nothing.
        Assert.Null(App.Find("AssetDataIcon", 3));
    }

    [Fact]
    public void TappingAnIconOpensItsDemoWithAnAdEveryFifthTap()
    {
        App.Start();
        // A first tap goes straight to the demo scene, records one appview for it and shows no ad.
        App.Tap("AssetDataIcon", 1);
        Assert.Equal("SparkleDemo", SceneManager.GetActiveScene().name);
        Assert.Equal(1, App.Count("TrackAppview SparkleDemo"));
        Assert.Equal(0, App.Count("Advertisement.Show video"));

        App.Start();
        // Seeding the persisted counter at 3 makes the next tap the one that shows a video ad.
        PlayerPrefsX.SetIntAndSave("ads_counter", 3);
        App.Tap("AssetDataIcon", 0, 1);
        Assert.Equal(1, App.Count("Advertisement.Show video"));
        // While the ad is up the app stays on BaseScene, and the demo loads a few frames later.
        Assert.Equal("BaseScene", SceneManager.GetActiveScene().name);
        EngineHost.RunFrames(3);
        Assert.Equal("FireDemo", SceneManager.GetActiveScene().name);
    }

    static string RunExample(string dataHome, string input)
    {
        // Runs the built example through the dotnet host, so it gets its own process and its own
        // static state.
        var start = new System.Diagnostics.ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "ParticleCatalog.Example.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
        };
        // Points the child's XDG data directory at dataHome, so separate runs given the same
        // directory share saved data.
        start.Environment["XDG_DATA_HOME"] = dataHome;
        using (var process = System.Diagnostics.Process.Start(start))
        {
            // Stderr is drained asynchronously so that a full stderr pipe cannot stall the child
            // while stdout is being read to the end.
            process.BeginErrorReadLine();
            process.StandardInput.Write(input);
            // Closing stdin marks the end of the scripted input, so the example can finish.
            process.StandardInput.Close();
            // Reading stdout to the end before WaitForExit keeps a full stdout pipe from
            // deadlocking the two processes.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    [Fact]
    public void TheAdCountCarriesAcrossRestarts()
    {
        // A fresh temp directory keeps this test's saved counter apart from other runs, and the
        // finally block removes it even when an assert fails.
        var dataHome = Directory.CreateTempSubdirectory().FullName;
        try
        {
            // Each pair of commands opens a demo through icon 1 and then returns to the menu.
            var tapAndBack = "click AssetDataIcon 1\nclick BackButton\n";
            // Three taps in one process show no ad.
            Assert.DoesNotContain("Advertisement.Show", RunExample(dataHome, tapAndBack + tapAndBack + tapAndBack));
            // The fourth tap, in a new process with the same data directory, does show the ad, so
            // the counter must survive the restart.
            Assert.Contains("asked: Advertisement.Show video", RunExample(dataHome, tapAndBack));
        }
        finally
        {
            Directory.Delete(dataHome, true);
        }
    }

    [Fact]
    public void WindowsOpenedTogetherOrFromAnotherWindowKeepTheirOwnSceneAndShield()
    {
        App.Start();
        // Windows opened in the same frame both appear. Third is opened from Second's button
        // action, so it exists only after that button is tapped.
        SystemMessageWindow.Open("First", "1", "A");
        SystemMessageWindow.Open("Second", "2", "B", () => SystemMessageWindow.Open("Third", "3", "C"));
        EngineHost.RunFrames(30);
        Assert.Equal(new[] { "First 1 A", "Second 2 B" },
            Enumerable.Range(0, 2).Select(i => App.Text("WindowTitleText", i) + " " + App.Text("WindowMessageText", i) + " " + App.Text("WindowButtonLabel", i)));
        Assert.Null(App.Find("WindowButtonLabel", 2));

        // Tapping the top window's button reveals the next window, and tapping Second's button
        // runs its action, which opens Third.
        App.Tap("WindowButton00", 0, 30);
        Assert.Equal("Second", App.Text("WindowTitleText"));
        App.Tap("WindowButton00", 0, 30);
        Assert.Equal("Third", App.Text("WindowTitleText"));
        // The window back shield stays on because Third is still open.
        Assert.True(ShieldManager.instance.isEnableWindowBackShield);
        // Escape closes the last window without asking to quit.
        App.Escape();
        Assert.Null(sceneManager.currentWindowScene);
        Assert.Equal(0, App.Count("Quit"));
    }

    [Fact]
    public void ALongPressOpensNothing()
    {
        App.Start();
        var logs = new List<string>();
        // Collects log conditions so the long-press handler's entry line can be found.
        Application.logMessageReceivedThreaded += (condition, stack, type) => logs.Add(condition);
        var icon = App.Find("AssetDataIcon");
        // Holding for 60 frames counts as a long press; the click that follows is swallowed, and
        // no demo opens.
        EngineHost.PointerDown(icon);
        EngineHost.RunFrames(60);
        EngineHost.PointerUp(icon);
        EngineHost.PointerClick(icon);
        EngineHost.RunFrames(30);
        Assert.Contains("AssetDataIcon#OnLongPress -in-", logs);
        Assert.Equal("BaseScene", SceneManager.GetActiveScene().name);

        // A normal tap on the same icon still opens the first demo.
        App.Tap(icon);
        Assert.Equal("FireDemo", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheDemoHudShowsTheProductAndGoesBackToTheSavedScroll()
    {
        App.Start();
        // Scrolls the list to y=120 before leaving, so the return trip can be checked against that
        // position.
        App.Find("Content").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 120);
        // Icon 2 is Smoke Pack, and its HUD shows the product title and the icon texture named by
        // its id.
        App.Tap("AssetDataIcon", 2);
        Assert.Equal("Smoke Pack", App.Text("TitleText"));
        Assert.Equal("1003", App.Find("IconButton").GetComponent<RawImage>().texture.name);

        // The HUD icon opens the product's store page, keyed by id 1003.
        App.Tap("IconButton");
        Assert.Equal(1, App.Count("OpenURL https://www.assetstore.unity3d.com/#/content/1003"));
        // Back records a menu appview, reopens MenuPageScene and restores the saved scroll of 120.
        App.Tap("BackButton");
        Assert.Equal(1, App.Count("TrackAppview BaseScene"));
        Assert.IsType<MenuPageScene>(sceneManager.currentPageScene);
        Assert.Equal(120, App.Find("Content").GetComponent<RectTransform>().anchoredPosition.y);

        var logged = new List<LogType>();
        Application.logMessageReceivedThreaded += (condition, stack, type) => logged.Add(type);
        // With no selected asset, loading the demo directly and tapping the HUD icon must not log
        // an exception.
        DataManager.SelectedAssetInfo = null;
        SceneManager.LoadScene("SmokeDemo");
        EngineHost.RunFrames(2);
        App.Tap("IconButton");
        Assert.DoesNotContain(LogType.Exception, logged);
    }

    [Fact]
    public void TheBackKeyClosesTheWindowThenGoesBackThenQuits()
    {
        App.Start();
        SystemMessageWindow.Open("Title", "Message", "OK");
        EngineHost.RunFrames(30);
        // Escape first closes the open window, and the window's scene is unloaded rather than only
        // hidden.
        App.Escape();
        Assert.Null(sceneManager.currentWindowScene);
        Assert.DoesNotContain(SceneManager.GetAllScenes(), s => s.name == "SuperMessageWindowScene");

        // Changing to the same page type again adds a back entry but still leaves one
        // MenuPageScene loaded.
        sceneManager.ChangePageScene(typeof(MenuPageScene));
        EngineHost.RunFrames(90);
        Assert.True(sceneManager.canBackPageScene);
        Assert.Equal(1, SceneManager.GetAllScenes().Count(s => s.name == "MenuPageScene"));
        // Escape now goes back a page instead of quitting.
        App.Escape();
        Assert.False(sceneManager.canBackPageScene);
        Assert.False(EngineHost.quitRequested);

        // Escape is ignored while a loading overlay is shown.
        LoadingManager.instance.ShowLoading();
        App.Escape();
        Assert.False(EngineHost.quitRequested);
        LoadingManager.instance.HideLoading();
        EngineHost.RunFrames(30);
        // Holding Escape for 20 frames after the overlay is gone asks to quit once, not once per
        // held frame.
        EngineHost.SetKey(KeyCode.Escape, true);
        EngineHost.RunFrames(20);
        EngineHost.SetKey(KeyCode.Escape, false);
        Assert.Equal(1, App.Count("Quit"));
    }

    [Fact]
    public void MessageWindowButtonsCloseThenRunTheirAction()
    {
        App.Start();
        string seenOnClose = null;
        // The action records the debug info at the moment it runs, and an ending of Window: -
        // shows that the window was already closed by then.
        SystemMessageWindow.Open("Title", "Message", "OK", () => seenOnClose = sceneManager.GetDebugInfoText());
        EngineHost.RunFrames(30);
        Assert.Equal(("Title", "Message", "OK"), (App.Text("WindowTitleText"), App.Text("WindowMessageText"), App.Text("WindowButtonLabel")));
        // A one-button window has no second button.
        Assert.Null(App.Find("WindowButton00", 1));
        Assert.True(ShieldManager.instance.isEnableWindowBackShield);
        App.Tap("WindowButton00");
        Assert.EndsWith("Window: -", seenOnClose);
        // The tap plays the OK sound once and turns off the window back shield.
        Assert.Equal(1, App.Count("PlayOneShot SE_001_ok"));
        Assert.False(ShieldManager.instance.isEnableWindowBackShield);

        var chosen = new List<string>();
        // Three labelled buttons, the last one without an action. Tapping index 1 runs B's action
        // and nothing else.
        SuperMessageWindowScene.Open("T", "M", new NORRENIAButton.Parameter("A", () => chosen.Add("A")),
            new NORRENIAButton.Parameter("B", () => chosen.Add("B " + sceneManager.currentWindowScene)), new NORRENIAButton.Parameter("C"), null, true);
        EngineHost.RunFrames(30);
        Assert.Equal(new[] { "A", "B", "C" }, Enumerable.Range(0, 3).Select(i => App.Text("WindowButtonLabel", i)));
        App.Tap("WindowButton00", 1);
        // B sees no current window, and concatenating null yields an empty string, which gives "B
        // ".
        Assert.Equal(new[] { "B " }, chosen);
    }

    [Fact]
    public void TransitionLoadingShowsOnceForNestedCallsAndHoldsThePage()
    {
        App.Start();
        var loading = LoadingManager.instance;
        var panel = App.Find("SceneManagerDebugText").GetComponent<Text>();
        // Two show calls need two hide calls: the shield remains after the first hide and is gone
        // only after the second.
        loading.ShowTransitionLoading();
        loading.ShowTransitionLoading();
        // A page change during the transition still leaves exactly one MenuPageScene loaded.
        sceneManager.ChangePageScene(typeof(MenuPageScene));
        EngineHost.RunFrames(5);
        Assert.True(App.Find("TransitionShield").activeInHierarchy);
        Assert.Equal(1, SceneManager.GetAllScenes().Count(s => s.name == "MenuPageScene"));
        EngineHost.RunFrames(60);
        loading.HideTransitionLoading();
        EngineHost.RunFrames(30);
        Assert.True(App.Find("TransitionShield").activeInHierarchy);
        loading.HideTransitionLoading();
        EngineHost.RunFrames(30);
        Assert.Null(App.Find("TransitionShield"));
        // Once loading is fully hidden, no shield other than the window back shield remains.
        Assert.False(ShieldManager.instance.isEnableAnySchiledExcludeWindowBack);
    }

    [Fact]
    public void ButtonSoundsPlayOnClickPressOrLongPress()
    {
        App.Start();
        // A cancel sound component plays the cancel clip on a tap.
        var cancel = new GameObject("Cancel");
        cancel.AddComponent<ButtonSoundCancel>();
        App.Tap(cancel, 1);
        Assert.Equal(1, App.Count("PlayOneShot SE_002_cancel"));

        var press = new GameObject("Press");
        // With isPlayOnPress set, the OK clip plays on pointer down, and the click after release
        // adds nothing.
        EngineHost.SetField(press.AddComponent<ButtonSound>(), "isPlayOnPress", true);
        EngineHost.PointerDown(press);
        Assert.Equal(1, App.Count("PlayOneShot SE_001_ok"));
        EngineHost.PointerUp(press);
        EngineHost.PointerClick(press);
        Assert.Equal(1, App.Count("PlayOneShot SE_001_ok"));

        var hold = new GameObject("Hold");
        // With isPlayOnLongPress set, a plain tap plays the OK clip (count 2) and a hold past 40
        // frames plays it again (count 3). The click that ends the hold adds no further play.
        EngineHost.SetField(hold.AddComponent<ButtonSoundOk>(), "isPlayOnLongPress", true);
        App.Tap(hold, 1);
        Assert.Equal(2, App.Count("PlayOneShot SE_001_ok"));
        EngineHost.PointerDown(hold);
        EngineHost.RunFrames(40);
        Assert.Equal(3, App.Count("PlayOneShot SE_001_ok"));
        EngineHost.PointerUp(hold);
        EngineHost.PointerClick(hold);
        Assert.Equal(3, App.Count("PlayOneShot SE_001_ok"));
    }

    [Fact]
    public void ButtonsIgnoreQuickSecondClicksAndDimWhenDisabled()
    {
        App.Start();
        SystemMessageWindow.Open("Title", "Message", "OK");
        EngineHost.RunFrames(30);
        var go = App.Find("WindowButton00");
        var button = go.GetComponent<UGUIButton>();
        int clicks = 0;
        // Replacing onClicked counts the clicks the button accepts.
        button.onClicked = () => clicks++;
        EngineHost.PointerClick(go);
        EngineHost.RunFrames(20);
        // A click 20 frames after an accepted one is dropped, and one 40 frames after it is
        // accepted. So the lockout runs from the last accepted click, and the dropped click does
        // not extend it.
        EngineHost.PointerClick(go);
        Assert.Equal(1, clicks);
        EngineHost.RunFrames(20);
        EngineHost.PointerClick(go);
        Assert.Equal(2, clicks);

        // A disabled button drops clicks and dims its base image, bringing the red channel to 0.5.
        button.isEnabled = false;
        EngineHost.RunFrames(40);
        EngineHost.PointerClick(go);
        Assert.Equal(2, clicks);
        Assert.Equal(0.5f, go.GetComponent<Image>().color.r);
    }

    /// <summary>
    /// Builds a UGUIButton whose image and label are wired by reflection. It adds the same OnClick
    /// persistent listener to the Button as many times as listeners says, which is the count
    /// ControllPanel is tested on.
    /// </summary>
    static NORRENIAButton PanelButton(GameObject panel, int listeners)
    {
        var go = new GameObject("PanelButton");
        go.transform.SetParent(panel.transform);
        var button = go.AddComponent<UGUIButton>();
        EngineHost.SetField(button, "baseImage", go.AddComponent<Image>());
        EngineHost.SetField(button, "labelText", go.AddComponent<Text>());
        var onClick = go.AddComponent<Button>().onClick;
        for (int i = 0; i < listeners; i++) EngineHost.AddPersistentListener(onClick, button, "OnClick");
        return button;
    }

    [Fact]
    public void ControllPanelShowsOnlyWithTwoListenersOnAButton()
    {
        App.Reset();
        // The Panels scene holds Shown, whose down button has two listeners, and Hidden, whose
        // buttons have one each; after two frames only Shown is still found.
        EngineHost.RegisterScene("Panels", () =>
        {
            foreach (var (name, up, down) in new[] { ("Shown", 1, 2), ("Hidden", 1, 1) })
            {
                var panel = new GameObject(name);
                var controll = panel.AddComponent<ControllPanel>();
                EngineHost.SetField(controll, "upButton", PanelButton(panel, up));
                EngineHost.SetField(controll, "downButton", PanelButton(panel, down));
            }
        });
        SceneManager.LoadScene("Panels");
        EngineHost.RunFrames(2);
        Assert.NotNull(App.Find("Shown"));
        Assert.Null(App.Find("Hidden"));
    }

    [Fact]
    public void ScrollControllersNumberTheirItems()
    {
        App.Reset();
        // Each list is a ScrollRect view whose content carries a controller and an InfiniteScroll,
        // which is fetched rather than added. Each also has a prefab item with its Text wired by
        // reflection, and three items are made.
        EngineHost.RegisterScene("Lists", () =>
        {
            foreach (var kind in new[] { "Infinite", "Loop" })
            {
                var view = new GameObject(kind + "View");
                view.AddComponent<ScrollRect>();
                var content = new GameObject(kind);
                content.transform.SetParent(view.transform);
                Component controller = kind == "Loop" ? content.AddComponent<ItemControllerLoop>() : (Component)content.AddComponent<ItemControllerInfinite>();
                var item = new GameObject(kind + "Item");
                EngineHost.SetField(item.AddComponent<Item>(), "text", item.AddComponent<Text>());
                EngineHost.MakePrefab(item);
                var scroll = content.GetComponent<InfiniteScroll>();
                EngineHost.SetField(scroll, "itemBase", item.transform);
                EngineHost.SetField(scroll, "instantiateItemCount", 3);
                // Only the loop controller is wired to onUpdateItem, so at start Infinite shows
                // three empty texts while Loop shows 0,1,2.
                if (kind == "Loop") EngineHost.AddPersistentListener(scroll.onUpdateItem, controller, "OnUpdateItem");
            }
        });
        SceneManager.LoadScene("Lists");
        EngineHost.RunFrames(2);
        string Numbers(string kind) => string.Join(",", App.Find(kind).GetComponentsInChildren<Text>().Select(t => t.text));
        Assert.Equal(",,", Numbers("Infinite"));
        Assert.Equal("0,1,2", Numbers("Loop"));
        // The loop list's ScrollRect is switched to unrestricted movement.
        Assert.Equal(ScrollRect.MovementType.Unrestricted, App.Find("LoopView").GetComponent<ScrollRect>().movementType);

        // Moving the content up 150 and running one frame renumbers the first Infinite item to 3,
        // while Loop's texts stay 0,1,2.
        foreach (var kind in new[] { "Infinite", "Loop" }) App.Find(kind).GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 150);
        EngineHost.RunFrames(1);
        Assert.Equal("3,,", Numbers("Infinite"));
        Assert.Equal("0,1,2", Numbers("Loop"));
    }
}
