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
		// the handlers on it.
		UIEventNotificationCenter.instance.AddListener<IBeginDragHandler>(gameObject, ExecuteEvents.beginDragHandler);
		UIEventNotificationCenter.instance.AddListener<IEndDragHandler>(gameObject, ExecuteEvents.endDragHandler);
		UIEventNotificationCenter.instance.AddListener<IDragHandler>(gameObject, ExecuteEvents.dragHandler);
	}
}
