// The host's part: builds each scene's objects in code, with their [SerializeField] fields and
// persistent listeners set as the scene files would set them, and registers them by name.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

public static class SceneBuilders
{
    /// <summary>
    /// Program calls this before loading BaseScene; every scene name must be registered before it
    /// is loaded.
    /// </summary>
    public static void RegisterAll()
    {
        EngineHost.RegisterScene("BaseScene", BuildBaseScene);
        // The LaunchGroupScene root gets backgroundImageName set to "Background".
        EngineHost.RegisterScene("LaunchGroupScene", () => Add<LaunchGroupScene>(new GameObject("LaunchGroupScene"), "backgroundImageName", "Background"));
        EngineHost.RegisterScene("MenuPageScene", BuildMenuPageScene);
        EngineHost.RegisterScene("SuperMessageWindowScene", BuildSuperMessageWindowScene);
        // Each entry in the array in scene.json adds a scene named after the file name of its
        // demo_scene_path without the extension, and every one of them is built by BuildDemoScene.
        // A missing property throws KeyNotFoundException.
        var sceneList = File.ReadAllText(Path.Combine(Application.dataPath, "Resources/01_MasterData/scene.json"));
        foreach (var entry in JsonDocument.Parse(sceneList).RootElement.EnumerateArray())
        {
            // For example, a path ending in "Foo.unity" registers the scene "Foo".
            var sceneName = Path.GetFileNameWithoutExtension(entry.GetProperty("demo_scene_path").GetString());
            EngineHost.RegisterScene(sceneName, BuildDemoScene);
        }
    }

    static void BuildBaseScene()
    {
        var root = new GameObject("BaseScene");
        Add<NORRENIASceneManager>(Child(root, "SceneManager"));
        var shields = Child(root, "ShieldManager");
        // Both shields are created without label text, so they show no message.
        Add<ShieldManager>(shields, "clearSuperShield", Shield(shields, "ClearSuperShield", null), "windowBackShield", Shield(shields, "WindowBackShield", null));
        var sound = Child(root, "SoundManager");
        // The sound manager plays sounds through an AudioSource added to its own object.
        Add<NORRENIASoundManager>(sound, "seAudioSource", sound.AddComponent<AudioSource>());
        Add<AssetBundleLoader>(Child(root, "AssetBundleLoader"));
        Add<AssetBundleManager>(Child(root, "AssetBundleManager"));
        Add<BackKeyHandler>(Child(root, "BackKeyHandler"));
        Add<BaseScene>(root);

        var canvas = Child(root, "Canvas");
        Add<UGUIDisplayAdjuster>(canvas);
        var background = Child(canvas, "Background");
        var swap = Child(background, "SwapBgRawImage");
        // The swap image has a CanvasGroup, and Program's screen listing skips objects whose group
        // alpha is 0 or less.
        Add<BackgroundImage>(background, "bgRawImage", Child(background, "BgRawImage").AddComponent<RawImage>(), "swapBgRawImage", swap.AddComponent<RawImage>(),
            "swapBgCanvasGroup", swap.AddComponent<CanvasGroup>(), "isPrimary", true);
        var loading = Child(canvas, "LoadingManager");
        // Both loading shields start inactive and carry the label texts that appear on screen when
        // they are shown.
        Add<LoadingManager>(loading, "loadingSheld", Shield(loading, "LoadingShield", "通信中..."), "transitionShield", Shield(loading, "TransitionShield", "Now Loading..."));
        var splash = Child(canvas, "Splash");
        Add<DummySplash>(splash);
        Label(splash, "SplashText", "Splash");
        var fps = Child(canvas, "FPSCounter");
        Add<FPSCounter>(fps, "fpsText", Label(fps, "FPSText", string.Empty));
        var toast = Child(canvas, "Toast");
        // The toast label starts inactive, so nothing appears until ShowToast turns it on.
        Add<DebugToastManager>(toast, "toastText", Label(toast, "ToastText", string.Empty, false));
        var panel = Child(canvas, "SceneManagerDebugPanel");
        Add<UGUISceneManagerDebugPanel>(panel, "debugText", Label(panel, "SceneManagerDebugText", string.Empty));
        BuildDebugScreen(canvas);
    }

