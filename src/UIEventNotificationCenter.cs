using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;
/// <summary>
/// Use this class to add listeners instead of having views subscribe on each event mechanism
/// This is because we can have multiple scroll rects on one view and this collects all those notifications
/// sends them once...
/// </summary>
public class UIEventNotificationCenter : MonoBehaviour {

	// Singleton instance
	private static UIEventNotificationCenter m_Instance;
	public static UIEventNotificationCenter instance
	{
		get
		{
			// The instance is created on first access, on the current EventSystem's object, so an
			// EventSystem must exist by then.
			if(m_Instance == null){
					m_Instance = EventSystem.current.gameObject.AddComponent<UIEventNotificationCenter>();
			}
			return m_Instance;
		}
	}

	// dictionary of listeners - maps each UI event handler type to the set of gameobjects
	// to notify on the given notification
	private Dictionary<Type,HashSet<GameObject>> listeners = new Dictionary<Type, HashSet<GameObject>> ();

	/// <summary>
	/// Adds the listener to a given UI event delegate
	/// </summary>
	/// <param name="targetObject">Target object.</param>
	/// <param name="functor">Functor.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public void AddListener<T>(GameObject targetObject,ExecuteEvents.EventFunction<T> functor) where  T:IEventSystemHandler
	{
		HashSet<GameObject> hashset;
		// Listeners are keyed by the handler type only, and the functor is not stored. Adding the
		// same object twice has no effect.
		if (!listeners.TryGetValue (typeof(T), out hashset)) {
			HashSet<GameObject> targets=new HashSet<GameObject>();
			targets.Add(targetObject);
			listeners[typeof(T)]=targets;
		} else {
			hashset.Add (targetObject);
		}
	}

	/// <summary>
	/// Removes the listener for a given event (call this on destroy or disable if the view will 
	/// remove notifications
	/// </summary>
	/// <param name="targetObject">Target object.</param>
	/// <param name="functor">Functor.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public void RemoveListener<T>(GameObject targetObject,ExecuteEvents.EventFunction<T> functor) where  T:IEventSystemHandler
	{
		HashSet<GameObject> hashset;
		// An unknown type or object is ignored.
		if (listeners.TryGetValue (typeof(T), out hashset)) {
			hashset.Remove (targetObject);
		}
	}

	/// <summary>
	/// Posts the notification to all listeners of that partication UI event type
	/// </summary>
	/// <param name="functor">Functor.</param>
	/// <param name="data">event data.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public void PostNotification<T>(ExecuteEvents.EventFunction<T> functor,PointerEventData data) where T:IEventSystemHandler
	{
		HashSet<GameObject> hashset;
		if (listeners.TryGetValue (typeof(T), out hashset)) {
			// Handlers must not add or remove listeners of this type during the loop, since
			// changing the set while enumerating it throws. The order of delivery is not defined.
			foreach (GameObject target in hashset) {
				// The functor is invoked on each component of the target that implements T.
				ExecuteEvents.Execute<T> (target, data, functor);
			}
		}

	}

}
