/*
 * Handles a kicked-from-alliance notification. When the kicked player is the local one, it queues
 * deletion of the notification and drops all local alliance state and the alliance feed. It then
 * refreshes the alliance tabs if the main dialog exists and its Clan panel is an AlliancePanel.
 */
using snake.game.model;
using UnityEngine;

public class KickedFromAllianceNotificationListener : NotificationListener
{
	private GlobalContext globalContext;
	
	public KickedFromAllianceNotificationListener (GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}
	
	public void OnNotificationReceived(NotificationTO notificationTO)
	{
		KickedFromAllianceNotificationTO kickedFromAllianceNotificationTO = notificationTO.kickedFromAllianceNotificationTO;
		UserProfile localPlayer = globalContext.GetLocalPlayer();

		// Notifications about other players are ignored entirely: no deletion is queued and
		// nothing changes locally.
		if(localPlayer.playerId == kickedFromAllianceNotificationTO.kickedPlayerId)
		{
			DeleteNotificationAuditChange auditChange = new DeleteNotificationAuditChange(notificationTO.notificationId);
			globalContext.GetGameRpcService().QueueAuditChange(auditChange);
		
			localPlayer.player.coreInfo.allianceId = null;
			// The role is reset to Member rather than left as it was, unlike in the leave handler.
			localPlayer.player.coreInfo.allianceRole = AllianceRole.Member;
			localPlayer.player.coreInfo.pendingJoinAllianceNotificationId = null;
			localPlayer.player.playerAlliance = null;
			localPlayer.ClearAllianceNotifications();

			GameObject mainDialogGo = globalContext.GetRootUI().GetDialog("MainDialog");
			if(mainDialogGo != null) {
				MainDialog mainDialog = mainDialogGo.GetComponent<MainDialog>();
				// The as-cast yields null when the Clan panel is not an AlliancePanel; the check
				// below then skips the refresh.
				AlliancePanel alliancePanel = mainDialog.GetPanel(MainDialog.PanelType.Clan) as AlliancePanel;
				
				if(alliancePanel != null)
				{
					alliancePanel.UpdateAllianceTabs();
				}
			}
		}
	}
}
