using snake.game.model;

/// <summary>
/// Stores incoming private room invitations of alliance members in the local profile, where the
/// alliance messages show them as room notifications.
/// </summary>
public class PrivateRoomMsgNotificationListener : AllianceNotificationListener
{
	private GlobalContext globalContext;

	public PrivateRoomMsgNotificationListener(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	public void OnNotificationReceived(AllianceNotificationTO notificationTO)
	{
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		localPlayer.AddAllianceNotification(notificationTO);
	}
}
