// Stand-in for Unity's UI (UnityEngine.UI), events (UnityEngine.Events) and pointer clicks (UnityEngine.EventSystems).
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
        public Color color = Color.black;
        public Font font;
    }

    public class Button : Component, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
        /// <summary>
        /// Only interactable is checked here; Unity's Button also ignores clicks that are not the
        /// left button or that arrive while it is disabled.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (interactable) onClick.Invoke();
        }
    }

    public class InputField : Component { public string text = ""; }

    public class ScrollRect : Component { public float horizontalNormalizedPosition; }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    // each listener runs guarded: an exception is logged and the others still run
    public class UnityEventBase<T> where T : Delegate
    {
        readonly List<T> calls = new List<T>();
        public void AddListener(T call) => calls.Add(call);
        protected void Each(Action<T> call) { foreach (var c in calls.ToArray()) Host.Guard(() => call(c)); }
    }

    public class UnityEvent : UnityEventBase<UnityAction> { public void Invoke() => Each(c => c()); }
    public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>> { public void Invoke(T0 arg0) => Each(c => c(arg0)); }
    public class UnityEvent<T0, T1> : UnityEventBase<UnityAction<T0, T1>> { public void Invoke(T0 arg0, T1 arg1) => Each(c => c(arg0, arg1)); }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public class PointerEventData { }
}
