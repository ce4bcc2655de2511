/*
 * Adds a join-alliance notification to the local player's alliance feed. When the joining player
 * is the local one, it also switches the local player's alliance to the one carried in the
 * notification.
 */
using snake.game.model;

public class JoinAllianceMsgNotificationListener : AllianceNotificationListener
{
	private GlobalContext globalContext;
	
	public JoinAllianceMsgNotificationListener (GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}
	
	public void OnNotificationReceived(AllianceNotificationTO notificationTO)
	{
		JoinAllianceMessageNotificationTO joinAllianceMessageNotificationTO = notificationTO.joinAllianceMessageNotificationTO;
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		localPlayer.AddAllianceNotification(notificationTO);
		
		if(joinAllianceMessageNotificationTO.playerId == localPlayer.playerId)
		{
			// Nothing changes if the player is already in that alliance. Otherwise both
			// playerAlliance and allianceId are set, and any pending join request id is cleared.
			if(localPlayer.player.playerAlliance == null || localPlayer.player.playerAlliance.id != joinAllianceMessageNotificationTO.alliance.id) {
				localPlayer.player.playerAlliance = joinAllianceMessageNotificationTO.alliance;
				localPlayer.player.coreInfo.allianceId = joinAllianceMessageNotificationTO.alliance.id;
				localPlayer.player.coreInfo.pendingJoinAllianceNotificationId = null;
			}
		}
	}
}
