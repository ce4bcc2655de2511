using snake.game.model;

/// <summary>
/// Handles the player notifications of one NotificationType (registered in NotificationRepository).
/// </summary>
public interface NotificationListener
{
	void OnNotificationReceived(NotificationTO notificationTO);
}
