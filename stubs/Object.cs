// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform). Messages, activation, destruction and cloning run
// through Engine.cs as Unity runs them in the editor's play mode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool isDestroyed;
        string objectName = string.Empty;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.isDestroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Engine.Destroy(obj, false); }

        public static void DestroyImmediate(Object obj) { Engine.Destroy(obj, true); }

        public static void DontDestroyOnLoad(Object obj)
        {
            // Passing a Component here throws on the cast to GameObject. Unity also accepts a
            // component and keeps its GameObject's whole hierarchy.
            Engine.MoveToDontDestroyOnLoad(((GameObject)obj).transform.root.gameObject);
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return Engine.Clone(go, null);
            if (original is Component component)
            {
                var map = new Dictionary<Object, Object>();
                Engine.Clone(component.gameObject, map);
                return map[component];
            }
            // Any other kind of Object, such as a ScriptableObject or a material, throws here. A
            // null original throws a NullReferenceException from GetType. Unity copies any Object
            // and rejects null with an ArgumentException.
            throw new NotSupportedException("Instantiate of " + original.GetType().Name);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isPrefab;
        internal SceneData sceneData;

        public GameObject(string name) : this(name, Engine.sceneForNewObjects) { }

        internal GameObject(string name, SceneData scene)
        {
            this.name = name;
            // Every new GameObject here starts with a RectTransform, kept at index 0 where the
            // transform property reads it. In Unity a new GameObject gets a plain Transform.
            var rect = new RectTransform();
            rect.gameObjectRef = this;
            components.Add(rect);
            sceneData = scene;
            scene?.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelfValue || isDestroyed) return false;
                var parent = transform.parent;
                return parent != null ? parent.gameObject.activeInHierarchy : !isPrefab;
            }
        }

        public Scene scene { get { return new Scene(transform.root.gameObject.sceneData); } }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type0) == null) AddComponent(require.m_Type0);
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObjectRef = this;
            components.Add(component);
            Engine.ComponentAdded(component);
            return component;
        }

        public T GetComponent<T>() { return components.Where(c => !c.isDestroyed).OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.isDestroyed && type.IsInstanceOfType(c)); }

        public T[] GetComponents<T>() { return components.Where(c => !c.isDestroyed).OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            return Engine.Subtree(this).Where(go => go.activeInHierarchy || go == this)
                .SelectMany(go => go.GetComponents<T>()).ToArray();
        }

        /// <summary>
        /// Inactive GameObjects on the way up are searched as well. Unity's GetComponentInParent
        /// without includeInactive returns components only from active GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var behaviour in GetComponents<MonoBehaviour>())
            {
                received |= Engine.SendMessage(behaviour, methodName);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectRef;
        internal bool awoken;
        internal bool started;
        internal bool enableNotified;

        public GameObject gameObject { get { return gameObjectRef; } }

        public Transform transform { get { return gameObjectRef.transform; } }

        public override string name { get { return gameObjectRef.name; } set { gameObjectRef.name = value; } }

        public T GetComponent<T>() { return gameObjectRef.GetComponent<T>(); }

        public T[] GetComponents<T>() { return gameObjectRef.GetComponents<T>(); }

        public T GetComponentInChildren<T>() { return gameObjectRef.GetComponentInChildren<T>(); }

        public T GetComponentInParent<T>() { return gameObjectRef.GetComponentInParent<T>(); }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObjectRef.SendMessage(methodName, options);
        }
    }

    public class Behaviour : Component
    {
        [SerializeField]
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (awoken && gameObject.activeInHierarchy) Engine.SetEnabled(this, value);
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && !isDestroyed && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentRef; } set { SetParent(value); } }

        public Transform root { get { return parentRef == null ? this : parentRef.root; } }

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        /// <summary>
        /// worldPositionStays is ignored here because there are no positions to keep. In Unity,
        /// true keeps the world position by adjusting the local one.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            // No check stops a transform from taking one of its own descendants as its parent,
            // which Unity refuses.
            if (newParent == parentRef) return;
            var go = gameObject;
            bool was = go.activeInHierarchy;
            var oldScene = root.gameObject.sceneData;
            if (parentRef != null) parentRef.children.Remove(this);
            else oldScene?.roots.Remove(go);
            parentRef = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
                go.sceneData = null;
            }
            else
            {
                go.sceneData = oldScene;
                oldScene?.roots.Add(go);
            }
            if (was != go.activeInHierarchy) Engine.ActivationChanged(go, !was);
        }

        public void DetachChildren()
        {
            foreach (var child in children.ToList()) child.SetParent(null);
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;

        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
