using snake.game.model;

/// <summary>
/// Bundles the server unlocked for the player go into the player's bundles (by iap id, replacing
/// an earlier state), where the shop and the main dialog's bundle offer find them.
/// </summary>
public class UnlockBundleNotificationListener : NotificationListener
{
	private GlobalContext globalContext;

	public UnlockBundleNotificationListener(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	public void OnNotificationReceived(NotificationTO notificationTO)
	{
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		UnlockedBundleNotificationTO unlockedBundle = notificationTO.unlockedBundleNotificationTO;
		if (localPlayer.player == null || unlockedBundle == null)
		{
			return;
		}
		foreach (BundleInfoTO bundle in unlockedBundle.unlockedBundles)
		{
			localPlayer.player.additionalInfo.bundles[bundle.iapId] = bundle;
		}
	}
}
