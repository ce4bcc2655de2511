// Stands in for Unity's UnityEngine.EventSystems.BaseEventData and PointerEventData: the data an input event hands its
// handlers (pointer id, positions, drag state), filled in by whoever raises the event.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        private readonly EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public int pointerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }

        public Vector2 pressPosition { get; set; }

        public bool dragging { get; set; }

        public GameObject pointerDrag { get; set; }

        // The camera of the canvas the press hit; none for a screen space overlay canvas.
        public Camera pressEventCamera { get; set; }
    }
}
