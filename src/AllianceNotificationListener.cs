using snake.game.model;

/// <summary>
/// Handles the alliance notifications of one AllianceNotificationType (registered in
/// NotificationRepository).
/// </summary>
public interface AllianceNotificationListener
{
	void OnNotificationReceived(AllianceNotificationTO notificationTO);
}
