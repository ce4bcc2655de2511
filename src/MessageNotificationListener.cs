/*
 * Passes each incoming notification to the local player's message list, which drops duplicate ids
 * and entries without a chat message.
 */
using snake.game.model;

public class MessageNotificationListener : NotificationListener
{
	private GlobalContext globalContext;

	public MessageNotificationListener (GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	public void OnNotificationReceived(NotificationTO notificationTO)
	{
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		localPlayer.AddMessageNotification(notificationTO);
	}
}
