/*
 * Applies a battle-rewards notification to the local player. If the result dialog is open, it
 * first shows the rewards there. It then credits each rewarded currency and updates that battle
 * mode's trophy and coin progress. Next it queues an audit change carrying the notification id.
 * Finally it asks the game logic handler to unlock heroes.
 */
using snake.game.model;
using snake.gameconfig;
using UnityEngine;

public class BattleRewardsNotificationListener : NotificationListener
{
	private GlobalContext globalContext;
	
	public BattleRewardsNotificationListener (GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}
	
	public void OnNotificationReceived(NotificationTO notificationTO)
	{
		BattleRewardsNotificationTO battleRewardsNotificationTO = notificationTO.battleRewardsNotificationTO;
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		
		GameObject battleResultDialogGo = globalContext.GetRootUI().GetDialog("BattleResultDialog");
		// The dialog is updated only when it exists and is active in the hierarchy; the rewards
		// are applied below in either case.
		if(battleResultDialogGo != null && battleResultDialogGo.activeInHierarchy) {
			battleResultDialogGo.GetComponent<BattleResultDialog>().ShowRewards(battleRewardsNotificationTO);
		}
		
		// Local state is changed first; the audit change queued next carries only the notification
		// id, not the amounts.
		GiveBattleRewards(localPlayer.player.coreInfo, localPlayer.player.battleProgress, battleRewardsNotificationTO);
		ProcessBattleRewardsAuditChange auditChange = new ProcessBattleRewardsAuditChange(notificationTO.notificationId);
		globalContext.GetGameRpcService().QueueAuditChange(auditChange);
		
		GameLogicHandler gameLogicHandler = globalContext.GetGameLogicHandler();
		gameLogicHandler.UnlockHeroesThatAreLocked(localPlayer);
	}

	public void GiveBattleRewards(PlayerBasicTO playerBasic, PlayerBattleProgressTO playerBattleProgress, BattleRewardsNotificationTO battleRewardsNotificationTO)
	{
		// With no basic info, nothing is credited and battle progress is not updated either.
		if (playerBasic == null) {
			return;
		}

		PlayerBasicService playerBasicService = globalContext.playerBasicService;
		PlayerBattleProgressService playerBattleProgressService = globalContext.playerBattleProgressService;

		int coinsEarned = 0;
		foreach(Currency currency in battleRewardsNotificationTO.rewardedCurrencies) {
			
			// Only the coin amount reaches the progress update. If several Coins entries appear,
			// the last one wins rather than their sum: Coins 30 then Coins 20 gives coinsEarned
			// 20.
			if(currency.currencyTemplateId == CurrencyType.Coins.ToString()) {
				coinsEarned = currency.amount;
			}
			
			// Every currency, coins included, is topped up, whatever its template id.
			playerBasicService.TopupCurrency(playerBasic, currency);
		}
		
		playerBattleProgressService.UpdateBattleModeProgress(playerBattleProgress, battleRewardsNotificationTO.battleModeType, battleRewardsNotificationTO.trophyChange, coinsEarned);
	}
}
