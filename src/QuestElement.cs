using snake.game.model;
using snake.gameconfig.quests;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One quest on the quest board: its text, its progress and the claim button, which can be
/// pressed once the quest is ready to complete and not yet completed, and claims it.
/// </summary>
public class QuestElement : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI questText;
	[SerializeField]
	private TextMeshProUGUI progressText;
	[SerializeField]
	private TextMeshProUGUI claimButtonLabel;
	[SerializeField]
	private Button claimButton;
	[SerializeField]
	private Graphic highlight;

	public string questId { get; private set; }

	public void Init(QuestTemplate questTemplate, QuestsProgressTO progress, LocalisationRepository localisationRepository,
		System.Action<QuestTemplate> onClaimed)
	{
		questId = questTemplate.id;
		questText.text = localisationRepository.GetTranslation(questTemplate.textId);
		progressText.text = progress.amount + "/" + progress.amountRequired;

		string claimLabel = UILabelConstants.InProgress_Quests;
		if (progress.completed)
			claimLabel = UILabelConstants.QuestComplete_Quests;
		else if (progress.IsReadyToComplete())
			claimLabel = UILabelConstants.ClaimQuest_Quests;
		claimButtonLabel.text = localisationRepository.GetTranslation(claimLabel);
		claimButton.interactable = !progress.completed && progress.IsReadyToComplete();
		claimButton.onClick.RemoveAllListeners();
		claimButton.onClick.AddListener(() => onClaimed(questTemplate));
		Highlight(false);
	}

	public void Highlight(bool highlighted)
	{
		highlight.enabled = highlighted;
	}

	public Button GetClaimButton()
	{
		return claimButton;
	}
}
