/*
 * Fills one row of an alliance member list and opens that member's profile when the row is
 * clicked. InitDependencies must run before Init, because Init reads the localisation repository
 * and the click handler uses the root UI that InitDependencies stores. The row shows the member's
 * player card, localized role and list position.
 */
using snake.game.model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AllianceMemberElement : MonoBehaviour
{
	GlobalContext globalContext;
	LocalisationRepository localisationRepository;
	RootUI rootUI;
	[SerializeField]
	Button button;
	[SerializeField]
	TextMeshProUGUI resultPositionText;
	[SerializeField]
	PlayerElement playerDisplay;
	[SerializeField]
	TextMeshProUGUI playerRole;
	PlayerInfoTO playerInfo;

	string parentPopupId;

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		this.localisationRepository = globalContext.localisationRepository;
		playerDisplay.InitDependencies(globalContext);

		rootUI = globalContext.GetRootUI();
	}

	public void Init(AlliancePlayerInfo alliancePlayerInfo, int listPosition, PlayerInfoTO playerInfo, string parentPopupId)
	{
		this.playerInfo = playerInfo;
		this.parentPopupId = parentPopupId;
		playerDisplay.ShowPlayer(playerInfo.playerId, playerInfo.name, playerInfo.level, playerInfo.portrait, alliancePlayerInfo.trophyCount);
		playerRole.text = localisationRepository.GetEnum(alliancePlayerInfo.allianceRole.ToString());
		resultPositionText.text = listPosition.ToString();

		// Clearing first leaves a single click handler when the same row is initialised again.
		button.onClick.RemoveAllListeners();
		button.onClick.AddListener(OnClicked);
	}

	void OnClicked()
	{
		rootUI.ShowPopupAsChild<PlayerProfilePopup>(parentPopupId, "UI/PlayerProfile/PlayerProfilePopup", false, p =>
		{
			p.Init(playerInfo.playerId);
		}, "UI/PopupDialog");
	}
}
