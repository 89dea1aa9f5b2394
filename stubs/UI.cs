// Stand-in for Unity's UI and events (UnityEvent, Graphic, Image, Selectable, Button, Slider,
// Toggle) and for TextMeshPro (TextMeshProUGUI, TMP_Dropdown, TMP_InputField, TMP_InputValidator):
// only the members the game's scripts and the example call.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) { calls += call; }
        public void Invoke() { calls?.Invoke(); }
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;
        public void AddListener(UnityAction<T0> call) { calls += call; }
        public void Invoke(T0 arg0) { calls?.Invoke(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic { }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        /// <summary>False also while a CanvasGroup above it is not interactable.</summary>
        public bool IsInteractable()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<CanvasGroup>() is CanvasGroup group && !group.interactable)
                    return false;
            return interactable;
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>onValueChanged is raised only when the value changes.</summary>
    public class Slider : Selectable
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                if (current == value) { return; }
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Toggle : Selectable
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) { return; }
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Graphic
    {
        public string text = "";

        public float alpha
        {
            get => color.a;
            set => color = new Color(color.r, color.g, color.b, value);
        }
    }

    /// <summary>value is -1 while a placeholder shows and nothing is selected.</summary>
    public class TMP_Dropdown : Selectable
    {
        public int value;
    }

    public abstract class TMP_InputValidator
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public class TMP_InputField : Selectable
    {
        public string text = "";
        public TMP_InputValidator inputValidator;
    }
}
