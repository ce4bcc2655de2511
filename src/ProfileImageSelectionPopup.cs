/*
 * Lets the player pick an icon from sections grouped by rarity. IconSelectionPopup builds one item
 * per icon under its rarity's section, tracks the clicked item as the selection and the in-use
 * icon as active. On the use button, it moves the active mark, reports the chosen id and closes.
 * ProfileImageSelectionPopup feeds it the local player's unlocked player icons, stores the choice
 * on the local player's core info and queues an audit change.
 */
using System;
using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public abstract class IconSelectionPopup : UIPopup {
	protected GlobalContext globalContext;
	protected LocalisationRepository localisationRepository;
	
	protected HashSet<string> unlockedIconIds;
	protected GameConfigHandler gameConfigHandler;

	/// <summary>
	/// Maps each rarity to the section that holds its icons. It is filled in InitDependencies, so
	/// ShowIcons must run after that.
	/// </summary>
	Dictionary<CurrencyRarity, Transform> iconParents = new Dictionary<CurrencyRarity, Transform>();

	[SerializeField] RarityDisplay[] sectionRarityDisplays;
	[SerializeField] Transform commonSection;
	[SerializeField] Transform rareSection;
	[SerializeField] Transform epicSection;
	[SerializeField] Transform legendarySection;
	
	[SerializeField] ProfileImageScrollItem iconElementPrefab;
	
	Dictionary<string, IconTemplate> icons;

	[SerializeField] Button useIconButton;
	[SerializeField] AutoScroller autoScroller;

	[SerializeField] TextMeshProUGUI titleText;

	string currentIconId;
	Action<string> OnSelectedIcon;


	protected abstract string defaultIconId { get; }

	public string selectedItemId {
		get {
			return _SelectedItemId;
		}
	}

	public override void InitDependencies(GlobalContext globalContext) {
		this.globalContext = globalContext;
		localisationRepository = globalContext.localisationRepository;
		gameConfigHandler = globalContext.gameConfigHandler;

		iconParents[CurrencyRarity.Common] = commonSection;
		iconParents[CurrencyRarity.Rare] = rareSection;
		iconParents[CurrencyRarity.Epic] = epicSection;
		iconParents[CurrencyRarity.Legendary] = legendarySection;
		
		titleText.text = GetTitle();

		globalContext.uiHelper.SetControlLabel(useIconButton.gameObject, "UsePlayerIcon_ProfileImageSelectionPopup", localisationRepository);
		// The popup closes after the click whether or not the choice was applied.
		useIconButton.onClick.AddListener(
			() => {
				OnUseIconClicked();
				Close();
			}
		);
		
		for (int i = 0; i < sectionRarityDisplays.Length; i++) {
			sectionRarityDisplays[i].InitDependencies(globalContext);
			sectionRarityDisplays[i].ShowStars();
		}
	}

	/// <summary>
	/// currentIconId is the icon in use. An empty id or "default" is replaced by defaultIconId for
	/// marking and selecting, while the field keeps the raw value. Locked icons get no click
	/// callback, so only unlocked icons can be picked by clicking.
	/// </summary>
	public void ShowIcons(string currentIconId, string sheetName, HashSet<string> unlockedIconIds, Dictionary<string, IconTemplate> icons, Action<string> OnSelectedIcon = null) {
		this.currentIconId = currentIconId;
		this.unlockedIconIds = unlockedIconIds;
		this.icons = icons;
		this.OnSelectedIcon = OnSelectedIcon;

		if (profileImageScrollItems == null) {
			profileImageScrollItems = new Dictionary<string, ProfileImageScrollItem>(icons.Count);
		} else {
			profileImageScrollItems.Clear();
		}

		if (string.IsNullOrEmpty(currentIconId) || currentIconId == "default") {
			currentIconId = defaultIconId;
		}

		foreach (var iconData in icons.Values) {
			ProfileImageScrollItem element = Instantiate(iconElementPrefab);
			// Each icon's rarity must be one of the four mapped sections, since the dictionary
			// indexer throws for any other key.
			element.transform.SetParent(iconParents[iconData.rarity], false);
			element.InitDependencies(globalContext);
			if (IsIconUnlocked(iconData.name)) {
				element.Init(sheetName, iconData.spriteName, iconData.name, OnItemClicked);
			} else {
				element.InitLocked(sheetName, iconData.spriteName, iconData.name);
			}

			if (iconData.name == currentIconId) {
				element.active = true;
			}

			profileImageScrollItems[iconData.name] = element;
		}

		SelectItem(currentIconId);
	}

	void OnItemClicked(string itemName) {
		SelectItem(itemName);
	}

	// a cache of the items
	Dictionary<string, ProfileImageScrollItem> profileImageScrollItems;
	string _SelectedItemId;

	/// <summary>
	/// Returns early when the item is already selected, or when the stored selection is a non-empty
	/// id missing from icons. An id with no item leaves the stored selection unchanged.
	/// </summary>
	void SelectItem(string itemName) {
		if (itemName == selectedItemId
			|| (!string.IsNullOrEmpty(selectedItemId) && !icons.ContainsKey(selectedItemId))
		) {
			return;
		}

		DeselectItem();

		ProfileImageScrollItem element;
		if (profileImageScrollItems.TryGetValue(itemName, out element)) {
			_SelectedItemId = itemName;
			element.selected = true;
			element.unlocked = true;
			autoScroller.SnapToElement(element.GetComponent<RectTransform>(), false);
		}

		useIconButton.interactable = CanUseSelectedIcon();
	}

	void DeselectItem() {
		ProfileImageScrollItem element;
		if (!string.IsNullOrEmpty(selectedItemId) && profileImageScrollItems.TryGetValue(selectedItemId, out element)) {
			element.selected = false;
		}
		useIconButton.interactable = false;
	}

	/// <summary>
	/// Applies only when CanUseSelectedIcon holds. The active mark moves from the in-use icon
	/// (normalised as in ShowIcons) to the selection, and the callback receives the new id.
	/// </summary>
	protected virtual bool OnUseIconClicked() {
		if (!CanUseSelectedIcon()) {
			return false;
		}

		var localIconName = currentIconId;
		if (string.IsNullOrEmpty(localIconName) || localIconName == "default") {
			localIconName = defaultIconId;
		}
		
		ProfileImageScrollItem prevItem;
		if (localIconName != null && profileImageScrollItems.TryGetValue(localIconName, out prevItem)) {
			prevItem.active = false;
		}

		profileImageScrollItems[selectedItemId].active = true;
		if (OnSelectedIcon != null) {
			OnSelectedIcon.Invoke(selectedItemId);
		}
		return true;
	}

	public virtual bool IsIconUnlocked(string playerIconImageName) {
		return !string.IsNullOrEmpty(playerIconImageName) && unlockedIconIds.Contains(playerIconImageName);
	}

	protected virtual bool CanUseSelectedIcon() {
		// True only for a non-empty, unlocked selection that is present in icons.
		return !(string.IsNullOrEmpty(selectedItemId) || !IsIconUnlocked(selectedItemId) || !icons.ContainsKey(selectedItemId));
	}

	protected virtual string GetTitle() {
		return localisationRepository.GetTranslation("Title_ProfileImageSelectionPopup");
	}

}

