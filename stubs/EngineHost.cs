// The host's controls over the Unity engine stand-in, in the place of the editor: used only by the
// example (the start) and the tests. They build scenes in code in the place of scene files, run
// frames, set [SerializeField] fields and persistent listeners as a scene file would, deliver
// typed input, and keep what the stand-ins were asked (URLs opened, sounds played, views tracked,
// ads shown, screenshots posted).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly List<string> asked = new List<string>();

        /// <summary>Drops every scene, object, builder, coroutine, preference and record.</summary>
        public static void Reset()
        {
            Engine.Reset();
            PlayerPrefs.KeepInMemory();
            lock (asked) asked.Clear();
        }

        /// <summary>What the stand-ins were asked, oldest first.</summary>
        public static List<string> Asked() { lock (asked) return asked.ToList(); }

        internal static void Ask(string what)
        {
            lock (asked) asked.Add(what);
            Debug.Log("[host] " + what);
        }

        public static bool quitRequested { get { return Application.quitRequested; } }

        /// <summary>Registers the code that builds a scene's objects, in the build settings' order.</summary>
        public static void RegisterScene(string sceneName, Action build)
        {
            Engine.builders.RemoveAll(b => b.Key == sceneName);
            Engine.builders.Add(new KeyValuePair<string, Action>(sceneName, build));
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Engine.RunFrame();
        }

        /// <summary>Runs frames until the condition holds, letting background work (HTTP) go on between them.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Engine.RunFrame();
                Thread.Sleep(1);
            }
            return condition();
        }

        /// <summary>Sets a field as the scene file would, public or [SerializeField], declared anywhere up the type.</summary>
        public static void SetField(object target, string fieldName, object value)
        {
            Engine.FindField(target.GetType(), fieldName).SetValue(target, value);
        }

        /// <summary>Adds a listener as the scene file would: a method of the target, called by name.</summary>
        public static void AddPersistentListener(UnityEventBase unityEvent, Object target, string methodName)
        {
            unityEvent.AddPersistentListener(target, methodName);
        }

        /// <summary>Makes the object an asset to Instantiate: out of every scene, it gets no messages.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.transform.SetParent(null);
            go.sceneData?.roots.Remove(go);
            go.sceneData = null;
            go.isPrefab = true;
            return go;
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (!held) Input.heldKeys.Remove(key);
            else if (Input.heldKeys.Add(key)) Input.downFrames[key] = Time.frameCount + 1;
        }

        public static bool PointerDown(GameObject target)
        {
            Input.mouseButtons[0] = true;
            return Deliver<IPointerDownHandler>(target, (h, d) => h.OnPointerDown(d));
        }

        public static bool PointerUp(GameObject target)
        {
            Input.mouseButtons[0] = false;
            return Deliver<IPointerUpHandler>(target, (h, d) => h.OnPointerUp(d));
        }

        public static bool PointerClick(GameObject target)
        {
            return Deliver<IPointerClickHandler>(target, (h, d) => h.OnPointerClick(d));
        }

        /// <summary>As the event system does: the nearest object up the hierarchy with a handler gets the event.</summary>
        static bool Deliver<T>(GameObject target, Action<T, PointerEventData> send)
        {
            if (target == null || !target.activeInHierarchy) return false;
            var data = new PointerEventData();
            for (var t = target.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.components.Where(c => c is T && !c.isDestroyed && (!(c is Behaviour b) || b.isActiveAndEnabled)).ToList();
                if (handlers.Count == 0) continue;
                handlers.ForEach(h => Engine.Call(() => send((T)(object)h, data)));
                return true;
            }
            return false;
        }
    }
}
