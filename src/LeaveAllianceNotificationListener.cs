/*
 * Adds a leave-alliance notification to the local player's alliance feed and, if the leaver is the
 * local player, clears their alliance.
 */
using snake.game.model;

public class LeaveAllianceNotificationListener : AllianceNotificationListener
{
	private GlobalContext globalContext;
	
	public LeaveAllianceNotificationListener (GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}
	
	public void OnNotificationReceived(AllianceNotificationTO notificationTO)
	{
		UserProfile localPlayer = globalContext.GetLocalPlayer();

		localPlayer.AddAllianceNotification(notificationTO);
		// Unlike the kick handler, this path keeps allianceRole and the alliance feed.
		if(notificationTO.leaveAllianceMessageNotificationTO.playerId == localPlayer.playerId)
		{
			localPlayer.player.playerAlliance = null;
			localPlayer.player.coreInfo.allianceId = null;
			localPlayer.player.coreInfo.pendingJoinAllianceNotificationId = null;
		}
	}
}
