using snake.game.model;
using snake.model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The end of a battle: the local player's place and whether they won, then the rewards once the
/// server sends them. Continue ends the battle session and goes back to the main menu.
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
		if (finalResult.winnerIds.Count == 0)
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

	private void OnContinueClicked()
	{
		continueButton.interactable = false;
		GlobalContext globalContext = battleContext.globalContext;
		globalContext.GetGameContainer().EndCurrentBattleSession(true);
		if (!isReplayMode)
		{
			globalContext.GetLocalPlayer().player.battle.lastBattleTicket = null;
			globalContext.GetLocalPlayer().player.battle.lastBattleId = null;
		}
		globalContext.GetRootUI().ShowMainDialog(true);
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
