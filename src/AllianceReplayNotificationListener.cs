/*
 * Stores each alliance notification it receives in the local player's alliance feed as it is; the
 * feed itself handles ordering, repeats and trimming.
 */
using snake.game.model;

public class AllianceReplayNotificationListener : AllianceNotificationListener
{
	private GlobalContext globalContext;

	public AllianceReplayNotificationListener (GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	public void OnNotificationReceived(AllianceNotificationTO notificationTO)
	{
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		localPlayer.AddAllianceNotification(notificationTO);
	}
}
