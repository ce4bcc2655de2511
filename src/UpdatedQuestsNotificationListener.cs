using snake.game.model;

/// <summary>
/// The server sends the player's whole quest progress when it changes; it replaces the local one,
/// which the quest screens read.
/// </summary>
public class UpdatedQuestsNotificationListener : NotificationListener
{
	private GlobalContext globalContext;

	public UpdatedQuestsNotificationListener(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	public void OnNotificationReceived(NotificationTO notificationTO)
	{
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		UpdatedQuestsNotificationTO updatedQuests = notificationTO.updatedQuestsNotificationTO;
		if (localPlayer.player == null || updatedQuests == null || updatedQuests.questsProgress == null)
		{
			return;
		}
		localPlayer.player.questsProgress = updatedQuests.questsProgress;
	}
}
