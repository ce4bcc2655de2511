/*
 * Drives the form used both to create a new alliance and to edit the player's current one.
 * InitDependencies wires labels, limits and mode-independent listeners once. Init then switches
 * the form into create mode, or InitUpdateAlliance into edit mode prefilled from an AllianceTO,
 * and each rebinds the main button to its own handler. A click opens a confirmation popup, and
 * confirming sends the form values through the game logic handler. The response callback either
 * shows an error popup or stores the alliance on the local player and invokes the stored success
 * callback. The creationInProgress flag, read every frame by Update, keeps the button disabled
 * while a request is pending.
 */
using System;
using System.Collections.Generic;
using snake.gameconfig;
using snake.game;
using snake.game.model;
using snake.game.proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


public class CreateAllianceContentPanel : UITab
{
	/// <summary>
	/// True after InitUpdateAlliance and false after Init, so callers can tell which of the two
	/// flows the form is showing.
	/// </summary>
	public bool updateAllianceMode { get; private set; }

	[Header("Name")]
	[SerializeField] private TextMeshProUGUI nameLabel;
	[SerializeField] private TMP_InputField nameInputField;
	[SerializeField] private Button btnClearName;
	[Header("Description")]
	[SerializeField] private TextMeshProUGUI descriptionLabel;
	[SerializeField] private TMP_InputField descriptionInputField;
	[SerializeField] private Button btnDescName;

	[Header("Badge")]
	[SerializeField] private TextMeshProUGUI badgeLabel;
	[SerializeField] private Image badgeIcon;
	[SerializeField] private TextMeshProUGUI badgeName;
	[SerializeField] private Button btnBrowseBadge;

	[Header("Type/trophies")]
	[SerializeField] private TextMeshProUGUI allianceTypeText;
	[SerializeField] private TextMeshProUGUI requiredTrophyText;

	[SerializeField] private TextSpinner allianceTypeBar;
	[SerializeField] private TMP_InputField requiredTrophy;

	/// <summary>
	/// Written only by ValidateRequiredTrophyTextInput, which stores the clamped value; this value,
	/// not the raw input text, is what create and update requests send.
	/// </summary>
	private int numRequiredTrophies;

	[Header("Creation")]
	[SerializeField] private Button btnCreate;
	[SerializeField] private TextMeshProUGUI createBtnText;
	[SerializeField] private TextMeshProUGUI allianceCostText;
	[SerializeField] private GameObject createCostObject;

	/// <summary>
	/// Set while an update confirmation popup or a server request is open; ValidateCreation returns
	/// false while it is set, which disables the button.
	/// </summary>
	private bool creationInProgress;
	private PlayerBasicService playerBasicService;

	private UserProfile localPlayer;
	private GameConfig gameConfig;
	private GlobalContext globalContext;
	private RootUI rootUI;
	private LocalisationRepository localisationRepository;
	private UIHelper uiHelper;

	/// <summary>
	/// Every AllianceType value in Enum.GetValues order. The spinner labels are built in the same
	/// order, so a spinner position is also an index into this array.
	/// </summary>
	private AllianceType[] allianceTypes;
	/// <summary>
	/// Null or empty means no badge; OnSelectedBadge is the only writer.
	/// </summary>
	private string badgeId;
	private int allianceTypeIndex;

	/// <summary>
	/// Shared by both modes: invoked after a successful create and also after a successful update.
	/// </summary>
	private Action onCreatedSuccessfully;

