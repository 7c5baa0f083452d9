/*
 * Utility tests call extension methods and helpers directly and compare each result with literal
 * expected values, mostly with no engine setup. Fruit and LabelAttribute give
 * AbstractEnumCustomAttribute one labelled and one unlabelled enum member to look up. The last two
 * tests reset or start the app first, because the interval updater needs frames run by EngineHost
 * and the image loader and background need a live scene.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Apple carries a label and Pear none, which covers both outcomes of the attribute lookup.
/// </summary>
public enum Fruit
{
    [Label("りんご")] Apple,
    Pear,
}

public class LabelAttribute : AbstractEnumCustomAttribute
{
    public readonly string text;
    public LabelAttribute(string text) { this.text = text; }
    /// <summary>
    /// Reads the found attribute's text. For an unlabelled member the test expects
    /// IndexOutOfRangeException from the lookup itself, not a null result.
    /// </summary>
    public static string Of(Enum value) { return GetAttribute<LabelAttribute>(value).text; }
}

public class UtilityTests
{
    [Fact]
    public void StringExtensions()
    {
        Assert.True("\t\n ".IsNullOrWhiteSpace());
        Assert.False(" a ".IsNullOrWhiteSpace());
        // Each of \r\n, \r and \n ends a line, and a trailing break leaves a final empty element.
        Assert.Equal(new[] { "a", "b", "c", "" }, "a\r\nb\rc\n".SplitLine());
        Assert.Equal("a-b", "a  b".ReplaceRegex(@"\s+", "-"));
        // 0.5 × 255 = 127.5 comes out as 7F (127), so the fraction is dropped.
        Assert.Equal("<color=#FF7F00>x</color>", "x".ToColorText(new Color(1, 0.5f, 0)));
        // Only name=value pairs are kept: c, with no '=', and d=1=2, with two, are both dropped.
        Assert.Equal(new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" }, "http://h/p?a=1&b=2&c&d=1=2".GetQueryParameters());
        Assert.Empty("no query".GetQueryParameters());
        Assert.Equal(string.Empty, "?a=1".GetQueryParameter("b"));
        // Each part takes three decimal digits, so 2.3.16 becomes 2,003,016 and a missing patch
        // counts as 0. A non-numeric part throws FormatException.
        Assert.Equal(2003016, "2.3.16".ToVersionCode());
        Assert.Equal(2003000, "2.3".ToVersionCode());
        Assert.Throws<FormatException>(() => "1.x".ToVersionCode());
    }

    [Fact]
    public void ListDictionaryAndTimeExtensions()
    {
        Assert.Equal("1;2", new List<int> { 1, 2 }.ToCSV(';'));
        Assert.Equal(string.Empty, new List<int>().ToCSV());
        Assert.Equal(new[] { 1, 2 }, new List<int> { 2, 1, 2 }.ToHashSet().OrderBy(i => i));

        // Each pair becomes key=value followed by a newline.
        Assert.Equal("a=1\nb=2\n", new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" }.ToKeyValueString());
        var dict = new Dictionary<string, object> { ["null"] = null, ["empty"] = new List<int>(), ["one"] = new List<int> { 1 }, ["s"] = "" };
        // A null value and an empty list count as no data, an empty string still counts as data,
        // and a missing key gives false.
        Assert.Equal(new[] { false, false, true, true, false }, new[] { "null", "empty", "one", "s", "missing" }.Select(k => dict.ContainsKeyAndData(k)));
        Assert.Equal("d", dict.GetValueOrDefault("null", "d"));
        // Called statically because an instance method of the same name would win over the
        // extension; this form treats a key holding null as absent.
        Assert.False(DictionaryExtensions.ContainsKey(dict, "null"));

        // The short text uses the largest whole unit: 45 days gives one month, 400 days one year
        // and 3.5 hours three hours, while 30 seconds gives nothing.
        Assert.Equal("1ヶ月", TimeSpan.FromDays(45).GetShortText());
        Assert.Equal("1年", TimeSpan.FromDays(400).GetShortText());
        Assert.Equal("3時間", TimeSpan.FromHours(3.5).GetShortText());
        Assert.Equal(string.Empty, TimeSpan.FromSeconds(30).GetShortText());
        Assert.Equal("01:02:03", new TimeSpan(1, 2, 3).ToFormatString());
        // A negative span keeps its sign in front of the padded hours, minutes and seconds.
        Assert.Equal("-00:01:05", TimeSpan.FromSeconds(-65).ToFormatString());

        // The color code leaves out alpha, and GetAlpha scales alpha to 0–255, so 0.2 gives 51.
        Assert.Equal("FF7F00", new Color(1, 0.5f, 0, 0.2f).ToColorCode());
        Assert.Equal(51, new Color(1, 0.5f, 0, 0.2f).GetAlpha());
    }

    [Fact]
    public void FilesResourcesAndReflection()
    {
        // Files live under the persistent data path, and reading a missing file returns the given
        // default.
        FileUtil.Write("util_test.txt", "hello");
        Assert.Equal("hello", FileUtil.Read("util_test.txt", "d"));
        Assert.Equal("d", FileUtil.Read("util_missing.txt", "d"));
        FileUtil.WriteInt("util_test.txt", 42);
        Assert.Equal(42, FileUtil.ReadInt("util_test.txt", 0));
        FileUtil.WriteLong("util_test.txt", 3000000000);
        Assert.Equal(3000000000, FileUtil.ReadLong("util_test.txt", 0));
        // 3,000,000,000 is above int.MaxValue (2,147,483,647), so ReadInt falls back to its
        // default, just as ReadLong does for abc.
        Assert.Equal(-1, FileUtil.ReadInt("util_test.txt", -1));
        FileUtil.Write("util_test.txt", "abc");
        Assert.Equal(7, FileUtil.ReadLong("util_test.txt", 7));
        File.Delete(Application.persistentDataPath + "/util_test.txt");

        // The master data text opens as a JSON array, and line index 1 holds its first record.
        Assert.StartsWith("[", ResourceHelper.LoadText("01_MasterData/scene"));
        Assert.Equal("  { \"id\": 1001, \"demo_scene_path\": \"Assets/Demo/FireDemo.unity\" },", ResourceHelper.LoadTextLineList("01_MasterData/scene")[1]);
        Assert.Equal(string.Empty, ResourceHelper.LoadText("missing"));
        Assert.Empty(ResourceHelper.LoadTextLineList("missing"));
        Assert.Equal(string.Empty, BuildInfo.gitCommitHash);

        // Three concrete subclasses of InAppServerConfig are found, and the server config list has
        // the same count.
        var configs = ReflectionHelper.GetConcreteClassList(typeof(InAppServerConfig));
        Assert.Equal(new[] { "AWSServerConfig", "WTNMPServerConfig", "XAMPPServerConfig" }, configs.Select(t => t.Name).OrderBy(n => n));
        Assert.Equal(3, ServerConfig.inAppServerConfigList.Count);

        Assert.Equal("りんご", LabelAttribute.Of(Fruit.Apple));
        Assert.Throws<IndexOutOfRangeException>(() => LabelAttribute.Of(Fruit.Pear));
    }

    [Fact]
    public void LotteryIntervalUrlSchemeAndSoundIds()
    {
        // The test expects a repeated Add to change the same entry's weight: a gets 1 and then -1,
        // so with b at 2 every draw is b. Adding c at weight 2 lets both b and c appear over 200
        // draws.
        var lottery = new WeightedLottery<string>();
        lottery.Add("a", 1);
        lottery.Add("b", 2);
        lottery.Add("a", -1);
        Assert.All(Enumerable.Range(0, 50).Select(i => lottery.Draw()), r => Assert.Equal("b", r));
        lottery.Add("c", 2);
        Assert.Equal(new[] { "b", "c" }, Enumerable.Range(0, 200).Select(i => lottery.Draw()).Distinct().OrderBy(r => r));
        var plainLottery = new WeightedLottery<object>();
        var item = new object();
        plainLottery.Add(item, 1);
        // A zero-weight entry is never drawn, so the single weighted item comes back.
        plainLottery.Add(new object(), 0);
        Assert.Same(item, plainLottery.Draw());

        App.Reset();
        // With a 0.05 s interval, one firing by the fourth frame and 19 to 20 firings over 60
        // frames mean about three frames per interval.
        var updater = new IntervalUpdater(0.05f);
        int fired = 0;
        for (int i = 0; i < 60; i++)
        {
            EngineHost.RunFrames(1);
            updater.UpdateIfFired(() => fired++);
            if (i == 3) Assert.Equal(1, fired);
        }
        Assert.InRange(fired, 19, 20);

        // GetAction returns the URL path without the host or query, and empty text for a string
        // that is not a URL.
        Assert.Equal("/open/item", URLSchemeHelper.GetAction("myapp://host/open/item?id=3"));
        Assert.Equal(string.Empty, URLSchemeHelper.GetAction("not a url"));
        Assert.Equal(string.Empty, URLSchemeHelper.GetURLScheme());

        // Se001Ok and Ok are the same instance. Cancel's clipName and localFilename differ, and
        // the PlayOneShot counts in the scene-flow tests use the localFilename form.
        Assert.Same(SeId.Se001Ok, SeId.Ok);
        Assert.Equal(("se_2", "SE_002_cancel"), (SeId.Cancel.clipName, SeId.Cancel.localFilename));
    }

    [Fact]
    public void ImagesLoadAndTheBackgroundFadesIn()
    {
        App.Start();
        var loader = new GameObject("Loader").AddComponent<WWWImageLoader>();
        var png = File.ReadAllBytes(Application.dataPath + "/Resources/02_Icon/1001.png");
        // The local server returns the bundled icon bytes for .png paths and a 404 otherwise. The
        // failed load hands null to its callback, and the good one hands over a texture 75 pixels
        // wide.
        using (var server = new LocalServer((request, body) => request.RawUrl.EndsWith(".png") ? (200, png) : (404, new byte[0])))
        {
            var results = new List<Texture>();
            loader.GetUrlImage("http://localhost/monsterfever/icon.png", results.Add);
            loader.GetUrlImage("http://localhost/monsterfever/none.jpg", results.Add);
            // Runs frames until both callbacks have delivered a result.
            Assert.True(EngineHost.RunUntil(() => results.Count == 2));
            Assert.Equal(75, results.Single(r => r != null).width);
            Assert.Contains(null, results);
        }

        var background = BackgroundImage.instance;
        var swap = App.Find("SwapBgRawImage");
        var icon = Resources.Load("02_Icon/1002") as Texture;
        // The fade shows the new texture on SwapBgRawImage: after 9 frames its alpha is mid-range
        // and the base image is unchanged. After 21 frames the base image holds the new texture
        // and the swap layer is back to alpha 0.
        background.SetTextureWithFade(icon);
        EngineHost.RunFrames(9);
        Assert.InRange(swap.GetComponent<CanvasGroup>().alpha, 0.3f, 0.7f);
        Assert.Equal("Background", App.Find("BgRawImage").GetComponent<RawImage>().texture.name);
        EngineHost.RunFrames(12);
        Assert.Same(icon, App.Find("BgRawImage").GetComponent<RawImage>().texture);
        Assert.Equal(0, swap.GetComponent<CanvasGroup>().alpha);

        // The root canvas scales with screen size.
        var scaler = App.Find("Canvas").GetComponent<CanvasScaler>();
        Assert.Equal(CanvasScaler.ScaleMode.ScaleWithScreenSize, scaler.uiScaleMode);
    }
}
