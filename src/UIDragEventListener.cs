using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Handler is a monobehavior that implements a IBeginDragHandler | IDragHandler | IEndDragHandler .. etc
/// UIDragEventListener is a intermediate that listenes for drags from the UIDragEventNotifier and passes to UIEventNotificationCenter
/// </summary>
public class UIDragEventListener : MonoBehaviour
{
	private void Awake()
	{
		// This registers the GameObject for begin, drag and end, so drags from any notifier reach
		// the handlers on it until it is destroyed.
		UIEventNotificationCenter.instance.AddListener<IBeginDragHandler>(gameObject, ExecuteEvents.beginDragHandler);
		UIEventNotificationCenter.instance.AddListener<IEndDragHandler>(gameObject, ExecuteEvents.endDragHandler);
		UIEventNotificationCenter.instance.AddListener<IDragHandler>(gameObject, ExecuteEvents.dragHandler);
	}

	private void OnDestroy()
	{
		// With no event system left (the scene going), its notification center has gone with it.
		if (EventSystem.current == null)
			return;
		UIEventNotificationCenter.instance.RemoveListener<IBeginDragHandler>(gameObject, ExecuteEvents.beginDragHandler);
		UIEventNotificationCenter.instance.RemoveListener<IEndDragHandler>(gameObject, ExecuteEvents.endDragHandler);
		UIEventNotificationCenter.instance.RemoveListener<IDragHandler>(gameObject, ExecuteEvents.dragHandler);
	}
}