	/// <summary>
	/// One-time setup: caches services from the context, localises the static labels, applies
	/// character limits from config and registers the listeners that do not depend on the mode.
	/// </summary>
	public override void InitDependencies (GlobalContext globalContext)
	{
		localisationRepository = globalContext.localisationRepository;
		uiHelper = globalContext.uiHelper;
		rootUI = globalContext.GetRootUI ();
		localPlayer = globalContext.GetLocalPlayer ();
		gameConfig = globalContext.gameConfigHandler.config;
		playerBasicService = globalContext.playerBasicService;
		this.globalContext = globalContext;
		uiHelper.SetControlLabel (nameInputField.placeholder.gameObject, "NamePlaceholder_AllianceCreate", localisationRepository);
		uiHelper.SetControlLabel (descriptionInputField.placeholder.gameObject, "DescPlaceholder_AllianceCreate", localisationRepository);

		nameLabel.text = localisationRepository.GetTranslation ("Name_AllianceCreate");
		descriptionLabel.text = localisationRepository.GetTranslation ("Desc_AllianceCreate");

		nameInputField.characterLimit = gameConfig.root.maxNameSize;
		descriptionInputField.characterLimit = gameConfig.root.allianceConfig.maxAllianceDescriptionLength;

		btnClearName.onClick.AddListener (ClearAllianceName);
		btnDescName.onClick.AddListener (ClearAllianceDesc);

		if (badgeLabel != null) {
			badgeLabel.text = localisationRepository.GetTranslation ("Badge_AllianceCreate");
		}
		badgeName.text = localisationRepository.GetTranslation ("NoBadge_AllianceCreate");
		btnBrowseBadge.onClick.AddListener (OnBrowseBadge);

		allianceTypeText.text = localisationRepository.GetTranslation ("AllianceType_AllianceCreate");
		requiredTrophyText.text = localisationRepository.GetTranslation ("RequiredTrophy_AllianceCreate");

		allianceCostText.text = globalContext.gameConfigHandler.config.root.allianceConfig.premiumCostOfCreatingAlliance.ToString();

		// The text is set before the validator listener is added, so this initial value does not
		// pass through it.
		requiredTrophy.text = 0.ToString ();
		requiredTrophy.onValueChanged.AddListener (ValidateRequiredTrophyTextInput);
		// Each spinner label is looked up by the enum value's name, giving exactly one label per
		// entry of allianceTypes.
		allianceTypes = (AllianceType[])Enum.GetValues (typeof(AllianceType));
		string[] spinnerTexts = new string[allianceTypes.Length];
		for (int i = 0; i < allianceTypes.Length; i++) {
			spinnerTexts [i] = localisationRepository.GetEnum (allianceTypes [i].ToString ());
		}
		allianceTypeBar.SetStringValues (spinnerTexts);
		// The spinner reports a position, which is stored as-is and later used to index
		// allianceTypes.
		allianceTypeBar.onValueChanged.AddListener ((int newValue) => {
			allianceTypeIndex = newValue;
		});

		// Starts disabled; Update recomputes it every frame from ValidateCreation.
		btnCreate.interactable = false;
	}

	/// <summary>
	/// Switches the form to create mode: clears the text fields and the badge, shows the cost and
	/// rebinds the create button.
	/// </summary>
	public void Init (Action onCreatedSuccessfully)
	{
		updateAllianceMode = false;
		creationInProgress = false;
		this.onCreatedSuccessfully = onCreatedSuccessfully;
		createCostObject.SetActive (true);
		ClearAllianceDesc ();
		ClearAllianceName ();
		OnSelectedBadge (null);

		// The validator registered in InitDependencies listens to this field, which keeps
		// numRequiredTrophies in step with the text shown.
		requiredTrophy.text = 0.ToString ();

		// Listeners are removed first because InitUpdateAlliance binds OnUpdateClicked to the same
		// button; without this, one click could run both the create and update flows.
		btnCreate.onClick.RemoveAllListeners ();
		btnCreate.onClick.AddListener (OnCreateClicked);

		createBtnText.text = localisationRepository.GetTranslation ("Create_AllianceCreate");

		// The lambda returns either the typed character or '\0', which the input field treats as
		// rejecting that keystroke.
		nameInputField.onValidateInput += (string input, int charIndex, char addedChar) =>
		{
			return ValidateNameTextInput(addedChar);
		};

		descriptionInputField.onValidateInput += (string input, int charIndex, char addedChar) =>
		{
			return ValidateDescriptionTextInput(addedChar);
		};
	}