public class ProfileImageSelectionPopup : IconSelectionPopup {

	PlayerBasicTO playerBasic;

	/// <summary>
	/// Fallback icon id taken from the new-player config.
	/// </summary>
	protected override string defaultIconId {
		get {
			return gameConfigHandler.config.root.newPlayerConfig.initPlayerProfileId;
		}
	}

	public override void InitDependencies(GlobalContext globalContext) {
		base.InitDependencies(globalContext);
		playerBasic = globalContext.GetLocalPlayer().player.coreInfo;

	}

	public void ShowIcons(Action<string> onSelectedIcon = null) {
		var unlockedIconIds = new HashSet<string>(globalContext.GetLocalPlayer().player.additionalInfo.unlockedIconIds);
		ShowIcons(playerBasic.playerProfileIconId, "AllianceAndPlayerIcons", unlockedIconIds, gameConfigHandler.config.playerIcons, onSelectedIcon);
	}

	/// <summary>
	/// The previous id is captured before it is overwritten, so the audit change records both the
	/// old and new icon ids.
	/// </summary>
	protected override bool OnUseIconClicked() {
		var prevIconName = playerBasic.playerProfileIconId;
		if (base.OnUseIconClicked()) {
			playerBasic.playerProfileIconId = selectedItemId;
			var cmd = new ChangePlayerIconAuditChange(prevIconName, selectedItemId);
			globalContext.GetGameRpcService().QueueAuditChange(cmd);
			return true;
		}
		return false;
	}
	private bool IsIconUnlocked(string playerIconImageName) {
		return !string.IsNullOrEmpty(playerIconImageName) && unlockedIconIds.Contains(playerIconImageName);
	}

	protected override bool CanUseSelectedIcon() {
		// Also refuses the icon already in use, so the use button stays off while that icon is
		// selected.
		return base.CanUseSelectedIcon() && selectedItemId != playerBasic.playerProfileIconId;
	}
}
