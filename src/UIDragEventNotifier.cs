using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

/// <summary>
/// class to handle scroll rect notifications to anyone that has subscribed so that we can respond to scroll rect events
/// at the same level when we have views that have multiple scroll rects 
/// </summary>
public class UIDragEventNotifier : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
	private HashSet<Behaviour> handlers=new HashSet<Behaviour>();

	void Awake()
	{
		IBeginDragHandler[] behaviourHandlers = GetComponents<IBeginDragHandler>();
		for (int i = 0; i < behaviourHandlers.Length; i++) {
			handlers.Add (behaviourHandlers[i] as Behaviour);
		}
	}

	// we receive notifications from lower object when scrolling starts
	public void OnBeginDrag(PointerEventData data)
	{
		// The event goes to every registered listener instead of bubbling up the hierarchy. All
		// listeners get the same PointerEventData instance.
		UIEventNotificationCenter.instance.PostNotification(ExecuteEvents.beginDragHandler,data);
	}

	// or while scrolling
	public void OnDrag(PointerEventData data)
	{
		// Sent on every drag frame, so listeners should keep their handling light.
		UIEventNotificationCenter.instance.PostNotification(ExecuteEvents.dragHandler,data);
	}	

	// or when the scroll stops
	public void OnEndDrag(PointerEventData data)
	{
		UIEventNotificationCenter.instance.PostNotification(ExecuteEvents.endDragHandler,data);
	}

}
