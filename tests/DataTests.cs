/*
 * Checks the data layer without loading scenes: DataWrapper's typed getters and their defaults
 * over MiniJSON dictionaries, AssetData's derived price, stars and demo scene, the asset list
 * DataManager holds after a reset, and the strings and URLs Config derives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DataTests
{
    [Fact]
    public void DataWrappersReadTypedValuesWithTheirDefaults()
    {
        var data = (Dictionary<string, object>)MiniJSON.Json.Deserialize(
            "{\"n\":2,\"zero\":0,\"blank\":\"\",\"f\":1.5,\"s\":\"x\",\"child\":{\"n\":7},\"list\":[{\"n\":1},{\"n\":2}],\"bad\":[1]}");
        var wrapper = new DataWrapper(data);
        Assert.Equal(2, wrapper.GetIntValue("n"));
        Assert.Equal(9, wrapper.GetIntValue("missing", 9));
        Assert.Equal(1.5f, wrapper.GetFloatValue("f"));
        Assert.Equal("x", wrapper.GetStringValue("s"));
        Assert.Equal("-", wrapper.GetStringValue("missing", "-"));
        // A nonzero number reads as true, zero as false, and a missing key gives the default.
        Assert.True(wrapper.GetBoolValue("n"));
        Assert.False(wrapper.GetBoolValue("zero"));
        Assert.True(wrapper.GetBoolValue("missing", true));
        // An empty string gives the default only through the blank-check getter; the plain getter
        // throws FormatException.
        Assert.Equal(4u, wrapper.GetUIntValueWithBlankCheck("blank", 4));
        Assert.Throws<FormatException>(() => wrapper.GetUIntValue("blank"));
        Assert.Equal(7, wrapper.GetDataWrapper("child").GetIntValue("n"));
        // A key holding a string rather than an object yields a wrapper whose lookups give
        // defaults.
        Assert.Equal(0, wrapper.GetDataWrapper("s").GetIntValue("n"));
        Assert.Equal(new[] { 1L, 2L }, wrapper.GetDataList("list").Select(d => (long)d["n"]));
        Assert.Empty(wrapper.GetDataList("missing"));
        // A list of numbers instead of objects throws InvalidCastException.
        Assert.Throws<InvalidCastException>(() => wrapper.GetDataList("bad"));

        // GetData hands out the live dictionary, while GetCloneData returns a copy whose changes
        // don't reach the wrapper.
        wrapper.GetData()["s"] = "y";
        Assert.Equal("y", wrapper.GetStringValue("s"));
        wrapper.GetCloneData()["s"] = "z";
        Assert.Equal("y", wrapper.GetStringValue("s"));
    }

    static AssetData Product(string json) { return new AssetData((Dictionary<string, object>)MiniJSON.Json.Deserialize(json)); }

    [Fact]
    public void ProductsShowPriceStarsAndTheirDemoScene()
    {
        App.Reset();
        var results = DataManager.Instance.AssetListInfo.Results;
        Assert.Equal(new uint[] { 1001, 1002, 1003 }, results.Select(r => r.AssetId));
        Assert.Equal(new[] { "FireDemo", "SparkleDemo", "SmokeDemo" }, results.Select(r => r.DemoSceneFilename));
        Assert.Equal(new uint[] { 1001, 1002, 1003 }, DataManager.Instance.assetIdSet.OrderBy(i => i));

        Assert.Equal("Free", Product("{\"id\":1}").Price);
        Assert.Equal("-", Product("{\"id\":1}").RatingStr);
        // An average of 3.5 shows three stars, and 3.7 adds an open fourth.
        Assert.Equal("★★★", Product("{\"rating\":{\"average\":3.5}}").RatingStr);
        Assert.Equal("★★★☆", Product("{\"rating\":{\"average\":3.7}}").RatingStr);
        var unknown = Product("{\"id\":42}");
        Assert.False(unknown.HasDemoScene);
        Assert.Equal(string.Empty, unknown.DemoSceneFilename);
        // Unknown ids give the shared DemoSceneInfo.Null rather than null.
        Assert.Same(DemoSceneInfo.Null, DataManager.GetDemoSceneInfo(42));
        Assert.Equal("Assets/Demo/x.unity", new DemoSceneInfo(7, "Assets/Demo/x.unity").DemoScenePath);
    }

    [Fact]
    public void ConfigDerivesVersionKeysAndUrls()
    {
        App.Reset();
        Assert.Equal("ParticleCatalog v1.1.2 commmithash:", Config.AppShortDescription);
        Assert.Equal("particlecatalog_token", Config.GetPlayerPrefsKey("token"));
        // The ../ segment is kept as is, not resolved.
        Assert.Equal("http://gameserver.example/monsterfever/../asset_bundle/standalone/", Config.assetBundleBasePath);
        Assert.Equal(PlatformCode.Android, Config.platformCode);
    }
}
