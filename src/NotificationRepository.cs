/*
 * Listeners sit in per-type lists in two dictionaries, one keyed by NotificationType and one by
 * AllianceNotificationType. Each OnReceived overload looks up the notification's own type and
 * calls every listener in a snapshot of that list. An interface listener is stored as a delegate
 * to its OnNotificationReceived, so it can only be removed together with its whole type. Null
 * notifications and types with no listeners are ignored.
 */
using System;
using System.Collections.Generic;
using snake.game.model;

/// <summary>
/// Hands the notifications carried by each backend reply (BackEndServiceCommand) to the listeners
/// registered for their type, in the order they were registered. Removing a type drops all its
/// listeners.
/// </summary>
public class NotificationRepository
{
	private Dictionary<NotificationType, List<Action<NotificationTO>>> listeners = new Dictionary<NotificationType, List<Action<NotificationTO>>>();
	private Dictionary<AllianceNotificationType, List<AllianceNotificationListener>> allianceListeners = new Dictionary<AllianceNotificationType, List<AllianceNotificationListener>>();

	public void AddReceiveListener(NotificationType type, NotificationListener listener)
	{
		// Adding the same listener twice stores it twice, so it is then called twice.
		AddReceiveListener(type, listener.OnNotificationReceived);
	}

	public void AddReceiveListener(NotificationType type, Action<NotificationTO> listener)
	{
		List<Action<NotificationTO>> typeListeners;
		if (!listeners.TryGetValue(type, out typeListeners))
		{
			// The list for a type is created with its first listener.
			typeListeners = new List<Action<NotificationTO>>();
			listeners.Add(type, typeListeners);
		}
		typeListeners.Add(listener);
	}

	public void AddReceiveListener(AllianceNotificationType type, AllianceNotificationListener listener)
	{
		List<AllianceNotificationListener> typeListeners;
		if (!allianceListeners.TryGetValue(type, out typeListeners))
		{
			typeListeners = new List<AllianceNotificationListener>();
			allianceListeners.Add(type, typeListeners);
		}
		typeListeners.Add(listener);
	}

	public void RemoveReceiveListener(NotificationType type)
	{
		// A type with no listeners is simply not found, and nothing changes.
		listeners.Remove(type);
	}

	public void OnReceived(NotificationTO notification)
	{
		List<Action<NotificationTO>> typeListeners;
		if (notification != null && listeners.TryGetValue(notification.notificationType, out typeListeners))
		{
			// A listener may add or remove listeners while it runs.
			foreach (Action<NotificationTO> listener in typeListeners.ToArray())
			{
				// An exception thrown by a listener stops the remaining listeners and reaches the
				// caller.
				listener(notification);
			}
		}
	}

	public void OnReceived(AllianceNotificationTO notification)
	{
		List<AllianceNotificationListener> typeListeners;
		if (notification != null && allianceListeners.TryGetValue(notification.notificationType, out typeListeners))
		{
			// Iterates over a snapshot for the same reason as the plain notifications.
			foreach (AllianceNotificationListener listener in typeListeners.ToArray())
			{
				listener.OnNotificationReceived(notification);
			}
		}
	}
}
