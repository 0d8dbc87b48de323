// Plain stand-in for the Unity engine: UI widgets, the UI event system, UnityEvent and TextMeshPro text (state only, nothing is drawn).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var l in listeners.ToArray()) l(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1;
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Button : MonoBehaviour { }

    public class Slider : MonoBehaviour { }

    public class Toggle : MonoBehaviour
    {
        bool _isOn;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }

        public void SetIsOnWithoutNotify(bool value) => _isOn = value;
    }
}

namespace UnityEngine.EventSystems
{
    // The scene's UI event system. No UI is laid out to raycast against: the host says which UI object
    // the pointer is over.
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject pointerOver { get; set; }

        void OnEnable() => current = this;

        public bool IsPointerOverGameObject() => pointerOver;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public void SetText(string sourceText, bool syncTextInputBox) => text = sourceText;
    }
}
