using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// Drop target that reports the component being dragged over it; events fire only while a drag is
/// in progress.
/// </summary>
public class UIDropArea : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// An event sent out when a dragger enters, exits or is dropped in, passing a reference to the UI component being dragged to subscribers
    /// </summary>
    [Serializable]
    public class DraggerEvent : UnityEvent<Component> { }
    public DraggerEvent onPointerEnter = new DraggerEvent();
    public DraggerEvent onPointerExit = new DraggerEvent();
    public DraggerEvent onDrop = new DraggerEvent();

    public void OnDrop(PointerEventData data)
    {
        if (data.pointerDrag != null)
        {
            var draggable = data.pointerDrag.GetComponent<IDragHandler>();
            // Passes the dragged object's first IDragHandler; null if it has none, and subscribers
            // should handle that.
            this.onDrop.Invoke((draggable) as Component);
        }
    }

    public void OnPointerEnter(PointerEventData data)
    {
        if (data.pointerDrag != null)
        {
            var draggable = data.pointerDrag.GetComponent<IDragHandler>();
            this.onPointerEnter.Invoke((draggable) as Component);
        }
    }

    public void OnPointerExit(PointerEventData data)
    {
        if (data.pointerDrag != null)
        {
            var draggable = data.pointerDrag.GetComponent<IDragHandler>();
            this.onPointerExit.Invoke((draggable) as Component);
        }
    }
}
