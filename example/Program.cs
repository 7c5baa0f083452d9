// The start: loads BaseScene as the engine would, runs frames, and reads commands on standard input:
//   click <name> [index]   tap the object of that name (the index-th of that name, from 0)
//   hold <name> [index]    press it for a second (long press), then release
//   escape                 press the back key
//   frames <n>             run n frames
//   screen                 print the screen
// After each command it runs the frames the app needs, then prints what a person would see and
// what the stand-ins were asked. It ends at the end of its input, or when the app quits.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const int FramesPerCommand = 90;
    static int askedShown;

    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        SceneBuilders.RegisterAll();
        SceneManager.LoadScene("BaseScene");
        EngineHost.RunUntil(() => false, FramesPerCommand);
        PrintScreen();

        string line;
        while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line);
            if (!Run(words)) continue;
            EngineHost.RunUntil(() => false, FramesPerCommand);
            PrintScreen();
        }
    }

    static bool Run(string[] words)
    {
        int index = words.Length > 2 && int.TryParse(words[2], out var i) ? i : 0;
        switch (words[0])
        {
            case "click":
            case "hold":
                var target = words.Length > 1 ? Find(words[1], index) : null;
                if (target == null)
                {
                    Console.WriteLine("No visible object named " + (words.Length > 1 ? words[1] : "?") + " #" + index);
                    return false;
                }
                EngineHost.PointerDown(target);
                EngineHost.RunFrames(words[0] == "hold" ? 60 : 1);
                EngineHost.PointerUp(target);
                EngineHost.PointerClick(target);
                return true;
            case "escape":
                EngineHost.SetKey(KeyCode.Escape, true);
                EngineHost.RunFrames(1);
                EngineHost.SetKey(KeyCode.Escape, false);
                return true;
            case "frames":
                EngineHost.RunUntil(() => false, words.Length > 1 && int.TryParse(words[1], out var n) ? n : 1);
                PrintScreen();
                return false;
            case "screen":
                PrintScreen();
                return false;
            default:
                Console.WriteLine("Commands: click <name> [index], hold <name> [index], escape, frames <n>, screen");
                return false;
        }
    }

    static IEnumerable<GameObject> Visible()
    {
        return SceneManager.GetAllScenes().SelectMany(s => s.GetRootGameObjects()).SelectMany(Visible);
    }

    static IEnumerable<GameObject> Visible(GameObject go)
    {
        var group = go.GetComponent<CanvasGroup>();
        if (!go.activeInHierarchy || (group != null && group.alpha <= 0)) yield break;
        yield return go;
        foreach (Transform child in go.transform)
        {
            foreach (var descendant in Visible(child.gameObject)) yield return descendant;
        }
    }

    static GameObject Find(string name, int index)
    {
        return Visible().Where(go => go.name == name).Skip(index).FirstOrDefault();
    }

    static void PrintScreen()
    {
        Console.WriteLine("== scenes: " + string.Join(", ", SceneManager.GetAllScenes().Select(s => s.name)));
        foreach (var go in Visible())
        {
            var parts = new List<string>();
            if (go.GetComponents<Component>().Any(c => c is UnityEngine.EventSystems.IPointerClickHandler)) parts.Add("[tap]");
            foreach (var text in go.GetComponents<Text>().Where(t => t.enabled && t.text != string.Empty)) parts.Add(text.text.Replace("\n", " | "));
            foreach (var image in go.GetComponents<RawImage>().Where(r => r.texture != null)) parts.Add("(image " + image.texture.name + ")");
            if (parts.Count > 0) Console.WriteLine("  " + go.name + ": " + string.Join(" ", parts));
        }
        var asked = EngineHost.Asked();
        foreach (var what in asked.Skip(askedShown)) Console.WriteLine("  asked: " + what);
        askedShown = asked.Count;
    }
}
