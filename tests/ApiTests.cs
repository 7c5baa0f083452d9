/*
 * Drives the API layer against a LocalServer: each request goes through ApiSender while the frames
 * are pumped until its callback fires. The server records method, raw URL and body, so the tests
 * check query strings, form bodies and headers, then the parsed response, the stored version data
 * and the JSON log files. The last tests call the request, error, log-name and log-file helpers
 * directly, without a server.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class ApiTests
{
    class PlayerGetRequest : ApiRequest
    {
        public override string path { get { return "player/get"; } }
        public override Method method { get { return Method.Get; } }
        public string word { set { SetString("word", value); } }
    }

    /// <summary>
    /// Keeps the path and the word parameter and only switches the method, so the same parameters
    /// travel as a form body.
    /// </summary>
    class PlayerPostRequest : PlayerGetRequest
    {
        public override Method method { get { return Method.Post; } }
    }

    /// <summary>
    /// The shield must be active as soon as Send returns; after the callback and 30 more frames,
    /// Find must return null, meaning no active shield is left. A false result from RunUntil fails
    /// the test.
    /// </summary>
    static ApiResponse Send(ApiRequest request)
    {
        ApiResponse response = null;
        ApiSender.Create().Send(request, aResponse => response = aResponse);
        Assert.True(App.Find("LoadingShield").activeInHierarchy);
        Assert.True(EngineHost.RunUntil(() => response != null));
        EngineHost.RunFrames(30);
        Assert.Null(App.Find("LoadingShield"));
        return response;
    }

    [Fact]
    public void GetSendsTheQueryWithTheSessionAndKeepsTheVersion()
    {
        App.Start();
        PlayerDataManager.instance.session = "s1";
        var json = "{\"result\":{\"coin\":3},\"version\":{\"master\":7},\"datetime\":\"2026-12-13 10:11:12\"}";
        using (var server = new LocalServer((request, body) => (200, Encoding.UTF8.GetBytes(json))))
        {
            var response = Send(new PlayerGetRequest { word = "a b&c" });

            // "a b&c" goes out as a+b%26c, so the ampersand cannot split the parameter; the
            // session comes last, and the trailing space is the empty body that LocalServer
            // appends.
            Assert.Equal("GET /monsterfever/api/player/get?word=a+b%26c&session=s1 ", server.requests.Single());
            Assert.True(response.isSuccess);
            Assert.Equal("{\"coin\":3}", response.result.ToJsonString());
            Assert.Equal(new DateTime(2026, 12, 13, 10, 11, 12), response.datetime);
            Assert.Equal("{\"master\":7}", ApplicationManager.instance.versionData.ToJsonString());
            // Log names begin with the timestamp, so the last one by name is the newest log for
            // this URL.
            var logs = new DirectoryInfo(ApiLogUtil.ApiLogFolderPath).GetFiles("*_http_localhost_monsterfever_api_player_get.json");
            var log = logs.OrderBy(f => f.Name).Last();
            Assert.Contains("\"coin\": 3", File.ReadAllText(log.FullName));
        }
    }

    [Fact]
    public void PostSendsTheFormAndHeadersAndA404IsAnError()
    {
        App.Start();
        PlayerDataManager.instance.session = "s2";
        string token = null;
        using (var server = new LocalServer((request, body) => { token = request.Headers["X-Token"]; return (404, new byte[0]); }))
        {
            var request = new PlayerPostRequest { word = "hi" };
            request.PutHeader("X-Token", "old");
            // The later value replaces the earlier one, as the server sees t1.
            request.PutHeader("X-Token", "t1");
            var response = Send(request);

            // For POST the parameters, session included, form the body and the URL carries no
            // query.
            Assert.Equal("POST /monsterfever/api/player/get word=hi&session=s2", server.requests.Single());
            Assert.Equal("t1", token);
            Assert.False(response.isSuccess);
            // The WWW error text here is "404 Not Found", which the response is expected to split
            // into code and reason phrase.
            Assert.Equal(404, response.error.code);
            Assert.Equal("Not Found", response.error.message);
        }
    }

    [Fact]
    public void RequestPartsAndWwwErrors()
    {
        App.Reset();
        PlayerDataManager.instance.session = "s";
        var request = new PlayerGetRequest { word = "x=y" };
        request.PutHeader("A", "1");
        Assert.Equal(new[] { "word", "session" }, request.parameters.Keys);
        Assert.Equal("?word=x%3Dy&session=s", request.queryParameter);
        Assert.Equal("1", request.headerTable["A"]);
        Assert.Equal("[\"a\",1]", ApiRequest.GetParameter(new System.Collections.Generic.List<object> { "a", 1L }));

        // An error text that holds no HTTP status is expected to give code 999 and keep the text
        // as the message.
        var unknown = ApiError.FromWwwError("Connection refused");
        Assert.Equal((999, "Connection refused"), (unknown.code, unknown.message));
    }

    [Fact]
    public void LogFileNamesFollowTheFormat()
    {
        var at = new DateTime(2026, 12, 13, 10, 11, 12, 345);
        var url = "http://localhost/monsterfever/api/player/get";
        Assert.Equal("20261213_101112_345_http_localhost_monsterfever_api_player_get.json", ApiLogFileNameHelper.GetFileName(url, at));
        // A URL without the api and action segments makes the helper throw rather than fall back.
        Assert.Throws<IndexOutOfRangeException>(() => ApiLogFileNameHelper.GetFileName("http://localhost/other", at));
        Assert.EndsWith("_http_localhost_monsterfever_api_player_get.json", ApiLogFileNameHelper.GetFileNameDefault(url));

        Directory.CreateDirectory("Log");
        File.WriteAllText("Log/ApiLogFileNameFormat.txt", "[host]-[base_path]-[action_path].log");
        try
        {
            // Clearing fileNameFormat makes the helper use the format file, whose action path has
            // its slash turned into an underscore; finally clears it again so later tests get the
            // default naming.
            ApiLogFileNameHelper.fileNameFormat = null;
            Assert.Equal("localhost-monsterfever-player_get.log", ApiLogFileNameHelper.GetFileName(url, at));
        }
        finally
        {
            File.Delete("Log/ApiLogFileNameFormat.txt");
            ApiLogFileNameHelper.fileNameFormat = null;
        }
    }

    [Fact]
    public void MasterLogAndTestDataAreReadBack()
    {
        ApiLogUtil.WriteToMasterLogFile("master", "{\"a\":[1]}");
        // The master log is read back pretty-printed, with two-space indentation and \n breaks.
        Assert.Equal("{\n  \"a\": [\n    1\n  ]\n}", ApiLogUtil.GetMasterJsonLog());

        Directory.CreateDirectory(ApiLogUtil.TestDataFolderPath);
        var path = ApiLogUtil.TestDataFolderPath + "/player.json";
        File.WriteAllText(path, "{}");
        Assert.Equal("{}", ApiLogUtil.GetTestData("player.json"));
        File.Delete(path);
        Assert.Throws<FileNotFoundException>(() => ApiLogUtil.GetTestData("player.json"));

        Assert.Equal(ApiGenConfig.TemplatesFolderPath + "Api.txt", ApiGenConfig.GetTemplatePath("Api.txt"));
    }
}
