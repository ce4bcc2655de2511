/*
 * Shows the battle's end, respawn, revive and spell-use UI, reaching the model, HUD, session and
 * root UI through the shared BattleContext. At match end the camera zooms out first. After the
 * zoom duration the match-over dialog opens, unless the HUD records a time-up dialog.
 * ShowResultDialog then either opens the result dialog or, for a replay that is not post-battle,
 * leaves the battle for the main screen. Delays run as coroutines, and HUD flags keep the time-up,
 * respawn and revive dialogs from stacking.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BattleUIService
{
	private BattleContext battleContext;

	public BattleUIService(BattleContext battleContext)
	{
		this.battleContext = battleContext;
	}

	public void ShowMatchOver()
	{
		// The camera zoom runs only if the main camera has a FollowTarget, but the match-over
		// coroutine still waits the full zoom duration.
		var followTarget = Camera.main.GetComponent<FollowTarget>();
		if (followTarget != null)
			followTarget.ZoomOutCameraForBattleEnd(GameConfigConstants.EndZoomAnimationSeconds);

		battleContext.coroutineRepository.StartCoroutine(ShowMatchOverTask());
	}

	public void ShowBattleTimeUp()
	{
		// If the match-over dialog is already up, no time-up countdown is opened on top of it.
		if (battleContext.battleHud.showingMatchOverDialog)
			return;

        var timeoutDialog = battleContext.globalContext
							.GetRootUI()
							.ShowBattleDialog<MatchOverTransitionDialog>("UI/BattleResult/MatchOverTransitionDialog", battleContext);

		timeoutDialog.StartTimeUpCountDown();
	}

	private IEnumerator ShowMatchOverTask()
	{
		yield return new WaitForSeconds(GameConfigConstants.EndZoomAnimationSeconds);

		// Skipped when the HUD records that the time-up dialog was shown, so only one of the two
		// transition dialogs appears.
		if (!battleContext.battleHud.hasShownTimeUpDialog)
		{
            var matchOverDialog = battleContext.globalContext
								  .GetRootUI()
								  .ShowBattleDialog<MatchOverTransitionDialog>("UI/BattleResult/MatchOverTransitionDialog", battleContext);
            matchOverDialog.StartMatchOver();
		}
	}

	public void ShowResultDialog()
	{
		var battleModel = battleContext.battleModel;
		var battleSession = battleContext.battleSession;
		battleModel.battleStage = BattleStage.WaitingForResult;

		// Stays true unless the session is a replay whose isPostBattleReplay is false; that case
		// skips the result dialog.
		bool shouldSeeBattleToBattleTransition = true;
		if (battleSession is BattleManager)
		{
			BattleManager battleManager = (BattleManager)battleSession;
			battleManager.HideBattleHub();
		}
		if (battleSession is BattleReplayManager)
		{
			BattleReplayManager battleReplayManager = (BattleReplayManager)battleSession;
			battleReplayManager.HideBattleHub();

			if(!battleReplayManager.isPostBattleReplay)
			{
				shouldSeeBattleToBattleTransition = false;
			}
		}
		if (battleSession is BattleSinglePlayerManager)
		{
			BattleSinglePlayerManager singlePlayerBattleManager = (BattleSinglePlayerManager)battleSession;

			singlePlayerBattleManager.HideBattleHub();
		}

		// The win condition reads current progress, collision repositories and action events
		// through this context; the hero, snake and obstacle maps are passed in empty.
		var rankingBattleProcessor = new BattleProcessContext(
			battleContext.battleRepositoryFactory, 
			battleModel.heroesCollisionRepository, 
			battleModel.nonMovableCollisionRepository,
			battleModel.attackBlockingCollisionRepository,
			battleModel.tickConstants,
			battleModel.battle.progress, 
			battleModel.actionEvents,
			new System.Collections.Generic.Dictionary</*id*/int, snake.model.HeroTO>(), 
			new System.Collections.Generic.Dictionary<int, snake.model.SnakeTO>(), 
			new System.Collections.Generic.Dictionary<int, snake.model.ObstacleTO>());

		if (shouldSeeBattleToBattleTransition)
		{
		    var resultDialog = battleContext.globalContext
							   .GetRootUI()
							   .ShowBattleDialogBelowCurrent<BattleResultDialog>("UI/BattleResult/NewBattleResultDialog/BattleResultDialog", battleContext);  
		    resultDialog.isReplayMode = battleSession is BattleReplayManager;
		    var finalResult = battleModel.mapLevelTemplate.winCondition.GetBattleResult(rankingBattleProcessor);
		    resultDialog.LoadFinalResult(finalResult, battleModel.lagHistogram);
		}
		else
		{
			var localPlayer = battleContext.globalContext.GetLocalPlayer();
			var rootUI = battleContext.globalContext.GetRootUI();

			// The battle is left with its cache cleared, and the stored last battle ticket and id
			// are reset before the main dialog opens.
			battleSession.LeaveBattle(true);
			localPlayer.player.battle.lastBattleTicket = null;
			localPlayer.player.battle.lastBattleId = null;
			var mainDialog = rootUI.ShowMainDialog(true);
			if(battleContext.battleModel.tickConstants.mapTemplate.IsPvEMap())
				mainDialog.ScrollToPanel(MainDialog.PanelType.Map, true);

			// The replay popup appears only after the tutorial; it is initialised only for a world
			// node that is found and is not a PvE level.
			if (localPlayer.HasFinishedTutorial())
			{
				rootUI.ShowPopup<ReplayPopup>("UI/Replay/ReplayPopup", false, r =>
				{
					var worldNodeId = battleModel.tickConstants.battleInitSettings.worldMapNodeId;
					snake.gameconfig.WorldMapNode worldNode = null;
					battleContext.battleRepositoryFactory.battleConfigHandler.config.worldNodes.TryGetValue(worldNodeId, out worldNode);
					if (worldNode != null && worldNode.battleMode != snake.gameconfig.BattleModeType.PvELevel)
					{
						r.Init(worldNode.battleMode);
					}
				});
			}
		}
	}

	public void ShowSnakeRespawnTime(int attackerMappedPlayerId, int victimMappedPlayerId)
	{
		int spectatingPlayerId = GetSpectatingMappedPlayerId(battleContext.battleModel, battleContext.battleSession);
		var battleModel = battleContext.battleModel;

		if (victimMappedPlayerId == spectatingPlayerId)
		{
			var snake = battleModel.GetSnakeForPlayer(victimMappedPlayerId);
			if (snake != null)
			{
				var latestTick = battleModel.battle.progress.tickNum;
				// This is a difference in ticks: respawnTick 300 at tick 250 gives 50, so the
				// dialog is scheduled; at or past the respawn tick nothing is shown.
				long timeMillis = snake.respawnTick - latestTick;
				if (timeMillis > 0)
				{
					battleContext.coroutineRepository.StartCoroutine(ShowRespawnDialog(snake, attackerMappedPlayerId, victimMappedPlayerId, battleModel));
				}
			}
		}
	}

	private IEnumerator ShowRespawnDialog(snake.model.SnakeTO snake, int attackerMappedPlayerId, int victimMappedPlayerId, BattleModel battleModel)
	{
		yield return new WaitForSeconds(1f);

		// The HUD flag and pause state are checked after the one-second delay, so a pause or a
		// disable during that second stops the dialog.
		if(!battleContext.battleHud.shouldShowRespawnDialog || battleContext.battleTimeMultiplier.IsPaused())
		{
			yield break;
		}

		var respawnDialog = battleContext.globalContext
							.GetRootUI()
							.ShowBattleDialog<RespawnDialog>("UI/RespawnDialog", battleContext);
		respawnDialog.Init(snake.respawnTick, attackerMappedPlayerId, victimMappedPlayerId, battleModel, () =>
		{
			battleContext.globalContext.GetRootUI().CloseDialog(respawnDialog.GetDialogID());
		});
	}

	/// <summary>
	/// Both this and EnableRespawnDialog close any open respawn dialog by its static id; they
	/// differ only in the HUD flag they set.
	/// </summary>
	public void DisableRespawnDialog()
	{
		battleContext.battleHud.DisableRespawnDialog();
		battleContext.globalContext.GetRootUI().CloseDialog(RespawnDialog.dialogId);
	}

	public void EnableRespawnDialog()
	{
		battleContext.battleHud.EnableRespawnDialog();
		battleContext.globalContext.GetRootUI().CloseDialog(RespawnDialog.dialogId);
	}

	private int GetSpectatingMappedPlayerId(BattleModel battleModel, BattleSession battleSession)
	{
		// The local player is used unless the session is a replay, in which case the player being
		// spectated is used.
		int spectatingMappedPlayerId = battleModel.localMappedPlayerId;
		if (battleSession is BattleReplayManager)
		{
			BattleReplayManager battleReplayManager = (battleSession as BattleReplayManager);
			spectatingMappedPlayerId = battleReplayManager.spectatingMappedPlayerId;
		}

		return spectatingMappedPlayerId;
	}

	public IEnumerator ShowSpellEmotionCoroutine(string heroTemplateId, string spellTemplateId, 
		GameObject usedSpellParent, Image heroIcon, Image usedSpellIcon)
	{
		var heroTemplate = battleContext.battleRepositoryFactory.battleConfigHandler.config.HeroById(heroTemplateId);
		// This is returned to the caller to run; an unknown hero id shows nothing, otherwise the
		// icons stay visible for 1.1 seconds.
		if (heroTemplate != null)
		{
			usedSpellParent.gameObject.SetActive(true);

			battleContext.globalContext.uiHelper.SetHeroHexIcon(heroTemplate, heroIcon);

			var spellTemplate = battleContext.globalContext.gameConfigHandler.config.GetSpellTemplate(spellTemplateId);
			battleContext.globalContext.uiHelper.SetSpellHexIcon(spellTemplate, usedSpellIcon);

			yield return new WaitForSeconds(1.1f);
			usedSpellParent.gameObject.SetActive(false);
		}
	}

	public void ShowRevivePopup(Action OnRevivePressed, Action OnCancelPressed)
	{
		ShowRevivePopup(false, OnRevivePressed, OnCancelPressed);
	}

	public void ShowTutorialRevivePopup(Action OnRevivePressed)
	{
		ShowRevivePopup(true, OnRevivePressed);
	}

	private void ShowRevivePopup(bool isTutorial, Action OnRevivePressed, Action OnCancelPressed = null)
	{
		// isReviveShown blocks a second popup; the tutorial variant passes no cancel action, so
		// its cancel only resets silent mode and the flag.
		if (!battleContext.battleHud.isReviveShown)
		{
			this.battleContext.gameRpcService.SwitchOffSilentMode();
			battleContext.battleHud.isReviveShown = true;
			var rootUI = battleContext.globalContext.GetRootUI();

			var revivePopup = rootUI.ShowBattleDialog<RevivePopup>("UI/BattleHud/RevivePvE", battleContext);
			revivePopup.Init(isTutorial, () =>
			{
				TriggerReviveCallback(OnRevivePressed);
			}, () =>
			{
				TriggerReviveCallback(OnCancelPressed);
			});
		}
	}

	private void TriggerReviveCallback(Action callback)
	{
		battleContext.gameRpcService.SwitchOffSilentMode();

		if (callback != null)
			callback();

		// The flag stays set for 2 seconds after either button, so no new revive popup can open in
		// that window.
		battleContext.coroutineRepository.StartCoroutine(AllowReviveAfter2Second());
	}

	private IEnumerator AllowReviveAfter2Second()
	{
		yield return new WaitForSeconds(2f);
		battleContext.battleHud.isReviveShown = false;
	}

	public void RemoveItemIndicator(int itemId)
	{
		this.battleContext.battleHud.GetIndicatorUI().RemoveItemIndicator(itemId);
	}
}