    static void BuildDebugScreen(GameObject canvas)
    {
        var debugScreen = Child(canvas, "DebugScreen");
        // The container is added before the buttons so they can target it, and its fields are
        // filled at the end because they refer to pages built later.
        var container = debugScreen.AddComponent<UGUIDebugScreenPageContainer>();
        // The toggle button sits outside the content object.
        ClickTarget(debugScreen, "DebugToggleButton", container, "OnClickToggleShowButton");
        var content = Child(debugScreen, "DebugScreenContent");
        ClickTarget(content, "DebugLeftButton", container, "OnClickLeftButton");
        ClickTarget(content, "DebugRightButton", container, "OnClickRightButton");

        var logObj = Child(content, "LogPage");
        var logPage = Add<UGUILogDebugScreenPage>(logObj, "logText", Label(logObj, "LogText", string.Empty));
        ClickTarget(logObj, "LogClearButton", logPage, "Clear");

        var configObj = Child(content, "ConfigPage");
        var configPage = Add<UGUIConfigDebugScreenPage>(configObj, "pageNumText", Label(configObj, "ConfigPageNumText", string.Empty),
            "titleText", Label(configObj, "ConfigTitleText", string.Empty), "configText", Label(configObj, "ConfigText", string.Empty));
        ClickTarget(configObj, "ConfigLeftButton", configPage, "OnClickLeftButton");
        ClickTarget(configObj, "ConfigRightButton", configPage, "OnClickRightButton");

        var buttonObj = Child(content, "ButtonPage");
        var buttonPage = Add<UGUIButtonDebugScreenPage>(buttonObj, "categoryNameText", Label(buttonObj, "CategoryNameText", string.Empty),
            "categoryNumberText", Label(buttonObj, "CategoryNumberText", string.Empty), "buttonGrid", ButtonGrid(buttonObj, "DebugButton"));
        ClickTarget(buttonObj, "CategoryLeftButton", buttonPage, "OnClickLeftButton");
        ClickTarget(buttonObj, "CategoryRightButton", buttonPage, "OnClickRightButton");

        // Pages are listed in the order log, config, button.
        Set(container, "contentObj", content, "pageList", new List<AbsDebugScreenPage> { logPage, configPage, buttonPage },
            "pageNameText", Label(content, "DebugPageNameText", string.Empty), "pageNumText", Label(content, "DebugPageNumText", string.Empty));
    }

    static void BuildMenuPageScene()
    {
        var root = new GameObject("MenuPageScene");
        var scroll = Child(root, "ScrollView");
        // The ScrollRect's content is the transform of the Content child, and grid items are
        // placed under it.
        var scrollRect = Add<ScrollRect>(scroll, "content", Child(scroll, "Content").transform);
        // The icon has no parent; after MakePrefab, GridContainer creates copies of it under the
        // scroll content.
        var icon = new GameObject("AssetDataIcon");
        var assetDataIcon = Add<AssetDataIcon>(icon, "titelText", Label(icon, "TitleText", string.Empty), "iconRawImage", Child(icon, "Icon").AddComponent<RawImage>(),
            "ratingText", Label(icon, "RatingText", string.Empty), "priceText", Label(icon, "PriceText", string.Empty));
        icon.AddComponent<ButtonSound>();
        // The LongPressDetector lets click handlers on the icon tell a long press from a tap.
        icon.AddComponent<LongPressDetector>();
        EngineHost.MakePrefab(icon);
        // GridContainer sits on the ScrollView object and is handed to MenuPageScene.
        Add<MenuPageScene>(root, "gridContainer", Add<GridContainer>(scroll, "itemPrefab", assetDataIcon, "scrollRect", scrollRect));
    }

