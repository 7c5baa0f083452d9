// Stand-in for the Unity engine's Debug, Application, Time, Input, Screen, Cursor, SystemInfo,
// Caching, Profiler and PlayerPrefs. Values report this machine or the host's settings; time
// advances a fixed step per frame (one over the target frame rate, 60 when none is set).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Debug
    {
        /// <summary>
        /// Log listeners get an empty stack trace here for Log, LogWarning and LogError, where
        /// Unity hands them the caller's trace. Output goes to standard error, not to an editor
        /// console.
        /// </summary>
        public static void Log(object message) { Write(LogType.Log, message, string.Empty); }

        public static void LogWarning(object message) { Write(LogType.Warning, message, string.Empty); }

        public static void LogError(object message) { Write(LogType.Error, message, string.Empty); }

        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().FullName + ": " + exception.Message, exception.StackTrace ?? string.Empty);
        }

        static void Write(LogType type, object message, string stackTrace)
        {
            string condition = message == null ? "Null" : message.ToString();
            Console.Error.WriteLine(type == LogType.Log ? condition : type + ": " + condition);
            Application.RaiseLog(condition, stackTrace, type);
        }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, LinuxEditor }

    public enum SystemLanguage { English, Japanese, Korean, Chinese, French, German, Spanish, Unknown }

    public enum ThreadPriority { Low, Normal }

    public static class Application
    {
        public static event LogCallback logMessageReceivedThreaded;

        internal static bool quitRequested;

        static Application() { Engine.reset += () => { logMessageReceivedThreaded = null; quitRequested = false; targetFrameRate = -1; }; }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
        }

        /// <summary>The project's Assets folder: the nearest one above the working directory or the program.</summary>
        public static string dataPath { get; } = FindAssets();

        static string FindAssets()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    if (Directory.Exists(Path.Combine(dir.FullName, "Assets"))) return Path.Combine(dir.FullName, "Assets");
                }
            }
            return Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        }

        public static string persistentDataPath
        {
            get
            {
                // This is a fixed "unity3d" folder under the local application data, created on
                // every read. Unity's path holds the company and product names instead.
                var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity3d");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        public static string temporaryCachePath { get { return Path.GetTempPath().TrimEnd('/'); } }

        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsEditor;
                return RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXEditor : RuntimePlatform.LinuxEditor;
            }
        }

        public static bool isEditor { get { return true; } }
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return false; } }
        public static bool isConsolePlatform { get { return false; } }
        public static bool isWebPlayer { get { return false; } }
        public static bool genuineCheckAvailable { get { return false; } }
        public static string absoluteURL { get { return string.Empty; } }
        public static string srcValue { get { return string.Empty; } }
        public static int streamedBytes { get { return 0; } }
        public static bool webSecurityEnabled { get { return false; } }
        public static string webSecurityHostUrl { get { return string.Empty; } }
        /// <summary>
        /// This gives a fixed text, unlike Unity, which reports its real version number.
        /// </summary>
        public static string unityVersion { get { return "stand-in"; } }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;

        public static SystemLanguage systemLanguage
        {
            // The language is read from the current culture's English name: "English (United
            // States)" gives English. Any culture outside this short enum gives Unknown. Unity
            // reads the system language instead.
            get { return Enum.TryParse(CultureInfo.CurrentCulture.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown; }
        }

        /// <summary>
        /// Nothing is opened, unlike Unity; the URL is only recorded for the host.
        /// </summary>
        public static void OpenURL(string url)
        {
            EngineHost.Ask("OpenURL " + url);
        }

        public static void Quit()
        {
            // Unity ignores Quit in the editor. This stub sets the flag and records the request
            // instead.
            quitRequested = true;
            EngineHost.Ask("Quit");
        }
    }

    public static class Time
    {
        internal static float levelLoadTime;

        static Time() { Engine.reset += () => { frameCount = 0; time = unscaledTime = realtimeSinceStartup = unscaledDeltaTime = levelLoadTime = 0; timeScale = 1; }; }

        internal static void Advance()
        {
            // Time advances by a fixed step per frame rather than by measured time as in Unity. A
            // target frame rate of 30 gives 1/30 s per frame, and none gives 1/60.
            // realtimeSinceStartup follows the same step rather than the wall clock.
            // maximumDeltaTime and captureFramerate are never applied.
            float step = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            unscaledDeltaTime = step;
            unscaledTime += step;
            realtimeSinceStartup += step;
            time += step * timeScale;
            frameCount++;
        }

        public static int frameCount { get; private set; }
        public static int renderedFrameCount { get { return frameCount; } }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
        /// <summary>
        /// No smoothing is done; this is just deltaTime.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 1f / 3;
        public static int captureFramerate { get; set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        internal static readonly Dictionary<KeyCode, int> downFrames = new Dictionary<KeyCode, int>();
        internal static readonly bool[] mouseButtons = new bool[3];
        static readonly string[] axes = { "Horizontal", "Vertical", "Mouse X", "Mouse Y", "Mouse ScrollWheel" };

        static Input() { Engine.reset += () => { heldKeys.Clear(); downFrames.Clear(); Array.Clear(mouseButtons, 0, 3); }; }

        /// <summary>True only during the frame in which the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) { return downFrames.TryGetValue(key, out var frame) && frame == Time.frameCount; }

        public static bool GetMouseButton(int button) { return mouseButtons[button]; }

        /// <summary>The host delivers no pointer motion, so every known axis rests at 0.</summary>
        public static float GetAxis(string axisName)
        {
            if (!axes.Contains(axisName)) throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            return 0f;
        }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;

        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }

    public static class Screen
    {
        static Resolution current;

        static Screen() { Engine.reset += () => SetResolution(640, 960, false); SetResolution(640, 960, false); }

        /// <summary>The host's window size (640 x 960 until the host sets another).</summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            current = new Resolution { width = width, height = height, refreshRate = 60 };
            fullScreen = fullscreen;
        }

        public static int width { get { return current.width; } }
        public static int height { get { return current.height; } }
        public static Resolution currentResolution { get { return current; } }
        public static Resolution[] resolutions { get { return new[] { current }; } }
        public static bool fullScreen { get; set; }
        /// <summary>
        /// This is a fixed value, not the display's real density as Unity reports it.
        /// </summary>
        public static float dpi { get { return 96f; } }
        public static ScreenOrientation orientation { get { return width > height ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait; } }
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static int sleepTimeout { get; set; } = -2;
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public enum NPOTSupport { None, Restricted, Full }

    /// <summary>This machine, with no graphics device (the engine runs without a renderer).</summary>
    public static class SystemInfo
    {
        /// <summary>
        /// This gives the OS architecture, such as X64, not a device model as in Unity.
        /// processorType below likewise gives the process architecture, not the processor's name.
        /// </summary>
        public static string deviceModel { get { return RuntimeInformation.OSArchitecture.ToString(); } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static string graphicsDeviceVendor { get { return string.Empty; } }
        public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static int maxTextureSize { get { return 0; } }
        public static NPOTSupport npotSupport { get { return NPOTSupport.None; } }
        public static int supportedRenderTargetCount { get { return 0; } }
        public static bool supports3DTextures { get { return false; } }
        public static bool supportsAccelerometer { get { return false; } }
        public static bool supportsComputeShaders { get { return false; } }
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsImageEffects { get { return false; } }
        public static bool supportsInstancing { get { return false; } }
        public static bool supportsLocationService { get { return false; } }
        public static bool supportsRenderTextures { get { return false; } }
        public static bool supportsRenderToCubemap { get { return false; } }
        public static bool supportsShadows { get { return false; } }
        public static bool supportsSparseTextures { get { return false; } }
        public static bool supportsStencil { get { return false; } }
        public static bool supportsVibration { get { return false; } }
    }

    /// <summary>Downloads are not kept between runs: nothing is occupied, the free disk is the temp folder's.</summary>
    public static class Caching
    {
        public static bool enabled { get { return true; } }
        public static bool ready { get { return true; } }
        /// <summary>
        /// Always 0, unlike Unity, which counts its cache.
        /// </summary>
        public static long spaceOccupied { get { return 0; } }
        public static long maximumAvailableDiskSpace { get { return new DriveInfo(Path.GetTempPath()).AvailableFreeSpace; } }
        public static long spaceFree { get { return maximumAvailableDiskSpace - spaceOccupied; } }
        public static int expirationDelay { get; set; } = 150 * 24 * 60 * 60;
    }

    /// <summary>No profiler runs here; the memory figures are the .NET runtime's.</summary>
    public static class Profiler
    {
        public static bool enabled { get; set; }
        public static bool enableBinaryLog { get; set; }
        public static string logFile { get; set; } = string.Empty;
        /// <summary>
        /// This is false, yet the memory figures below are live .NET runtime counts rather than
        /// Unity's.
        /// </summary>
        public static bool supported { get { return false; } }
        public static long usedHeapSize { get { return GC.GetTotalMemory(false); } }
        public static long GetMonoHeapSize() { return GC.GetGCMemoryInfo().HeapSizeBytes; }
        public static long GetMonoUsedSize() { return GC.GetTotalMemory(false); }
        public static long GetTotalAllocatedMemory() { return GC.GetTotalAllocatedBytes(); }
        public static long GetTotalReservedMemory() { return Environment.WorkingSet; }
        public static long GetTotalUnusedReservedMemory() { return Math.Max(0, Environment.WorkingSet - GC.GetTotalMemory(false)); }
    }

    /// <summary>
    /// Kept in memory; Save writes them to PlayerPrefs.json under persistentDataPath, which the next
    /// start reads. After the host's Reset they are kept in memory alone, and no file is read or written.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Unity keeps these in the registry or a plist. This stub uses a JSON file.
        /// </summary>
        static string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, object> loaded;

        static Dictionary<string, object> values { get { return loaded ??= Load(); } }

        static Dictionary<string, object> Load()
        {
            var result = new Dictionary<string, object>();
            if (file == null || !File.Exists(file)) return result;
            foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
            {
                // Numbers are read back with GetInt32, so only the int and string values of SetInt
                // and SetString come back from the file.
                result[pair.Key] = pair.Value.ValueKind == JsonValueKind.Number ? pair.Value.GetInt32() : (object)pair.Value.GetString();
            }
            return result;
        }

        internal static void KeepInMemory()
        {
            file = null;
            loaded = new Dictionary<string, object>();
        }

        static T Get<T>(string key, T defaultValue)
        {
            lock (values) return values.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
        }

        static void Set(string key, object value) { lock (values) values[key] = value; }

        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void DeleteKey(string key) { lock (values) values.Remove(key); }

        public static void Save()
        {
            lock (values) if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }
}
