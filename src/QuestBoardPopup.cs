/*
 * Lists the local player's quests of one kind. ShowQuests pairs each progress entry with its
 * config template, sizes the element list through ScrollItemManager and fills each element. Init
 * wires the achievement toggle, and each toggle change runs ShowQuests again. Claiming a quest
 * completes it through the game logic and rebuilds the list with the toggle's current state.
 * HighlightQuest and GetQuestElementById search only the elements currently shown.
 */
using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig.quests;
using UnityEngine;

/// <summary>
/// The local player's quests, one QuestElement each: the quests that reset, or with the
/// achievement toggle on, the one-time quests. A claimed quest gives its rewards and is shown
/// completed.
/// </summary>
public class QuestBoardPopup : UIPopup
{
	private GlobalContext globalContext;

	[SerializeField]
	private QuestElement questElementPrefab;
	[SerializeField]
	private Transform questElementParent;
	[SerializeField]
	private ToggleButton achievementButton;

	private List<QuestElement> questElements = new List<QuestElement>();
	private ScrollItemManager<QuestElement> questElementManager = new ScrollItemManager<QuestElement>();

	public override void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	public void Init()
	{
		// Removing before adding keeps a single listener when Init runs more than once on the same
		// popup.
		achievementButton.onValueChanged.RemoveListener(OnAchievementToggled);
		achievementButton.onValueChanged.AddListener(OnAchievementToggled);
		ShowQuests(achievementButton.isOn);
	}

	private void OnAchievementToggled(bool showOneTimeQuests)
	{
		ShowQuests(showOneTimeQuests);
	}

	private void ShowQuests(bool oneTimeQuests)
	{
		Dictionary<string, QuestTemplate> questTemplates = globalContext.gameConfigHandler.config.quests;
		List<QuestTemplate> shownTemplates = new List<QuestTemplate>();
		List<QuestsProgressTO> shownProgress = new List<QuestsProgressTO>();
		foreach (QuestsProgressTO progress in globalContext.GetLocalPlayer().player.questsProgress.questsProgress.Values)
		{
			QuestTemplate questTemplate;
			// Progress without a matching template is left out, so both lists stay the same length
			// and index i names the same quest in each.
			if (questTemplates.TryGetValue(progress.questId, out questTemplate) && questTemplate.isOneTimeQuest == oneTimeQuests)
			{
				shownTemplates.Add(questTemplate);
				shownProgress.Add(progress);
			}
		}

		// The loop below indexes shownTemplates by questElements, so it relies on the element list
		// being no longer than the shown quests after this call.
		questElementManager.GetScrollItems(questElements, shownTemplates.Count, () =>
		{
			QuestElement element = Instantiate(questElementPrefab);
			element.transform.SetParent(questElementParent, false);
			return element;
		});
		for (int i = 0; i < questElements.Count; i++)
		{
			questElements[i].Init(shownTemplates[i], shownProgress[i], globalContext.localisationRepository, OnQuestClaimed);
		}
	}

	private void OnQuestClaimed(QuestTemplate questTemplate)
	{
		globalContext.GetGameLogicHandler().CompleteQuest(globalContext.GetLocalPlayer(), questTemplate);
		// Rebuilt so every element shows the progress as it stands after the claim.
		ShowQuests(achievementButton.isOn);
	}

	public void HighlightQuest(string questId, bool highlighted)
	{
		QuestElement questElement = GetQuestElementById(questId);
		if (questElement != null)
		{
			questElement.Highlight(highlighted);
		}
	}

	public QuestElement GetQuestElementById(string questId)
	{
		for (int i = 0; i < questElements.Count; i++)
		{
			if (questElements[i].questId == questId)
			{
				return questElements[i];
			}
		}
		return null;
	}

	public ToggleButton GetAchievementButton()
	{
		return achievementButton;
	}
}
