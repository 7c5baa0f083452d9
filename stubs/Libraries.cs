// Stand-ins for the outside script libraries: MiniJSON (handing on to System.Text.Json), DOTween
// (tweens run over the engine's frames) and a uGUI infinite-scroll script (InfiniteScroll).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace MiniJSON
{
    public static class Json
    {
        /// <summary>Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, numbers long or double; null on bad JSON.</summary>
        public static object Deserialize(string json)
        {
            try
            {
                using (var document = JsonDocument.Parse(json))
                {
                    return Convert(document.RootElement);
                }
            }
            catch (Exception e) when (e is JsonException || e is ArgumentNullException)
            {
                return null;
            }
        }

        static object Convert(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    return element.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array:
                    return element.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.TryGetInt64(out var integer) ? (object)integer : element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }

        public static string Serialize(object obj)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                {
                    Write(writer, obj);
                }
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        static void Write(Utf8JsonWriter writer, object value)
        {
            switch (value)
            {
                case null:
                    writer.WriteNullValue();
                    break;
                case string s:
                    writer.WriteStringValue(s);
                    break;
                case bool b:
                    writer.WriteBooleanValue(b);
                    break;
                case IDictionary dictionary:
                    writer.WriteStartObject();
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        writer.WritePropertyName(entry.Key.ToString());
                        Write(writer, entry.Value);
                    }
                    writer.WriteEndObject();
                    break;
                case IEnumerable list:
                    writer.WriteStartArray();
                    foreach (var item in list) Write(writer, item);
                    writer.WriteEndArray();
                    break;
                case float f:
                    writer.WriteNumberValue(f);
                    break;
                case double d:
                    writer.WriteNumberValue(d);
                    break;
                // A char is primitive, so it is written as its code number, where MiniJSON writes
                // a one-letter string. A decimal is not primitive and falls to the default case as
                // a string, where MiniJSON writes a number.
                case IConvertible number when value.GetType().IsPrimitive:
                    writer.WriteNumberValue(number.ToInt64(CultureInfo.InvariantCulture));
                    break;
                default:
                    writer.WriteStringValue(value.ToString());
                    break;
            }
        }
    }
}

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public delegate void TweenCallback();

    public enum Ease { Linear, OutQuad }

    public abstract class Tween
    {
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;

        /// <summary>Advances by dt; returns the time left over once finished, or -1 while running.</summary>
        internal abstract float Step(float dt);
    }

    public sealed class Tweener : Tween
    {
        readonly DOGetter<float> getter;
        readonly DOSetter<float> setter;
        readonly float endValue, duration;
        float startValue, elapsed;
        bool started;

        internal Tweener(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal override float Step(float dt)
        {
            if (!started)
            {
                startValue = getter();
                started = true;
            }
            elapsed += dt;
            float t = duration <= 0 ? 1 : Math.Min(1, elapsed / duration);
            float eased = ease == Ease.Linear ? t : 1 - (1 - t) * (1 - t);
            setter(startValue + (endValue - startValue) * eased);
            return t < 1 ? -1 : elapsed - duration;
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> tweens = new List<Tween>();
        int index;

        public Sequence Append(Tween tween)
        {
            DOTween.active.Remove(tween);
            tweens.Add(tween);
            return this;
        }

        internal override float Step(float dt)
        {
            while (index < tweens.Count)
            {
                float rest = tweens[index].Step(dt);
                if (rest < 0) return -1;
                Engine.Call(() => tweens[index].onComplete?.Invoke());
                index++;
                dt = rest;
            }
            return dt;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        static DOTween()
        {
            Engine.reset += active.Clear;
            Engine.tick += () =>
            {
                foreach (var tween in active.ToList())
                {
                    if (tween.Step(Time.deltaTime) < 0) continue;
                    active.Remove(tween);
                    Engine.Call(() => tween.onComplete?.Invoke());
                }
            };
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            var tween = new Tweener(getter, setter, endValue, duration);
            active.Add(tween);
            return tween;
        }

        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            active.Add(sequence);
            return sequence;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }

        /// <summary>Tweens play from their creation, so this only confirms it.</summary>
        public static T Play<T>(this T tween) where T : Tween { return tween; }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween where it is; its OnComplete is not called.</summary>
        public static void Kill(this Tween tween) { DOTween.active.Remove(tween); }
    }
}

public interface IInfiniteScrollSetup
{
    void OnPostSetupItems();
}

/// <summary>
/// Lays out a column of items cloned from itemBase under this content object, raising onUpdateItem
/// with each item's number; as the content scrolls (its anchoredPosition.y grows), the item that
/// leaves the top is moved to the bottom and raised again with its new number.
/// </summary>
public class InfiniteScroll : UIBehaviour
{
    [Serializable]
    public class OnItemPositionChange : UnityEvent<int, GameObject> { }

    [SerializeField]
    RectTransform itemBase;

    [SerializeField]
    int instantiateItemCount = 9;

    public OnItemPositionChange onUpdateItem = new OnItemPositionChange();

    readonly List<RectTransform> items = new List<RectTransform>();
    int firstIndex;

    float itemHeight { get { return itemBase.sizeDelta.y; } }

    void Start()
    {
        for (int i = 0; i < instantiateItemCount; i++)
        {
            var item = Instantiate(itemBase);
            item.SetParent(transform, false);
            item.anchoredPosition = new Vector2(0, -itemHeight * i);
            items.Add(item);
            onUpdateItem.Invoke(i, item.gameObject);
        }
        foreach (var setup in GetComponents<IInfiniteScrollSetup>()) setup.OnPostSetupItems();
    }

    void Update()
    {
        float scrolled = ((RectTransform)transform).anchoredPosition.y;
        while (scrolled >= (firstIndex + 1) * itemHeight)
        {
            var item = items[0];
            items.RemoveAt(0);
            items.Add(item);
            Place(item, firstIndex + instantiateItemCount);
            firstIndex++;
        }
        while (firstIndex > 0 && scrolled < firstIndex * itemHeight)
        {
            var item = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            items.Insert(0, item);
            firstIndex--;
            Place(item, firstIndex);
        }
    }

    void Place(RectTransform item, int number)
    {
        item.anchoredPosition = new Vector2(0, -itemHeight * number);
        onUpdateItem.Invoke(number, item.gameObject);
    }
}
