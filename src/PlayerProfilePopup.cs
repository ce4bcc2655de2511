using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using snake.game.model;
using snake.gameconfig;
using snake.game.proto;
using System.Linq;
using System;

/// <summary>
/// a pop up for player profile
/// </summary>
public class PlayerProfilePopup : UIPopup 
{

	/// Injections
	GlobalContext globalContext;
	UIHelper uiHelper;
	LocalisationRepository localisationRepository;
	RootUI rootUI;
	GameRpcService gameRpcService;
	UserProfile localPlayer;

	/// Inspector Variables

	[SerializeField] TextMeshProUGUI titleLabel;
	[SerializeField] TextMeshProUGUI unlockedHeroesLabel;
	[SerializeField] TextMeshProUGUI heroDeckLabel;
	[SerializeField] Transform loadingIconParent;


	[Header("Player")]
	[SerializeField] Button changePlayerNameButton;
	[SerializeField] PlayerElement playerDisplay;
	[SerializeField] TextMeshProUGUI clanRoleText;	
	[SerializeField] ExperienceBar experienceBar;
	[SerializeField] Button btnProfileImageSelection;

	[Header("Heroes")]
	[SerializeField] PlayerHeroDisplay deckHeroPrefab;
	[SerializeField] Transform deckHeroParent;
	[SerializeField] PlayerHeroDisplay unlockedHeroPrefab;
	[SerializeField] Transform unlockedHeroParent;
	[SerializeField] ToggleButtonGroup deckSelectionButtonGroup;

	[Header("Minions and Towers")]
	[SerializeField] TextMeshProUGUI minionLevelText;
	[SerializeField] TextMeshProUGUI towerLevelText;

	[Header("Alliance buttons")]
	[SerializeField] GameObject[] noAllianceObjects;
	[SerializeField] GameObject allianceButtonRoot;
	[SerializeField] Button btnPromoteInAlliance;
	[SerializeField] Button btnDemoteInAlliance;
	[SerializeField] Button btnKickFromAlliance;

	/// <summary>
	/// True only when the shown profile belongs to the local player; valid only after player has
	/// been set by Init(PlayerTO).
	/// </summary>
	public bool isLocalPlayer { 
		get {
			return player.playerId == localPlayer.playerId;
		}
	}
	
	// current player profile
	PlayerTO player;
	int heroDeckIndex;

	public override void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		localisationRepository = globalContext.localisationRepository;
		uiHelper = globalContext.uiHelper;
		rootUI = globalContext.GetRootUI();
		gameRpcService = globalContext.GetGameRpcService();
		localPlayer = globalContext.GetLocalPlayer();

		playerDisplay.InitDependencies(globalContext);
		experienceBar.InitDependencies(globalContext);

		playerDisplay.ShowEmpty();
		clanRoleText.text = string.Empty;

		globalContext.uiHelper.ShowLoadingIcon(loadingIconParent);
		
		uiHelper.SetControlLabel(btnPromoteInAlliance.gameObject, "PromoteInAlliance_PlayerProfile", localisationRepository);
		uiHelper.SetControlLabel(btnDemoteInAlliance.gameObject, "DemoteInAlliance_PlayerProfile", localisationRepository);
		uiHelper.SetControlLabel(btnKickFromAlliance.gameObject, "KickFromAlliance_PlayerProfile", localisationRepository);