    static void BuildSuperMessageWindowScene()
    {
        var root = new GameObject("SuperMessageWindowScene");
        Add<SuperMessageWindowScene>(root, "titleText", Label(root, "WindowTitleText", string.Empty), "messageText", Label(root, "WindowMessageText", string.Empty),
            "buttonGrid", ButtonGrid(root, "WindowButton"));
    }

    static void BuildDemoScene()
    {
        var hud = new GameObject("DemoSceneHUDPanel");
        var iconButton = Child(hud, "IconButton");
        var panel = Add<DemoSceneHUDPanel>(hud, "iconRawImage", iconButton.AddComponent<RawImage>(), "titleText", Label(hud, "TitleText", string.Empty));
        // Passing iconButton adds the Button to the existing RawImage object instead of creating a
        // new child.
        ClickTarget(hud, "IconButton", panel, "OnClickIcon", iconButton);
        // ClickTarget returns the button object, so the "Back" label becomes its child.
        Label(ClickTarget(hud, "BackButton", panel, "OnClickBack"), "BackLabel", "Back");
    }

    // ------------------------------------------------------------------ parts

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        // With false, the child keeps its local transform values instead of the parent's world
        // pose.
        go.transform.SetParent(parent.transform, false);
        // An inactive object and everything under it are left out of Program's screen listing and
        // its click lookup.
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        return Set(go.AddComponent<T>(), fields);
    }

    static T Set<T>(T component, params object[] fields)
    {
        // The arguments are alternating name and value pairs; an odd count throws
        // IndexOutOfRangeException, and a name that is not a string throws InvalidCastException.
        for (int i = 0; i < fields.Length; i += 2) EngineHost.SetField(component, (string)fields[i], fields[i + 1]);
        return component;
    }

    static Text Label(GameObject parent, string name, string text, bool active = true)
    {
        // A label's string reaches the Text component through the "text" field, the same way as
        // the other field values.
        return Set(Child(parent, name, active).AddComponent<Text>(), "text", text);
    }

    static GameObject ClickTarget(GameObject parent, string name, Object target, string methodName, GameObject go = null)
    {
        // When go is given, the name argument is not used.
        go = go ?? Child(parent, name);
        EngineHost.AddPersistentListener(go.AddComponent<Button>().onClick, target, methodName);
        return go;
    }

    static ShieldPanel Shield(GameObject parent, string name, string text)
    {
        // A shield starts inactive, and its optional label is named after it, such as
        // "LoadingShieldText".
        var go = Child(parent, name, false);
        if (text != null) Label(go, name + "Text", text);
        return go.AddComponent<ShieldPanel>();
    }

    /// <summary>A UGUIButtonGrid whose button prefab is a UGUIButton that plays the Ok sound.</summary>
    static UGUIButtonGrid ButtonGrid(GameObject parent, string buttonName)
    {
        var grid = Child(parent, "ButtonGrid");
        var container = Child(grid, "ButtonContainer");
        var button = new GameObject(buttonName);
        // The label is a child of the button, so it is copied along with the prefab.
        var uguiButton = Add<UGUIButton>(button, "baseImage", button.AddComponent<Image>(), "labelText", Label(button, buttonName + "Label", string.Empty));
        // Each copy's Button click goes to its own UGUIButton.OnClick.
        EngineHost.AddPersistentListener(button.AddComponent<Button>().onClick, uguiButton, "OnClick");
        button.AddComponent<ButtonSoundOk>();
        EngineHost.MakePrefab(button);
        // The GridLayoutGroup sits on the container, which holds the buttons.
        return Add<UGUIButtonGrid>(grid, "buttonContainer", container, "buttonPrefab", uguiButton, "buttonGrid", container.AddComponent<GridLayoutGroup>());
    }
}