	/// <summary>
	/// Switches the form to edit mode. Every field is filled from the given alliance, and the
	/// creation cost is hidden because updates go through a plain confirmation.
	/// </summary>
	public void InitUpdateAlliance (AllianceTO currentAlliance, Action onUpdatedSuccessfully)
	{
		updateAllianceMode = true;
		creationInProgress = false;
		createCostObject.SetActive (false);

		nameInputField.text = currentAlliance.coreInfo.name;
		// A null description is shown as an empty field rather than assigned as null.
		descriptionInputField.text = currentAlliance.coreInfo.description != null ? currentAlliance.coreInfo.description : string.Empty;
		OnSelectedBadge (currentAlliance.coreInfo.badgeId);
		// The spinner is positioned by the enum's numeric value, while allianceTypeIndex is found
		// by position in allianceTypes. The two agree when the enum's values run 0 to n-1.
		allianceTypeBar.SetValue ((int)currentAlliance.coreInfo.allianceType);
		requiredTrophy.text = currentAlliance.coreInfo.requiredTrophies.ToString ();
		allianceTypeIndex = Array.IndexOf (allianceTypes, currentAlliance.coreInfo.allianceType);
		this.onCreatedSuccessfully = onUpdatedSuccessfully;

		// Rebinds the button so that it sends an update instead of a create.
		btnCreate.onClick.RemoveAllListeners ();
		btnCreate.onClick.AddListener (OnUpdateClicked);

		createBtnText.text = localisationRepository.GetTranslation ("Update_AllianceCreate");

		nameInputField.onValidateInput += (string input, int charIndex, char addedChar) =>
		{
			return ValidateNameTextInput(addedChar);
		};

		descriptionInputField.onValidateInput += (string input, int charIndex, char addedChar) =>
		{
			return ValidateDescriptionTextInput(addedChar);
		};
	}

	/// <summary>
	/// Polled each frame so that the button follows name edits and request state without separate
	/// listeners.
	/// </summary>
	private void Update ()
	{
		btnCreate.interactable = ValidateCreation ();
	}

	/// <summary>
	/// Only checks that no request is pending and that the trimmed name is non-empty. For example,
	/// a name of three spaces trims to length 0 and disables the button. Description, badge and
	/// trophies are not checked.
	/// </summary>
	public bool ValidateCreation ()
	{
		if (creationInProgress || nameInputField.text.Trim ().Length == 0) {
			return false;
		}

		return true;
	}

	private void ClearAllianceName ()
	{
		nameInputField.text = string.Empty;
	}

	private void ClearAllianceDesc ()
	{
		descriptionInputField.text = string.Empty;
	}

	private void OnBrowseBadge ()
	{
		// The lambda receives the shown popup and fills it with the player's unlocked badge ids
		// and the current badgeId. It passes OnSelectedBadge as the selection callback.
		globalContext.GetRootUI ().ShowPopup<AllianceIconSelectionPopup> ("UI/IconSelectPopup", false, (AllianceIconSelectionPopup iconSelectionPopup) => {
			List<string> unlockedBadge = new List<string> ();
			// Without additionalInfo, the unlocked set passed to the popup is empty.
			if (localPlayer.player.additionalInfo != null) {
				unlockedBadge.AddRange (localPlayer.player.additionalInfo.unlockedAllianceBadgeIconIds);
			}
			iconSelectionPopup.ShowIcons (badgeId, "AllianceAndPlayerIcons", new HashSet<string> (unlockedBadge), globalContext.gameConfigHandler.config.allianceIcons, OnSelectedBadge);
		});
	}

