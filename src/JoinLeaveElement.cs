using snake.game.model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class JoinLeaveElement : AllianceNotificationElement
{
	[Space]
	[SerializeField] private TextMeshProUGUI playerName;
	[SerializeField] private Image background;
	[SerializeField] private Color joinBgColor;
	[SerializeField] private Color leaveBgColor;

	public override void RefreshInfo (AllianceNotificationTO allianceNotification)
	{
		// The join colour and name are only applied when the matching payload is present;
		// otherwise playerId stays null and the placeholder name is shown.
		base.RefreshInfo (allianceNotification);

		string playerId = null;

		if (allianceNotification.notificationType == AllianceNotificationType.JoinAlliance && allianceNotification.joinAllianceMessageNotificationTO != null) {
			playerId = allianceNotification.joinAllianceMessageNotificationTO.playerId;
			playerName.text = allianceNotification.joinAllianceMessageNotificationTO.playerName;
			background.color = joinBgColor;
		}
		if (allianceNotification.notificationType == AllianceNotificationType.LeaveAlliance && allianceNotification.leaveAllianceMessageNotificationTO != null) {
			playerId = allianceNotification.leaveAllianceMessageNotificationTO.playerId;
			playerName.text = allianceNotification.leaveAllianceMessageNotificationTO.playerName;
			background.color = leaveBgColor;
		}

		// Any notification type other than join gets the "left" message.
		string localKey = allianceNotification.notificationType == AllianceNotificationType.JoinAlliance ? "JoinMessage_MyAlliance" : "LeftMessage_MyAlliance";
		string message = localisationRepository.GetTranslation (localKey);

		// We already have the player name in the notification itself BUT in case the player changes
		// his name we want to display the current name (so we checkup in our list of sorts). We 
		// display a placeholder if there is no info about the player (e.g. he rejoined or left the 
		// alliance already).
		PlayerInfoTO playerInfo = localPlayer.GetPlayerInfoById (playerId);
		if (playerInfo != null) {
			playerName.text = playerInfo.name + " " + message;
		} else {
			playerName.text = "? " + message;
		}
	}
}
