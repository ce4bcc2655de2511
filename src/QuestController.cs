/*
 * Wires the quests button and shows its notification marker when any quest is not completed but is
 * ready to complete. Clicking hides the marker, disables the button and opens the quest board
 * popup. The popup's init callback re-enables the button.
 */
using snake.game.model;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QuestController : MonoBehaviour
{
	private RootUI rootUI;
	private UserProfile localPlayer;

	[SerializeField]
	private Button questsButton; 

	[SerializeField]
	private Graphic questsNotification;

	public void InitDependencies(GlobalContext globalContext)
	{
		rootUI = globalContext.GetRootUI();
		localPlayer = globalContext.GetLocalPlayer();

		questsButton.onClick.AddListener(OnQuestsClicked);
		questsNotification.enabled = false;

		Dictionary<string, QuestsProgressTO> questsProgress = localPlayer.player.questsProgress.questsProgress;
		// Stops at the first match; an empty progress dictionary leaves the marker hidden.
		foreach (var progress in questsProgress.Values)
		{
			if (!progress.completed && progress.IsReadyToComplete())
			{
				questsNotification.enabled = true;
				break;
			}
		}
	}

	private void OnQuestsClicked()
	{	
		questsButton.enabled = false;
		questsNotification.enabled = false;
		rootUI.ShowPopup<QuestBoardPopup>("UI/QuestsBoard/QuestsBoardPopup", false, (l) => {
			l.Init();
			questsButton.enabled = true;
		});
	}

	public Button GetQuestsButton()
	{
		return questsButton;
	}
}