	/// <summary>
	/// Stores the chosen badge and updates the preview. A non-empty id shows its icon, with the id
	/// itself as the name. Null or empty shows the localised no-badge label and an empty icon.
	/// </summary>
	private void OnSelectedBadge (string badgeId)
	{
		this.badgeId = badgeId;
		if (!string.IsNullOrEmpty (badgeId)) {
			IconTemplate badge = gameConfig.allianceIcons [badgeId];
			globalContext.uiHelper.SetAllianceProfileIcon (badge, badgeIcon);
			badgeName.text = badgeId;
		} else {
			badgeName.text = localisationRepository.GetTranslation ("NoBadge_AllianceCreate");
			globalContext.uiHelper.SetEmptyPlayerProfileIcon (badgeIcon);
		}
	}

	/// <summary>
	/// Opens the premium purchase confirmation and formats the configured cost into the message
	/// template; for example, a cost of 500 fills {0} with 500. Confirming leads to
	/// OnCreateAllianceConfirmed, and cancelling leads to OnCreateAllianceCancelled.
	/// </summary>
	private void OnCreateClicked ()
	{
		int allianceCost = globalContext.gameConfigHandler.config.root.allianceConfig.premiumCostOfCreatingAlliance;
		string title = localisationRepository.GetTranslation ("ConfirmationTitle_AllianceCreate");
		string messageTemplate = localisationRepository.GetTranslation ("ConfirmationMessage_AllianceCreate");
		string message = string.Format (messageTemplate, allianceCost);
		ConfirmationPurchasePopup popup = rootUI.ShowPurchaseConfirmationPopup (null);
		popup.Init (title, message, CurrencyType.Premium, OnCreateAllianceConfirmed, OnCreateAllianceCancelled, allianceCost, true, null, null);
	}

	/// <summary>
	/// Unlike the create path, the flag is set as soon as the popup opens, so the button stays
	/// disabled until the player confirms or cancels.
	/// </summary>
	private void OnUpdateClicked ()
	{
		ConfirmationPopup popup = rootUI.ShowConfirmationPopup (null);
		popup.Init (localisationRepository.GetTranslation ("UpdateConfirmationTitle_AllianceCreate"), localisationRepository.GetTranslation ("UpdateConfirmationMessage_AllianceCreate"), OnUpdateAllianceConfirmed, OnCreateAllianceCancelled);
		creationInProgress = true;
	}

	/// <summary>
	/// Shared cancel handler for both flows; clearing the flag lets Update re-enable the button.
	/// </summary>
	private void OnCreateAllianceCancelled ()
	{
		creationInProgress = false;
	}

	/// <summary>
	/// Sends the trimmed name but the description as typed. The type comes from allianceTypeIndex
	/// and the trophy requirement from numRequiredTrophies.
	/// </summary>
	private void OnCreateAllianceConfirmed ()
	{
		creationInProgress = true;
		globalContext.GetGameLogicHandler ().CreateAlliance (nameInputField.text.Trim(), descriptionInputField.text, null, allianceTypes [allianceTypeIndex], badgeId, numRequiredTrophies, localPlayer, OnCreatingResponded);
	}

	private void OnGoToShop ()
	{
		GameObject dialog = globalContext.GetRootUI ().GetDialog("MainDialog");

		if (dialog != null) {
			MainDialog d = dialog.GetComponent<MainDialog> ();

			d.ScrollToPanel (MainDialog.PanelType.Shop, false);
		}
	}

