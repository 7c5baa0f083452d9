// Stand-in for the Unity engine's player loop: scenes, messages (Awake, OnEnable, Start, Update,
// OnDisable, OnDestroy), coroutines, Invoke, Destroy at the end of the frame and Instantiate.
// Nothing here is Unity's code; it follows what the game's scripts expect of the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        public string name;
        public int buildIndex;
        public int handle;
        public bool isLoaded;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    internal sealed class CoroutineRunner
    {
        public MonoBehaviour owner;
        public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        public readonly Coroutine handle = new Coroutine();
        public object wait;
        public float resumeAt;
        public int yieldFrame;
        public bool yieldedAtEndOfFrame;
    }

    internal static class Engine
    {
        const BindingFlags DeclaredMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<KeyValuePair<string, Action>> builders = new List<KeyValuePair<string, Action>>();
        internal static List<SceneData> loadedScenes = new List<SceneData>();
        internal static SceneData activeScene;
        internal static SceneData dontDestroyScene;
        static SceneData buildingScene;
        static int handleCounter;

        static int deferDepth;
        static List<Component> deferred = new List<Component>();
        static readonly List<CoroutineRunner> coroutines = new List<CoroutineRunner>();
        static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
        static List<Object> pendingDestroy = new List<Object>();
        static List<KeyValuePair<string, LoadSceneMode>> pendingLoads = new List<KeyValuePair<string, LoadSceneMode>>();
        static bool inEndOfFrame;
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methodCache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        /// <summary>Stand-ins that update with the frames (DOTween, ads) hook in here.</summary>
        internal static event Action tick;
        internal static event Action reset;

        static Engine() { Reset(); }

        internal static SceneData sceneForNewObjects { get { return buildingScene ?? activeScene; } }

        internal static void Reset()
        {
            foreach (var scene in loadedScenes.Concat(new[] { dontDestroyScene }).Where(s => s != null))
            {
                foreach (var go in scene.roots.SelectMany(Subtree).ToList())
                {
                    go.isDestroyed = true;
                    go.components.ForEach(c => c.isDestroyed = true);
                }
            }
            builders.Clear();
            loadedScenes = new List<SceneData>();
            activeScene = NewScene("Untitled", -1);
            dontDestroyScene = new SceneData { name = "DontDestroyOnLoad", buildIndex = -1, isLoaded = true, handle = ++handleCounter };
            buildingScene = null;
            deferDepth = 0;
            deferred = new List<Component>();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroy = new List<Object>();
            pendingLoads = new List<KeyValuePair<string, LoadSceneMode>>();
            reset?.Invoke();
        }

        static SceneData NewScene(string name, int buildIndex)
        {
            var scene = new SceneData { name = name, buildIndex = buildIndex, isLoaded = true, handle = ++handleCounter };
            loadedScenes.Add(scene);
            return scene;
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
            {
                foreach (var descendant in Subtree(child.gameObject)) yield return descendant;
            }
        }

        // ------------------------------------------------------------------ frames

        internal static void RunFrame()
        {
            Time.Advance();
            var loads = pendingLoads;
            pendingLoads = new List<KeyValuePair<string, LoadSceneMode>>();
            loads.ForEach(aLoad => Load(aLoad.Key, aLoad.Value));

            foreach (var behaviour in LiveBehaviours())
            {
                if (behaviour.awoken && !behaviour.started && behaviour.isActiveAndEnabled)
                {
                    behaviour.started = true;
                    // Start's return value is discarded, so the body of an IEnumerator Start never
                    // runs here, whereas Unity runs such a Start as a coroutine.
                    SendMessage(behaviour, "Start");
                }
            }
            foreach (var behaviour in LiveBehaviours())
            {
                if (behaviour.started && behaviour.isActiveAndEnabled) SendMessage(behaviour, "Update");
            }
            // The frame steps here include no FixedUpdate or LateUpdate pass, both of which are
            // part of Unity's player loop.
            RunInvokes();
            RunCoroutines(false);
            tick?.Invoke();
            RunCoroutines(true);
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy;
                pendingDestroy = new List<Object>();
                DestroyNow(list);
            }
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            return loadedScenes.Concat(new[] { dontDestroyScene })
                .SelectMany(s => s.roots.ToList()).SelectMany(Subtree)
                .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        // ------------------------------------------------------------------ messages

        static MethodInfo FindMethod(Type type, string name)
        {
            var key = new KeyValuePair<Type, string>(type, name);
            if (!methodCache.TryGetValue(key, out var method))
            {
                for (var t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(DeclaredMembers).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
                }
                methodCache[key] = method;
            }
            return method;
        }

        internal static bool SendMessage(Component component, string name)
        {
            var method = FindMethod(component.GetType(), name);
            if (method == null) return false;
            Call(() => method.Invoke(component, null));
            return true;
        }

        /// <summary>Runs game code; an exception is logged as LogType.Exception and the frame goes on.</summary>
        internal static void Call(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
            }
        }

        static void Awaken(Component component)
        {
            if (component.awoken || component.isDestroyed) return;
            component.awoken = true;
            if (component is MonoBehaviour) SendMessage(component, "Awake");
            if (component is Behaviour behaviour && behaviour.enabled && component.gameObject.activeInHierarchy)
            {
                SetEnabled(behaviour, true);
            }
        }

        internal static void SetEnabled(Behaviour behaviour, bool value)
        {
            if (behaviour.enableNotified == value || behaviour.isDestroyed) return;
            behaviour.enableNotified = value;
            if (behaviour is MonoBehaviour) SendMessage(behaviour, value ? "OnEnable" : "OnDisable");
        }

        internal static void ComponentAdded(Component component)
        {
            if (deferDepth > 0) deferred.Add(component);
            else if (component.gameObject.activeInHierarchy) Awaken(component);
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            foreach (var component in go.components.ToList())
            {
                if (active)
                {
                    if (!component.awoken)
                    {
                        if (!deferred.Contains(component)) Awaken(component);
                    }
                    else if (component is Behaviour behaviour && behaviour.enabled)
                    {
                        SetEnabled(behaviour, true);
                    }
                }
                else
                {
                    if (component is Behaviour behaviour) SetEnabled(behaviour, false);
                    if (component is MonoBehaviour mono) StopCoroutines(mono);
                }
            }
            foreach (var child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
            }
        }

        static void EndDefer()
        {
            if (--deferDepth > 0) return;
            var list = deferred;
            deferred = new List<Component>();
            foreach (var component in list)
            {
                if (!component.isDestroyed && component.gameObject.activeInHierarchy) Awaken(component);
            }
        }

        // ------------------------------------------------------------------ scenes

        internal static void RequestLoad(string name, LoadSceneMode mode)
        {
            pendingLoads.Add(new KeyValuePair<string, LoadSceneMode>(name, mode));
        }

        static void Load(string name, LoadSceneMode mode)
        {
            int index = builders.FindIndex(b => b.Key == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                var roots = loadedScenes.SelectMany(s => s.roots).ToList();
                loadedScenes.ForEach(s => s.isLoaded = false);
                loadedScenes.Clear();
                DestroyNow(roots.Cast<Object>().ToList());
                Time.levelLoadTime = Time.time;
            }
            var scene = NewScene(name, index);
            if (mode == LoadSceneMode.Single || !activeScene.isLoaded) activeScene = scene;
            buildingScene = scene;
            deferDepth++;
            try
            {
                Call(builders[index].Value);
            }
            finally
            {
                buildingScene = null;
                EndDefer();
            }
        }

        internal static bool Unload(SceneData scene)
        {
            if (!loadedScenes.Remove(scene)) return false;
            scene.isLoaded = false;
            pendingDestroy.AddRange(scene.roots);
            if (activeScene == scene) activeScene = loadedScenes.FirstOrDefault() ?? NewScene("Untitled", -1);
            return true;
        }

        internal static void MoveToDontDestroyOnLoad(GameObject root)
        {
            if (root.sceneData == dontDestroyScene) return;
            root.sceneData?.roots.Remove(root);
            root.sceneData = dontDestroyScene;
            dontDestroyScene.roots.Add(root);
        }

        // ------------------------------------------------------------------ destroy

        internal static void Destroy(Object obj, bool immediate)
        {
            if (obj == null) return;
            if (immediate) DestroyNow(new List<Object> { obj });
            else pendingDestroy.Add(obj);
        }

        static void DestroyNow(List<Object> objects)
        {
            var tops = objects.OfType<GameObject>().Where(go => !go.isDestroyed).ToList();
            var gameObjects = tops.SelectMany(Subtree).Distinct().ToList();
            var components = gameObjects.SelectMany(go => go.components)
                .Concat(objects.OfType<Component>()).Where(c => !c.isDestroyed).Distinct().ToList();
            foreach (var component in components)
            {
                if (component is Behaviour behaviour) SetEnabled(behaviour, false);
            }
            foreach (var component in components)
            {
                if (component.awoken && !component.isDestroyed) SendMessage(component, "OnDestroy");
            }
            foreach (var component in components)
            {
                component.isDestroyed = true;
                if (!gameObjects.Contains(component.gameObject)) component.gameObject.components.Remove(component);
            }
            foreach (var go in gameObjects) go.isDestroyed = true;
            foreach (var go in tops)
            {
                var parent = go.transform.parentRef;
                if (parent != null) parent.children.Remove(go.transform);
                else go.sceneData?.roots.Remove(go);
            }
        }

        // ------------------------------------------------------------------ instantiate

        internal static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            map = map ?? new Dictionary<Object, Object>();
            deferDepth++;
            try
            {
                var clone = CloneTree(original, null, map);
                foreach (var pair in map.ToList())
                {
                    if (pair.Key is Component source) CopyFields(source, pair.Value, map);
                }
                clone.name = original.name + "(Clone)";
                return clone;
            }
            finally
            {
                EndDefer();
            }
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name, parent == null ? sceneForNewObjects : null);
            go.activeSelfValue = original.activeSelfValue;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (var component in original.components.Skip(1).Where(c => !c.isDestroyed))
            {
                var copy = (Component)Activator.CreateInstance(component.GetType(), true);
                copy.gameObjectRef = go;
                go.components.Add(copy);
                deferred.Add(copy);
                map[component] = copy;
            }
            if (parent != null)
            {
                go.transform.parentRef = parent;
                parent.children.Add(go.transform);
            }
            foreach (var child in original.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        internal static bool IsSerialized(FieldInfo field)
        {
            return !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(field.FieldType)
                && (field.IsPublic || field.IsDefined(typeof(SerializeField), false));
        }

        static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (var type = source.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(DeclaredMembers).Where(IsSerialized))
                {
                    field.SetValue(target, MapValue(field.GetValue(source), map));
                }
            }
        }

        internal static object MapValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object obj:
                    return map.TryGetValue(obj, out var mapped) ? mapped : obj;
                case UnityEventBase unityEvent:
                    return unityEvent.CloneMapped(map);
                case Array array:
                    var arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) arrayCopy.SetValue(MapValue(array.GetValue(i), map), i);
                    return arrayCopy;
                case IList list when value.GetType().IsGenericType:
                    var listCopy = (IList)Activator.CreateInstance(value.GetType());
                    foreach (var item in list) listCopy.Add(MapValue(item, map));
                    return listCopy;
                default:
                    // Any other value keeps its reference, so a clone shares [Serializable] class
                    // instances and non-readonly public dictionaries with the original. Unity's
                    // Instantiate instead copies serializable classes by value and leaves
                    // unserialized fields as the constructor set them.
                    return value;
            }
        }

        internal static FieldInfo FindField(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(name, DeclaredMembers);
                if (field != null) return field;
            }
            throw new MissingFieldException(type.Name, name);
        }

        // ------------------------------------------------------------------ coroutines and Invoke

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var runner = new CoroutineRunner { owner = owner };
            runner.stack.Push(routine);
            Step(runner);
            if (!runner.handle.done) coroutines.Add(runner);
            return runner.handle;
        }

        static void Step(CoroutineRunner runner)
        {
            while (runner.stack.Count > 0)
            {
                var top = runner.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!moved)
                {
                    runner.stack.Pop();
                    continue;
                }
                var yielded = top.Current;
                if (yielded is IEnumerator nested && !(yielded is CustomYieldInstruction))
                {
                    runner.stack.Push(nested);
                    continue;
                }
                runner.wait = yielded;
                runner.yieldFrame = Time.frameCount;
                runner.yieldedAtEndOfFrame = inEndOfFrame;
                if (yielded is WaitForSeconds wait) runner.resumeAt = Time.time + wait.seconds;
                return;
            }
            runner.handle.done = true;
        }

        static bool IsReady(CoroutineRunner runner, bool endOfFrame)
        {
            switch (runner.wait)
            {
                case WaitForEndOfFrame _:
                    return endOfFrame && (!runner.yieldedAtEndOfFrame || Time.frameCount > runner.yieldFrame);
                case WaitForSeconds _:
                    return !endOfFrame && Time.time >= runner.resumeAt;
                case CustomYieldInstruction instruction:
                    bool keepWaiting = true;
                    if (!endOfFrame) Call(() => keepWaiting = instruction.keepWaiting);
                    return !keepWaiting;
                case Coroutine coroutine:
                    return !endOfFrame && coroutine.done;
                default:
                    // Any other yielded value, null included, resumes on the next frame whatever
                    // it is, whereas Unity waits, for example, until a yielded AsyncOperation
                    // completes.
                    return !endOfFrame && Time.frameCount > runner.yieldFrame;
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            inEndOfFrame = endOfFrame;
            foreach (var runner in coroutines.ToList())
            {
                if (runner.handle.done) continue;
                if (runner.owner.isDestroyed || !runner.owner.gameObject.activeInHierarchy) runner.handle.done = true;
                else if (IsReady(runner, endOfFrame)) Step(runner);
            }
            coroutines.RemoveAll(r => r.handle.done);
            inEndOfFrame = false;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            coroutines.Where(r => r.owner == owner).ToList().ForEach(r => r.handle.done = true);
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float delay)
        {
            invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(owner, new KeyValuePair<string, float>(methodName, Time.time + delay)));
        }

        internal static void CancelInvoke(MonoBehaviour owner, string methodName)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.Key, owner) && i.Value.Key == methodName);
        }

        static void RunInvokes()
        {
            foreach (var entry in invokes.Where(i => i.Value.Value <= Time.time).ToList())
            {
                invokes.Remove(entry);
                var owner = entry.Key;
                if (owner.isDestroyed) continue;
                var method = FindMethod(owner.GetType(), entry.Value.Key);
                if (method == null) Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + entry.Value.Key + " couldn't be called.");
                else Call(() => method.Invoke(owner, null));
            }
        }
    }
}
