/*
 * Test harness over EngineHost. Reset clears the engine and the app's static state, Start then
 * loads BaseScene and runs 90 frames, and the helpers find active objects by walking every scene's
 * hierarchy, tap them, press Escape and count calls the host recorded. LocalServer answers HTTP on
 * a background thread and points the app's server config at itself. Test parallelization is off
 * for the assembly because all of these helpers share static engine state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the app as the example does, through its scene builders, and plays the user.</summary>
static class App
{
    public static void Reset()
    {
        EngineHost.Reset();
        SceneBuilders.RegisterAll();
        DebugScreen.Clear();
        DataManager.ScrollPosition = 0;
        DataManager.SelectedAssetInfo = null;
    }

    public static void Start()
    {
        Reset();
        SceneManager.LoadScene("BaseScene");
        EngineHost.RunFrames(90);
    }

    public static IEnumerable<GameObject> All()
    {
        return SceneManager.GetAllScenes().SelectMany(s => s.GetRootGameObjects()).SelectMany(Tree);
    }

    /// <summary>
    /// Preorder: each object comes before its children, and Find's index counts in this order.
    /// </summary>
    static IEnumerable<GameObject> Tree(GameObject go)
    {
        return new[] { go }.Concat(go.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));
    }

    /// <summary>
    /// Only active objects match; index skips that many earlier matches, and null comes back when
    /// there are too few.
    /// </summary>
    public static GameObject Find(string name, int index = 0)
    {
        return All().Where(go => go.name == name && go.activeInHierarchy).Skip(index).FirstOrDefault();
    }

    public static string Text(string name, int index = 0)
    {
        return Find(name, index).GetComponent<Text>().text;
    }

    public static void Tap(string name, int index = 0, int frames = 90)
    {
        Tap(Find(name, index), frames);
    }

    /// <summary>
    /// Pointer down and up are one frame apart, then the given number of frames (90 by default) run
    /// before the call returns.
    /// </summary>
    public static void Tap(GameObject target, int frames = 90)
    {
        EngineHost.PointerDown(target);
        EngineHost.RunFrames(1);
        EngineHost.PointerUp(target);
        EngineHost.PointerClick(target);
        EngineHost.RunFrames(frames);
    }

    public static void Escape()
    {
        EngineHost.SetKey(KeyCode.Escape, true);
        EngineHost.RunFrames(1);
        EngineHost.SetKey(KeyCode.Escape, false);
        EngineHost.RunFrames(60);
    }

    public static int Count(string asked)
    {
        return EngineHost.Asked().Count(a => a == asked);
    }
}

/// <summary>Stands in for the game's server at http://localhost/monsterfever/ (the XAMPP server in the editor).</summary>
sealed class LocalServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    public readonly List<string> requests = new List<string>();

    /// <summary>
    /// The loop serves one request at a time and records it as method, raw URL and body; the list
    /// is locked because the loop adds to it from a pool thread. Closing the listener makes
    /// GetContext throw, which ends the loop.
    /// </summary>
    public LocalServer(Func<HttpListenerRequest, string, (int status, byte[] body)> respond)
    {
        listener.Prefixes.Add("http://localhost/monsterfever/");
        listener.Start();
        Task.Run(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                lock (requests) requests.Add(context.Request.HttpMethod + " " + context.Request.RawUrl + " " + body);
                var (status, bytes) = respond(context.Request, body);
                context.Response.StatusCode = status;
                // Each connection is closed after its one answer.
                context.Response.KeepAlive = false;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        });
        // Switches the app to the localhost server config so its API URLs reach this listener.
        Config.instance.serverConfig = new XAMPPServerConfig();
    }

    public void Dispose() { listener.Close(); }
}