	/// <summary>
	/// On failure, shows an error popup and clears the flag so the player can retry. On success,
	/// the local profile is set to own the new alliance before the callback runs. The flag stays
	/// set, leaving the button disabled until Init or InitUpdateAlliance resets it.
	/// </summary>
	private void OnCreatingResponded (RespCreateAlliance resp)
	{
		if (resp.status != snake.game.proto.CreateAllianceStatus.Success) {
			string title = localisationRepository.GetTranslation ("AllianceError_Title");
			string message = localisationRepository.GetTranslation ("CreateAllianceFailure_Message");
			string ok = globalContext.localisationRepository.GetTranslation ("OK_Default");
			MNPopupHelper.ShowMNPopup (title, message, ok, null);
			creationInProgress = false;
		} else {
			localPlayer.player.coreInfo.allianceId = resp.alliance.coreInfo.id;
			localPlayer.player.coreInfo.allianceRole = AllianceRole.Owner;
			localPlayer.player.playerAlliance = resp.alliance;

			onCreatedSuccessfully ();
			// Reads the alliance id and type back from the profile just updated, and logs the
			// configured creation cost.
			globalContext.analyticsHelper.LogAllianceCreated (localPlayer.player.coreInfo.allianceId, (int)localPlayer.player.playerAlliance.coreInfo.allianceType, globalContext.gameConfigHandler.config.root.allianceConfig.premiumCostOfCreatingAlliance);
		}
	}

	/// <summary>
	/// Sends the same payload as the create request, but through UpdateAlliance.
	/// </summary>
	private void OnUpdateAllianceConfirmed ()
	{
		creationInProgress = true;
		globalContext.GetGameLogicHandler ().UpdateAlliance (nameInputField.text.Trim(), descriptionInputField.text, null, allianceTypes [allianceTypeIndex], badgeId, numRequiredTrophies, localPlayer, OnUpdatingResponded);
	}

	/// <summary>
	/// Mirrors OnCreatingResponded, including setting the role to Owner. Unlike it, this handler
	/// checks the callback for null and logs no analytics event.
	/// </summary>
	private void OnUpdatingResponded (RespUpdateAlliance resp)
	{
		if (resp.status != snake.game.proto.UpdateAllianceStatus.Success) {
			string title = localisationRepository.GetTranslation ("AllianceError_Title");
			string message = localisationRepository.GetTranslation ("UpdateAllianceFailure_Message");
			string ok = globalContext.localisationRepository.GetTranslation ("OK_Default");
			MNPopupHelper.ShowMNPopup (title, message, ok, null);
			creationInProgress = false;
		} else {
			localPlayer.player.coreInfo.allianceId = resp.alliance.coreInfo.id;
			localPlayer.player.coreInfo.allianceRole = AllianceRole.Owner;
			localPlayer.player.playerAlliance = resp.alliance;

			if (onCreatedSuccessfully != null) {
				onCreatedSuccessfully ();
			}
		}
	}

	/// <summary>
	/// Rejects any character the field's font cannot draw, so the name never contains glyphs that
	/// would render as missing.
	/// </summary>
	private char ValidateNameTextInput (char charToValidate)
	{
		char ret = charToValidate;
		if (!nameInputField.textComponent.font.HasCharacter (charToValidate)) {
			ret = '\0';
		}
		return ret;
	}

	/// <summary>
	/// Applies the same font check as ValidateNameTextInput, against the description field's font.
	/// </summary>
	private char ValidateDescriptionTextInput (char charToValidate)
	{
		char ret = charToValidate;
		if (!descriptionInputField.textComponent.font.HasCharacter (charToValidate)) {
			ret = '\0';
		}
		return ret;
	}

	/// <summary>
	/// Parses the field, clamps the result to 0..maxAllianceTrophyLimit and writes it back. For
	/// example, with a limit of 3000, typing 4500 stores 3000 and the field shows 3000. Text that
	/// does not parse as an int, such as an empty field, leaves numRequiredTrophies at its last
	/// value.
	/// </summary>
	private void ValidateRequiredTrophyTextInput (string stringToValidate)
	{
		int requiredTrophy;

		if (int.TryParse (stringToValidate, out requiredTrophy)) {
			int maxNumOfRequiredTrophies = gameConfig.root.allianceConfig.maxAllianceTrophyLimit;

			numRequiredTrophies = Mathf.Clamp (requiredTrophy, 0, maxNumOfRequiredTrophies);
			this.requiredTrophy.text = numRequiredTrophies.ToString ();
		}
	}
}
