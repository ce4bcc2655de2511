/*
 * Forwards each alliance notification to the local player's alliance feed, which orders it by send
 * time, skips repeats and keeps at most 40.
 */
using snake.game.model;

public class AllianceMsgNotificationListener : AllianceNotificationListener
{
	private GlobalContext globalContext;

	public AllianceMsgNotificationListener (GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	public void OnNotificationReceived(AllianceNotificationTO notificationTO)
	{
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		localPlayer.AddAllianceNotification(notificationTO);
	}
}
