using System.Collections.Generic;
using snake.game.model;
using snake.game.proto;
using snake.model;
using snake.model.tutorial;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The end of a battle: the local player's place and whether they won, then the rewards once the
/// server has verified the result. Continue ends the battle session and goes back to the main menu.
/// </summary>
public class BattleResultDialog : BattleUIDialog
{
	private BattleContext battleContext;
	private LocalisationRepository localisationRepository;

	public bool isReplayMode;

	[SerializeField]
	private TextMeshProUGUI resultText;
	[SerializeField]
	private TextMeshProUGUI rankText;
	[SerializeField]
	private TextMeshProUGUI trophiesText;
	[SerializeField]
	private TextMeshProUGUI rewardsText;
	[SerializeField]
	private Button continueButton;

	public override void InitDependencies(BattleContext battleContext)
	{
		this.battleContext = battleContext;
		localisationRepository = battleContext.globalContext.localisationRepository;
		continueButton.onClick.AddListener(OnContinueClicked);
	}

	public void LoadFinalResult(BattleResultTO finalResult, LagHistogram lagHistogram)
	{
		int localMappedPlayerId = battleContext.battleModel.localMappedPlayerId;
		string resultLabel = UILabelConstants.GameOver_BattleResultDialog;
		// On a map with no draw result (PvE) a battle that nobody won is lost.
		if (finalResult.winnerIds.Count == 0 && !battleContext.battleModel.tickConstants.mapTemplate.HasNoDrawResult())
			resultLabel = UILabelConstants.Draw_BattleResultDialog;
		else if (finalResult.winnerIds.Contains(localMappedPlayerId))
			resultLabel = UILabelConstants.Victory_BattleResultDialog;
		resultText.text = localisationRepository.GetTranslation(resultLabel);
		rewardsText.text = localisationRepository.GetTranslation(UILabelConstants.WaitingForResult_BattleResultDialog);
		for (int i = 0; i < finalResult.rankings.Count; i++)
		{
			if (finalResult.rankings[i].mappedPlayerId == localMappedPlayerId)
			{
				rankText.text = finalResult.rankings[i].rank.ToString();
			}
		}
		if (!isReplayMode)
			SendResultForVerification(finalResult, lagHistogram);
	}

	/// <summary>
	/// The result is kept in the battle's recording. A single-player map's result goes with its recording and is rewarded in the reply; a
	/// multiplayer one (an offline PvP battle too) goes with its ticket and lag histogram, its rewards coming as a BattleRewards notification.
	/// </summary>
	private void SendResultForVerification(BattleResultTO finalResult, LagHistogram lagHistogram)
	{
		GlobalContext globalContext = battleContext.globalContext;
		string mapLevelTemplateId = battleContext.battleModel.mapLevelTemplate.levelId;
		battleContext.battleSession.GetBattleRecordingRepository().RecordBattleResult(finalResult);
		if (battleContext.battleSession is BattleSinglePlayerManager && battleContext.battleModel.tickConstants.mapTemplate.isSinglePlayerMap)
		{
			BattleRecordingTO recording = battleContext.battleSession.GetBattleRecording();
			VerifySinglePlayerBattleResultCommand cmd = new VerifySinglePlayerBattleResultCommand(finalResult,
				globalContext.gameConfigHandler.GetVersion().version, mapLevelTemplateId, recording.battleTO, recording.events);
			cmd.OnResponded = resp =>
			{
				BattleRewardsNotificationTO battleRewards = new BattleRewardsNotificationTO();
				battleRewards.mapLevelTemplateId = mapLevelTemplateId;
				battleRewards.rewardedCurrencies = resp.rewardedCurrencies;
				ShowRewards(battleRewards);
				UserProfile localPlayer = globalContext.GetLocalPlayer();
				new BattleRewardsNotificationListener(globalContext).GiveBattleRewards(localPlayer.player.coreInfo, localPlayer.player.battleProgress, battleRewards);
				globalContext.GetGameLogicHandler().UnlockHeroesThatAreLocked(localPlayer);
			};
			globalContext.GetGameRpcService().ExecuteCmd(cmd);
		}
		else
		{
			List<LagHistogramTO> histogram = new List<LagHistogramTO>();
			foreach (KeyValuePair<int, int> count in lagHistogram.counts)
			{
				LagHistogramTO lagHistogramTO = new LagHistogramTO();
				lagHistogramTO.key = count.Key;
				lagHistogramTO.count = count.Value;
				histogram.Add(lagHistogramTO);
			}
			globalContext.GetGameRpcService().ExecuteCmd(new VerifyBattleResultCommand(globalContext.ticketService.battleTicket, finalResult, histogram, mapLevelTemplateId));
		}
	}

	public void ShowRewards(BattleRewardsNotificationTO battleRewards)
	{
		trophiesText.text = battleRewards.trophyChange.ToString("+0;-0;0");
		string rewards = string.Empty;
		for (int i = 0; i < battleRewards.rewardedCurrencies.Count; i++)
		{
			Currency currency = battleRewards.rewardedCurrencies[i];
			rewards += currency.amount + " " + localisationRepository.GetCurrencyName(currency.currencyTemplateId) + "\n";
		}
		rewardsText.text = rewards;
	}

	/// <summary>
	/// After the battle tutorial its stage is kept as done and the tutorial goes on over the main dialog, as a login
	/// takes it on; after a PvE battle the main dialog shows the Adventure map. A UI tutorial or bundle then due starts from
	/// there (a tutorial that moves to its own panel is not scrolled away from it).
	/// </summary>
	private void OnContinueClicked()
	{
		continueButton.interactable = false;
		GlobalContext globalContext = battleContext.globalContext;
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		BattleModel battleModel = battleContext.battleModel;
		bool endsBattleTutorial = !isReplayMode && battleModel.mapLevelTemplate.tutorialConfig != null;
		globalContext.GetGameContainer().EndCurrentBattleSession(true);
		if (!isReplayMode)
		{
			localPlayer.player.battle.lastBattleTicket = null;
			localPlayer.player.battle.lastBattleId = null;
		}
		if (endsBattleTutorial)
		{
			localPlayer.player.battleProgress.lastCompletedTutorialStage = TutorialStage.EndBattleTutorial;
			globalContext.GetGameRpcService().ExecuteCmd(new CompleteTutotrialStageCommand(TutorialStage.EndBattleTutorial));
		}
		MainDialog mainDialog = globalContext.GetRootUI().ShowMainDialog(false);
		if (endsBattleTutorial)
		{
			globalContext.GetRootUI().ShowDialogByDefault<UITutorialDialog>("UI/Tutorial/UITutorial").StartUITutorial(TutorialStage.EndBattleTutorial);
		}
		else if (battleModel.tickConstants.mapTemplate.IsPvEMap())
		{
			mainDialog.ScrollToPanel(MainDialog.PanelType.Map, true);
		}
		mainDialog.CheckTutorialAndBundle();
		Close();
	}

	public override bool IsCloseByDestroy()
	{
		return true;
	}

	public override string GetDialogID()
	{
		return "BattleResultDialog";
	}
}
