using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helper for resource loading
/// </summary>
public static class ResourceHelper
{
    /// <summary>
    /// Load text file from Resources folder
    /// </summary>
    public static string LoadText(string path)
    {
        string result = string.Empty;
        // The path is relative to a Resources folder, without the file extension. A missing or
        // non-text asset yields an empty string, never null.
        TextAsset textAsset = Resources.Load(path) as TextAsset;
        if (textAsset != null)
        {
            result = textAsset.text;
        }

        return result;
    }

    /// <summary>
    /// Load text file content line by line from Resources folder
    /// </summary>
    public static List<string> LoadTextLineList(string path)
    {
        List<string> result = new List<string>();
        // A missing or non-text asset yields an empty list.
        TextAsset textAsset = Resources.Load(path) as TextAsset;
        if (textAsset != null)
        {
            result = textAsset.text.SplitLineList();
        }

        return result;
    }
}
