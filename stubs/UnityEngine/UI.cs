// Stand-in for Unity's UI: CanvasGroup, the uGUI Graphic, Image, Text and Button, UnityEvent, and
// the pointer handler interfaces that the host calls with a PointerEventData. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool blocksRaycasts = true, interactable = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        /// <summary>Skips listeners whose object has been destroyed, as Unity does.</summary>
        public void Invoke()
        {
            foreach (UnityAction l in listeners.ToArray())
                if (!(l.Target is Object) || (Object)l.Target) l();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        Material assigned;
        public Color color = Color.white;
        public Material material { get { return assigned ?? (assigned = new Material(Shader.Find("UI/Default"))); } set { assigned = value; } }
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }
}
