// Stand-in for the Unity engine: UI widgets, events, scene loading, pointer events and analytics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) { listeners.Add(call); }
        public void Invoke() { foreach (Action a in listeners.ToList()) a(); }

        /// <summary>A copy whose listeners point at the copies of their targets.</summary>
        internal UnityEvent Remap(Dictionary<object, object> map)
        {
            var copy = new UnityEvent();
            foreach (Action a in listeners)
                copy.listeners.Add(a.Target != null && map.TryGetValue(a.Target, out object t)
                    ? (Action)Delegate.CreateDelegate(typeof(Action), t, a.Method) : a);
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        public float maxValue = 1;
        public bool interactable = true;
        public float value;
        /// <summary>
        /// Clamps to 0..maxValue and ignores sendCallback; Unity's Slider clamps to
        /// minValue..maxValue and fires onValueChanged when sendCallback is true.
        /// </summary>
        public void Set(float input, bool sendCallback) { value = Math.Clamp(input, 0, maxValue); }
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame, through the builder that the host registered.</summary>
        public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Only prints the event; Unity sends it to the analytics service.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Console.WriteLine("Analytics: " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
    }
}
