// Stand-in for the Unity engine's assets: Resources (reading the project's Assets/Resources),
// TextAsset, Texture/Texture2D (PNG), AudioClip (WAV), AudioSource, AssetBundle (a zip of asset
// files) and CanvasGroup.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }

        public string text { get { return new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF'); } }
    }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture
    {
        /// <summary>A texture from PNG bytes, or null when they are not a PNG image.</summary>
        internal static Texture2D FromPng(string name, byte[] bytes)
        {
            byte[] signature = { 0x89, (byte)'P', (byte)'N', (byte)'G' };
            if (bytes == null || bytes.Length < 24 || !bytes.Take(4).SequenceEqual(signature)) return null;
            // Unlike Unity's Texture2D, only the width and height from the PNG header are kept
            // here; no pixel data is decoded.
            return new Texture2D { name = name, width = BigEndian(bytes, 16), height = BigEndian(bytes, 20) };
        }

        static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }
    }

    public class AudioClip : Object
    {
        /// <summary>A clip from WAV bytes, or null when they are not a WAV file.</summary>
        internal static AudioClip FromWav(string name, byte[] bytes)
        {
            bool isWav = bytes != null && bytes.Length >= 12 && Encoding.ASCII.GetString(bytes, 0, 4) == "RIFF" && Encoding.ASCII.GetString(bytes, 8, 4) == "WAVE";
            return isWav ? new AudioClip { name = name } : null;
        }
    }

    internal static class AssetFile
    {
        internal static Object Load(string path, byte[] bytes)
        {
            string name = Path.GetFileNameWithoutExtension(path);
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".png": return Texture2D.FromPng(name, bytes);
                case ".wav": return AudioClip.FromWav(name, bytes);
                default: return new TextAsset { name = name, bytes = bytes };
            }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The asset at Assets/Resources/path with any extension, or null.</summary>
        public static Object Load(string path)
        {
            lock (loaded)
            {
                if (!loaded.TryGetValue(path, out var asset))
                {
                    var dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
                    var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault() : null;
                    asset = file == null ? null : AssetFile.Load(file, File.ReadAllBytes(file));
                    loaded[path] = asset;
                }
                return asset;
            }
        }

    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        /// <summary>A bundle from zip bytes whose entries are the asset files, or null.</summary>
        internal static AssetBundle FromZip(byte[] bytes)
        {
            try
            {
                var bundle = new AssetBundle();
                using (var zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read))
                {
                    foreach (var entry in zip.Entries.Where(e => e.Length > 0))
                    {
                        using (var stream = entry.Open())
                        using (var copy = new MemoryStream())
                        {
                            stream.CopyTo(copy);
                            bundle.files[entry.FullName.ToLowerInvariant()] = copy.ToArray();
                        }
                    }
                }
                return bundle;
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        public string[] GetAllAssetNames() { return files.Keys.ToArray(); }

        public Object LoadAsset(string name)
        {
            return name != null && files.TryGetValue(name.ToLowerInvariant(), out var bytes) ? AssetFile.Load(name, bytes) : null;
        }

        /// <summary>
        /// The flag is ignored: this stub only forgets the stored files, whereas Unity's
        /// Unload(true) also destroys objects already loaded from the bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { files.Clear(); }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            // This plays no audio; it only passes "PlayOneShot" and the clip name, or "null", to
            // EngineHost.Ask, while Unity plays the clip.
            EngineHost.Ask("PlayOneShot " + (clip == null ? "null" : clip.name));
        }
    }

    public sealed class CanvasGroup : Component
    {
        public float alpha = 1f;
    }
}