		titleLabel.text = localisationRepository.GetTranslation("Title_PlayerProfile");
		unlockedHeroesLabel.text = localisationRepository.GetTranslation("UnlockedHeroes_PlayerProfile");
	}

	/// <summary>
	/// Puts the popup into a loading state with every action locked, then fetches the profile;
	/// Init(PlayerTO) runs only when a non-null first entry comes back.
	/// </summary>
	public void Init(string playerId) {
		btnProfileImageSelection.interactable = false;
		changePlayerNameButton.interactable = false;
		DisableAllButtons();
		loadingIconParent.gameObject.SetActive(true);
		deckSelectionButtonGroup.gameObject.SetActive(false);
		allianceButtonRoot.SetActive(false);
		for (int i = 0; i < noAllianceObjects.Length; i++) {
			noAllianceObjects[i].SetActive(true);
		}

		var cmd = new GetPlayerDetailsCommand(new List<string>() { playerId });
		cmd.OnResponded = OnGetPlayerDetailsResponded;
		gameRpcService.ExecuteCmd<GetPlayerDetailsCommand>(cmd);
	}

	public void OnGetPlayerDetailsResponded(RespGetPlayerDetails resp) {
		// An empty or null first result leaves the popup in its loading state with all buttons
		// disabled.
		if (resp.playerDetails.Count > 0 && resp.playerDetails[0] != null) {
			Init(resp.playerDetails[0]);
		}
	}
	
	/// <summary>
	/// Fills the popup from a loaded profile. Listeners are removed before being added, because
	/// Refresh calls this again and each repeat would otherwise stack one more handler per button.
	/// </summary>
	public void Init(PlayerTO player)
	{
		this.player = player;

		btnProfileImageSelection.interactable = isLocalPlayer;
		changePlayerNameButton.interactable = isLocalPlayer;
		loadingIconParent.gameObject.SetActive(false);

		UpdatePlayerInformation();

		heroDeckIndex = player.battle.currentDeckIndex;

		if (isLocalPlayer) {
			deckSelectionButtonGroup.gameObject.SetActive(true);
			// The local player's saved deck is switched on first, then the profile's deck index is
			// set without notifying, so SetCurrentDeck is not fired during setup.
			deckSelectionButtonGroup.GetToggleButtonByIndex(localPlayer.player.battle.currentDeckIndex).isOn = true;
			deckSelectionButtonGroup.SetToggleOn(heroDeckIndex, false);
			deckSelectionButtonGroup.onMemberChanged.RemoveAllListeners();
			deckSelectionButtonGroup.onMemberChanged.AddListener(SetCurrentDeck);
			
			// Deck toggles are labelled from one, so index 0 shows "1".
			for (int i = 0; i < deckSelectionButtonGroup.toggleCount; i++) {
				deckSelectionButtonGroup.GetToggleButtonByIndex(i).SetAllLabels((i + 1).ToString());
			}
		} else {
			deckSelectionButtonGroup.gameObject.SetActive(false);
		}

		btnProfileImageSelection.onClick.RemoveAllListeners();
		btnProfileImageSelection.onClick.AddListener(OnProfileImageSelectionClicked);

		btnPromoteInAlliance.onClick.RemoveAllListeners();
		btnDemoteInAlliance.onClick.RemoveAllListeners();
		btnKickFromAlliance.onClick.RemoveAllListeners();
		btnPromoteInAlliance.onClick.AddListener(OnPromoteClicked);
		btnDemoteInAlliance.onClick.AddListener(OnDemoteClicked);
		btnKickFromAlliance.onClick.AddListener(OnRemoveMemberClicked);

		changePlayerNameButton.onClick.RemoveAllListeners();
		
		changePlayerNameButton.onClick.AddListener(OnChangePlayerNameClicked);

		UpdateAllianceControls();

		// Earlier entries are destroyed first, so a Refresh replaces the list instead of adding to it.
		foreach (Transform t in unlockedHeroParent) {
			Destroy(t.gameObject);
		}
		foreach (var hero in player.heroes.unlockedHeroes.Values) {
			PlayerHeroDisplay playerHeroDisplay = Instantiate(unlockedHeroPrefab);
			playerHeroDisplay.transform.SetParent(unlockedHeroParent, false);
			playerHeroDisplay.InitDependencies(globalContext);
			playerHeroDisplay.ShowHero(hero, false);
			HeroTemplate template = globalContext.gameConfigHandler.config.HeroById(hero.heroTemplateId);
			RarityDisplay rarityDisplay = playerHeroDisplay.GetComponent<RarityDisplay>();
			if (rarityDisplay != null) {
				// Template rank starts at 1 while the rarity enum starts at 0: rank 3 shows the
				// CurrencyRarity value 2.
				rarityDisplay.ShowStars((CurrencyRarity)(template.rank - 1));
			}
		}
		ShowHeroDeck();
	}

	void Refresh() {
		Init(player);
	}
	
	void ReloadProfile() {
		playerDisplay.Init(player);
	}

	void UpdatePlayerInformation()
	{
		playerDisplay.Init(player);

		if (!string.IsNullOrEmpty(player.coreInfo.allianceId)) {
			clanRoleText.text = localisationRepository.GetEnum(player.coreInfo.allianceRole.ToString());
		} else {
			clanRoleText.text = string.Empty;
		}
		
		string levelPrefix = localisationRepository.GetTranslation("HeroLevelPrefix");

		// Tower and minion levels come from the level of the profile being shown.
		var playerLevelTemplate = globalContext.gameConfigHandler.config.GetPlayerLevelTemplate(player.coreInfo.level);
		towerLevelText.text = string.Format("{0} {1}", levelPrefix, playerLevelTemplate.towerLevel.ToString());
		minionLevelText.text = string.Format("{0} {1}", levelPrefix, playerLevelTemplate.minionLevel.ToString());

		var currentXp = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(player.coreInfo, CurrencyType.PlayerXP);
		experienceBar.UpdateXpBar(currentXp, false);
	}

	void UpdateAllianceControls() {
		// Controls appear only when viewing another player who belongs to the same alliance as the
		// local player.
		bool showAllianceControls = !string.IsNullOrEmpty(player.coreInfo.allianceId)
			&& localPlayer.player.playerId != player.playerId
			&& !string.IsNullOrEmpty(player.coreInfo.allianceId)
			&& player.coreInfo.allianceId == localPlayer.player.coreInfo.allianceId;
		allianceButtonRoot.SetActive(showAllianceControls);
		for (int i = 0; i < noAllianceObjects.Length; i++) {
			noAllianceObjects[i].SetActive(!showAllianceControls);
		}

		if (showAllianceControls) {
			var localRole = localPlayer.player.coreInfo.allianceRole;
			var otherMemberRole = player.coreInfo.allianceRole;

			// Only the Owner can promote; a Member becomes a Lord and a Lord takes over ownership
			// (see OnPromoteClicked).
			var canPromote = (otherMemberRole == AllianceRole.Lord || otherMemberRole == AllianceRole.Member) && localRole == AllianceRole.Owner;
			btnPromoteInAlliance.interactable = canPromote;
			btnDemoteInAlliance.interactable = localRole == AllianceRole.Owner && otherMemberRole == AllianceRole.Lord;
			// The Owner may remove anyone; a Lord may remove only plain Members.
			btnKickFromAlliance.interactable = localRole == AllianceRole.Owner || (localRole == AllianceRole.Lord && otherMemberRole == AllianceRole.Member);
		}
	}

	/// <summary>
	/// deckNumber is the zero-based toggle index, used directly as an index into
	/// player.battle.decks.
	/// </summary>
	void SetCurrentDeck(int deckNumber) {
		heroDeckIndex = deckNumber;
		ShowHeroDeck();
	}

	void ShowHeroDeck() {
		if (isLocalPlayer) {
			heroDeckLabel.text = string.Format("{0} {1}", localisationRepository.GetTranslation("HeroDeckLabel_PlayerProfile"), (heroDeckIndex + 1).ToString());
		} else {
			heroDeckLabel.text = localisationRepository.GetTranslation("CurrentHeroDeckLabel_PlayerProfile");
		}
		
		// Old deck entries are destroyed first so switching decks replaces the list instead of
		// adding to it.
		foreach (Transform t in deckHeroParent.transform) {
			Destroy(t.gameObject);
		}

		// An index outside the deck list leaves the deck area empty rather than throwing.
		if (heroDeckIndex < 0 || heroDeckIndex >= player.battle.decks.Count) {
			return;
		}
		
		var deck = player.battle.decks[heroDeckIndex];
		if (deck == null) {
			return;
		}

		// Each deck entry is a hero template id, looked up among the player's unlocked heroes.
		for (int i = 0; i < deck.heroes.Count; i++) {
			var hero = player.heroes.GetUnlockedHeroByTemplateId(deck.heroes[i]);
			PlayerHeroDisplay display = Instantiate(deckHeroPrefab);
			display.transform.SetParent(deckHeroParent, false);
			display.InitDependencies(globalContext);
			display.ShowHero(hero, false);

			SpellDisplay spellDisplay = display.GetComponent<SpellDisplay>();
			if (spellDisplay != null) {
				spellDisplay.InitDependencies(globalContext);
				spellDisplay.ShowBasicSpell(hero.currentSpellTemplateId);
			}

			HeroTemplate template = globalContext.gameConfigHandler.config.HeroById(hero.heroTemplateId);
			RarityDisplay rarityDisplay = display.GetComponent<RarityDisplay>();
			if (rarityDisplay != null) {
				rarityDisplay.ShowStars((CurrencyRarity)(template.rank - 1));
			}
		}
	}

	/// <summary>
	/// A Member is promoted straight away; promoting a Lord transfers ownership and so first asks
	/// for confirmation. Buttons are locked either way until a response or a refresh.
	/// </summary>
	void OnPromoteClicked() {
		var role = player.coreInfo.allianceRole;
		// Locked before the request goes out: a reply can come at once (the offline backend answers
		// within ExecuteCmd) and unlocks them again.
		DisableAllButtons();
		if (role == AllianceRole.Member) {
			var cmd = new PromoteAllianceMemberCommand(player.playerId);
			cmd.OnResponded = OnPromoteMemberResponded;
			gameRpcService.ExecuteCmd<PromoteAllianceMemberCommand>(cmd);
		} else if (role == AllianceRole.Lord) {
			string msgTitle = localisationRepository.GetTranslation("ConfirmTransferOwnershipTitle_PlayerProfile");
			string msgText = localisationRepository.GetTranslation("ConfirmTransferOwnershipMessage_PlayerProfile");
			// Cancelling this confirmation passes null, so nothing resets the buttons; they stay
			// locked until the popup is refreshed.
			var confirmPopup = rootUI.ShowConfirmationPopup(GetPopupID());
			confirmPopup.InitOKMessage(
				msgTitle,
				msgText,
				SendTransferAllianceCommand,
				null
			);
		}
	}

	void SendTransferAllianceCommand() {
		var cmd = new TransferAllianceOwnerCommand(player.playerId);
		cmd.OnResponded = OnTransferAllianceResponded;
		gameRpcService.ExecuteCmd<TransferAllianceOwnerCommand>(cmd);
	}

	/// <summary>
	/// A status of 0 means success. The role is changed locally to match the server, then the popup
	/// is rebuilt.
	/// </summary>
	void OnPromoteMemberResponded(RespPromoteAllianceMember resp) {
		string message;
		if (resp.status == 0) {
			player.coreInfo.allianceRole = AllianceRole.Lord;
			var roleText = localisationRepository.GetEnum(player.coreInfo.allianceRole.ToString());
			message = localisationRepository.GetTranslation("PromotionSuccessful_PlayerProfile");
			// The translated text takes the new role name as its {0} argument.
			message = string.Format(message, roleText);
			Refresh();
		} else {
			message = localisationRepository.GetTranslation("PromotionFailed_PlayerProfile");
			UpdateAllianceControls();
		}
		ShowAllianceManagementConfirmation(message);
	}

	void OnTransferAllianceResponded(RespTransferAllianceOwnership resp) {
		string message;
		if (resp.status == 0) {
			// After a transfer the two players swap: the target becomes Owner and the local player
			// becomes Lord, which removes the local player's owner-only controls.
			player.coreInfo.allianceRole = AllianceRole.Owner;
			var localPlayer = globalContext.GetLocalPlayer();
			localPlayer.player.coreInfo.allianceRole = AllianceRole.Lord; 
			var roleText = localisationRepository.GetEnum(player.coreInfo.allianceRole.ToString());
			message = localisationRepository.GetTranslation("PromotionSuccessful_PlayerProfile");
			message = string.Format(message, roleText);
			btnPromoteInAlliance.interactable = false;
			Refresh();
		} else {
			message = localisationRepository.GetTranslation("PromotionFailed_PlayerProfile");
			UpdateAllianceControls();
		}
		ShowAllianceManagementConfirmation(message);
	}

	void OnDemoteClicked() {
		DisableAllButtons();
		var cmd = new DemoteAllianceMemberCommand(player.playerId);
		cmd.OnResponded = OnDemoteMemberResponded;
		gameRpcService.ExecuteCmd<DemoteAllianceMemberCommand>(cmd);
	}

	void OnDemoteMemberResponded(RespDemoteAllianceMember resp) {
		string message;
		if (resp.status == 0) {
			player.coreInfo.allianceRole = AllianceRole.Member;
			var roleText = localisationRepository.GetEnum(player.coreInfo.allianceRole.ToString());
			message = localisationRepository.GetTranslation("DemotionSuccessful_PlayerProfile");
			message = string.Format(message, roleText);
			Refresh();
		} else {
			message = localisationRepository.GetTranslation("DemotionFailed_PlayerProfile");
			UpdateAllianceControls();
		}
		ShowAllianceManagementConfirmation(message);
	}

	void OnRemoveMemberClicked() {
		DisableAllButtons();
		var cmd = new RemoveAllianceMemberCommand(player.playerId);
		cmd.OnResponded = OnRemoveMemberResponded;
		gameRpcService.ExecuteCmd<RemoveAllianceMemberCommand>(cmd);
	}

	/// <summary>
	/// On success the target's alliance data is cleared locally, so UpdateAllianceControls hides
	/// the management buttons.
	/// </summary>
	void OnRemoveMemberResponded(RespRemoveAllianceMember resp) {
		string message;
		if (resp.status == 0) {
			message = localisationRepository.GetTranslation("KickSuccessful_PlayerProfile");
			player.playerAlliance = null;
			player.coreInfo.allianceId = null;
			player.coreInfo.allianceRole = AllianceRole.Member;
			Refresh();
		} else {
			message = localisationRepository.GetTranslation("KickFailed_PlayerProfile");		
			UpdateAllianceControls();
		}
		ShowAllianceManagementConfirmation(message);
	}

	void ShowAllianceManagementConfirmation(string confirmationMessage) {
		string msgTitle = localisationRepository.GetTranslation("AllianceManagementTitle_PlayerProfile");
		var popUp = rootUI.ShowConfirmationPopup(GetPopupID());
		popUp.InitOKMessage(
			msgTitle,
			confirmationMessage
		);
		// Runs after every management response, so the labels and button states follow the role
		// that was just changed locally.
		UpdatePlayerInformation();
		UpdateAllianceControls();
	}

	void OnChangePlayerNameClicked() {
		ChangePlayerNamePopup popup = rootUI.ShowChangePlayerNamePopup(GetPopupID());
		popup.Init();
		// The profile display is reloaded when the rename popup closes, so the new name shows up.
		popup.AddCloseAction(ReloadProfile);
	}

	void OnProfileImageSelectionClicked() {
		rootUI.ShowPopupAsChild<ProfileImageSelectionPopup>(
			GetPopupID(),
			"UI/PlayerProfile/PlayerProfileImagePopup",
			false,
			(p) => {
				p.AddCloseAction(ReloadProfile);
				p.ShowIcons();
			},
			"UI/SmallPopupDialog"
		);
	}

	/// <summary>
	/// Locks the alliance actions while a request is pending, so one click cannot send twice.
	/// </summary>
	void DisableAllButtons() {
		btnDemoteInAlliance.interactable = false;
		btnPromoteInAlliance.interactable = false;
		btnKickFromAlliance.interactable = false;
	}

	public override string GetPopupID() {
		return "PlayerProfilePopup";
	}
}
