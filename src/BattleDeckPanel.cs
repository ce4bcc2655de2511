/*
 * Runs the battle deck screen: up to three in-deck hero slots, a scrollable list of unlocked
 * heroes not in the deck, and a list of locked player heroes. RefreshDeckUI rebuilds all of these
 * from the current deck in the local player's battle data. Clicks, the use button and drags edit a
 * clone of that deck, store it back, redraw the changed slots, and queue an audit change and an
 * analytics log. Picking an available hero while the deck is full enters replacement mode, where
 * clicking or dragging onto a deck slot swaps the two heroes;
 * DeselectSelectedHeroAndHideReplacement ends that mode after most actions. A separate set records
 * heroes already reported as upgradable, so HasNotifications reports only new ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using snake.game.model;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using TMPro;
using snake.gameconfig;

public class BattleDeckPanel : UIDialogCanvasPanel {
	private UserProfile localPlayer;
	private GameConfigHandler gameConfigHandler;

	[SerializeField]
	private AutoScroller autoScroller = default;

	[SerializeField]
	private ScrollRect scrollRect = default;

	[SerializeField]
	private Button backgroundButton = default;
	[SerializeField]
	private ToggleButtonGroup deckSelectionButtonGroup = default;

	[SerializeField]
	private BattleDeckChosenHeroElement[] inDeckHeroElements = default;
	/// <summary>
	/// Set when a filled deck slot starts being dragged and cleared when that drag ends; while it
	/// is set, drag events from other slots are ignored.
	/// </summary>
	private BattleDeckChosenHeroElement draggingHero = null;

	[SerializeField]
	private Transform availableHeroElementParent = default;

	[SerializeField]
	private Transform lockedHeroElementParent = default;

	[SerializeField]
	private BattleDeckSelectableHeroElement selectableHeroPrefab = default;
	[SerializeField]
	private GameObject heroListDarkener = default;
	/// <summary>
	/// The highlighted available-list element. It is non-null whenever replacingDeckHero is true,
	/// because only ShowReplacementUI sets that flag, after a null check, and
	/// DeselectSelectedHeroAndHideReplacement clears both.
	/// </summary>
	private BattleDeckSelectableHeroElement selectedHeroElement = null;

	[SerializeField]
	private TextMeshProUGUI titleText = default;

	/// <summary>
	/// One entry per element in the available list, keyed by hero template id. Locked elements are
	/// not tracked here, and deck membership is read from the slot elements instead.
	/// </summary>
	private Dictionary<string, BattleDeckSelectableHeroElement> availableHeroElements =
		new Dictionary<string, BattleDeckSelectableHeroElement> ();
	/// <summary>
	/// Template ids of heroes already counted as upgradable. Entries are only ever added, so each
	/// hero raises a notification at most once.
	/// </summary>
	private HashSet<string> upgradableHeroes = new HashSet<string> ();

	/// <summary>
	/// True while the panel waits for the player to pick which deck slot the selected hero
	/// replaces.
	/// </summary>
	private bool replacingDeckHero = false;
	private bool isPanelInit;


	/// <summary>
	/// Checks at most the first three slots and returns true when none of them is empty, which
	/// includes the case of no slots at all.
	/// </summary>
	public bool isDeckFull {
		get {
			for (int index = 0; index < inDeckHeroElements.Length && index < 3; index++) {
				if (inDeckHeroElements [index].isEmpty) {
					return false;
				}
			}

			return true;
		}
	}


	/// <summary>
	/// Refreshes only after InitPanel, because the player data and config handler used by the
	/// refresh are fetched there.
	/// </summary>
	void OnEnable() {
		if (isPanelInit) {
			RefreshDeckUI ();
			UpdateNotifications ();
		}
	}


	void OnDisable() {
		DeselectSelectedHeroAndHideReplacement ();
	}


	/// <summary>
	/// Disabling clears the selection and replacement mode and cancels any drag in progress on
	/// every deck slot.
	/// </summary>
	public override void SetEnabled(bool enabled) {
		base.SetEnabled (enabled);

		if (enabled) {
			if (isPanelInit) {
				RefreshDeckUI ();
				UpdateNotifications ();
			}
		} else {
			DeselectSelectedHeroAndHideReplacement ();
			for (int i = 0; i < inDeckHeroElements.Length; i++) {
				inDeckHeroElements [i].draggableUIElement.CancelDragging (true, false);
			}
		}
	}


	/// <summary>
	/// While a hero is selected, an open PopupDialog that is not closing ends the selection and
	/// replacement mode.
	/// </summary>
	protected override void Update() {
		if (selectedHeroElement != null) {
			GameObject popupDialog = globalContext.GetRootUI ().GetDialog ("PopupDialog");
			if (popupDialog != null && !popupDialog.GetComponent<PopUpDialog>().isClosing) {
				DeselectSelectedHeroAndHideReplacement ();
			}
		}
	}


	protected override void InitPanel() {
		localPlayer = globalContext.GetLocalPlayer ();
		gameConfigHandler = globalContext.gameConfigHandler;

		// Slots get their dependencies before anything below draws them.
		for (int i = 0; i < inDeckHeroElements.Length; i++) {
			inDeckHeroElements [i].InitDependencies (globalContext);
		}

		backgroundButton.onClick.RemoveAllListeners ();
		backgroundButton.onClick.AddListener (OnBackgroundButtonClicked);

		// The stored deck index is marked on the toggle group before OnDeckNumberClicked is
		// registered, so this initial selection does not call it.
		deckSelectionButtonGroup.GetToggleButtonByIndex (localPlayer.player.battle.currentDeckIndex).isOn = true;
		deckSelectionButtonGroup.onMemberChanged.AddListener (OnDeckNumberClicked);
		// Toggle labels are 1-based: the toggle at index 0 shows "1".
		for (int i = 0; i < deckSelectionButtonGroup.toggleCount; i++) {
			deckSelectionButtonGroup.GetToggleButtonByIndex (i).SetAllLabels ((i + 1).ToString ());
		}

		SetPlayerDeck (localPlayer.player.battle.currentDeckIndex);
		RefreshDeckUI ();

		titleText.text = globalContext.localisationRepository.GetTranslation ("Title_BattleDeckPanel");

		// A pointer press anywhere on the scroll view clears the selection, except in replacement
		// mode, where the selection is kept for the pending replacement.
		EventTrigger et = scrollRect.GetComponent<EventTrigger> ();
		if (et == null) {
			et = scrollRect.gameObject.AddComponent<EventTrigger> ();
		}
		EventTrigger.Entry dragStart = new EventTrigger.Entry ();
		dragStart.eventID = EventTriggerType.PointerDown;
		dragStart.callback.AddListener ((data) => {
			if (!replacingDeckHero) {
				DeselectSelectedHeroAndHideReplacement ();
			}
		});
		et.triggers.Add (dragStart);

		// listen for hero dragging, detect which hero overlaps the most, swap deck order upon dropping dragged hero
		for (int i = 0; i < inDeckHeroElements.Length; i++) {
			// Only the first slot that begins dragging is recorded; later begins are ignored until
			// OnDeckHeroDraggingEnded clears draggingHero.
			inDeckHeroElements [i].draggableUIElement.onDraggingBegan.AddListener ((c) => {
				if (draggingHero == null) {
					BattleDeckChosenHeroElement d = c.GetComponent<BattleDeckChosenHeroElement> ();
					if (d != null) {
						DeselectSelectedHeroAndHideReplacement ();
						draggingHero = d;
					}
				}
			});
			inDeckHeroElements [i].draggableUIElement.onDrag.AddListener ((c) => {
				if (draggingHero != null) {
					BattleDeckChosenHeroElement d = c.GetComponent<BattleDeckChosenHeroElement> ();
					if (d != null) {
						OnHeroElementDragged (d);
					}
				}
			});
			// Only an end from the recorded slot is handled; an end from any other slot leaves
			// draggingHero unchanged.
			inDeckHeroElements [i].draggableUIElement.onDraggingEnded.AddListener ((c) => {
				if (draggingHero != null) {
					BattleDeckChosenHeroElement d = c.GetComponent<BattleDeckChosenHeroElement> ();
					if (d == draggingHero) {
						OnDeckHeroDraggingEnded (d);
					}
				}
			});
		}

		// Set last, so OnEnable and SetEnabled skip refreshing until everything above is in place.
		isPanelInit = true;
	}


	/// <summary>
	/// Adds every configured hero that currently has enough pieces for an upgrade. Heroes already
	/// in the set are skipped, and nothing is removed.
	/// </summary>
	private void StoreAllUpgradableHeroes() {
		foreach (string heroTemplateId in gameConfigHandler.config.heroes.Keys) {
			if (!upgradableHeroes.Contains(heroTemplateId) &&
				PlayerHeroHelper.EnoughPiecesToUpgradeAnything(heroTemplateId, globalContext.GetGameLogicHandler(), localPlayer)) {
				upgradableHeroes.Add(heroTemplateId);
			}
		}
	}


	public GameObject GetAvailableHeroElement(int index = 0) {
		return availableHeroElementParent.transform.GetChild(index).gameObject;
	}


	/// <summary>
	/// Switches the current deck, then rebuilds the whole panel from it.
	/// </summary>
	private void OnDeckNumberClicked(int selectedIndex) {
		SetPlayerDeck(selectedIndex);
		RefreshDeckUI();
	}


	public void RefreshDeckUI() {
		availableHeroElements.Clear();

		// Destroy takes effect only at the end of the frame, so the dying children are also
		// detached; otherwise they would still count in childCount and sibling indices while the
		// new elements are added.
		for (int i = availableHeroElementParent.childCount - 1; i >= 0; i--) {
			Destroy(availableHeroElementParent.GetChild(i).gameObject);
		}
		for (int i = availableHeroElementParent.childCount - 1; i >= 0; i--) {
			availableHeroElementParent.GetChild(i).SetParent(null);
		}

		for (int i = lockedHeroElementParent.childCount - 1; i >= 0; i--) {
			Destroy(lockedHeroElementParent.GetChild(i).gameObject);
		}
		for (int i = lockedHeroElementParent.childCount - 1; i >= 0; i--) {
			lockedHeroElementParent.GetChild(i).SetParent(null);
		}

		// Deck slots are filled first because the IsHeroInDeck checks below read the slots, not
		// the deck data.
		HeroDeck selectedDeck = localPlayer.player.battle.GetCurrentDeck();
		int newDeckHeroIndex = 0;
		// Deck heroes fill the slots in list order, and the remaining slots up to the third are
		// shown empty. Example: a one-hero deck with three slots fills slot 0 and empties slots 1
		// and 2.
		for (; newDeckHeroIndex < selectedDeck.heroes.Count && newDeckHeroIndex < inDeckHeroElements.Length; newDeckHeroIndex++) {
			ShowInDeckHeroGraphics(selectedDeck.heroes[newDeckHeroIndex], newDeckHeroIndex);
		}
		for (; newDeckHeroIndex < 3 && newDeckHeroIndex < inDeckHeroElements.Length; newDeckHeroIndex++) {
			inDeckHeroElements[newDeckHeroIndex].ShowEmpty();
		}

		foreach (PlayerHeroTO heroTemplate in localPlayer.player.heroes.unlockedHeroes.Values) {
			if (!IsHeroInDeck(heroTemplate.heroTemplateId)) {
				ShowAvailableHeroGraphics(heroTemplate);
			}
		}

		// A configured player hero is shown as locked only if it is neither in the available list
		// nor in a slot. Every unlocked hero outside the deck was just added as available, so this
		// leaves the heroes that are not unlocked; null templates are skipped.
		foreach (HeroTemplate heroTemplate in gameConfigHandler.config.heroes.Values) {
			if (heroTemplate != null && heroTemplate.isPlayerHero &&
					!availableHeroElements.ContainsKey(heroTemplate.id) && !IsHeroInDeck(heroTemplate.id)) {
				ShowLockedHeroGraphics(heroTemplate.id);
			}
		}

		// Any previous selection pointed at an element destroyed above, so it is cleared here.
		DeselectSelectedHeroAndHideReplacement();

		// With an empty current deck, the main dialog refuses panel changes while this panel is
		// shown and gives a localized reason; otherwise panel changes are re-enabled.
		if (localPlayer.player.battle.IsCurrentPlayerDeckEmpty() &&
				mainDialog.GetCurrentlySelectedPanel() == MainDialog.PanelType.Deck) {
			mainDialog.DisableChangingPanel(globalContext.localisationRepository.GetTranslation("DeckEmptyError_BattleDeckPanel"));
		} else {
			mainDialog.EnableChangingPanel();
		}
	}


	private void OnBackgroundButtonClicked() {
		DeselectSelectedHeroAndHideReplacement();
	}


	/// <summary>
	/// Looks up the deck at the index, creating and storing an empty one if absent. It then makes
	/// that deck current and queues an audit change holding the new and previous index. Example:
	/// switching from deck 0 to an unused deck 2 creates deck 2, sets the index to 2, and queues
	/// (2, 0).
	/// </summary>
	private void SetPlayerDeck(int newDeckIndex = 0) {
		HeroDeck newDeck;
		if (!localPlayer.player.battle.decks.TryGetValue(newDeckIndex, out newDeck)) {
			newDeck = new HeroDeck();
			newDeck.deckIndex = newDeckIndex;
			localPlayer.player.battle.decks.Add(newDeckIndex, newDeck);
		}

		int oldDeckIndex = localPlayer.player.battle.currentDeckIndex;
		localPlayer.player.battle.currentDeckIndex = newDeckIndex;
		globalContext.GetGameRpcService().QueueAuditChange(new SetCurrentDeckAuditChange(newDeckIndex, oldDeckIndex));
	}


	/// <summary>
	/// Places the hero in the first empty slot; when there is none, GetFirstEmptySlotNum returns -1
	/// and the overload below draws nothing.
	/// </summary>
	private void ShowInDeckHeroGraphics(string heroId) {
		ShowInDeckHeroGraphics(heroId, GetFirstEmptySlotNum());
	}
	private void ShowInDeckHeroGraphics(string heroId, int deckPosition) {
		if (deckPosition < 0 || deckPosition >= inDeckHeroElements.Length || deckPosition >= 3) {
			// info is stale, can't show a hero in an unlocked slot
			return;
		}
		// The hero data is read from the unlocked heroes by id, so the id must be unlocked. The
		// slot is wired to OnInDeckHeroClicked and OnHeroDraggedInDeck.
		inDeckHeroElements[deckPosition].ShowAvailableHero(localPlayer.player.heroes.unlockedHeroes[heroId], OnInDeckHeroClicked, OnHeroDraggedInDeck);
	}


	/// <summary>
	/// Creates a fresh available element under the list parent and registers it by template id. Any
	/// older element for the same id is destroyed first, so this method never leaves two elements
	/// for one hero.
	/// </summary>
	private void ShowAvailableHeroGraphics(PlayerHeroTO playerHero, int siblingIndex = -1) {
		BattleDeckSelectableHeroElement newHeroElement = Instantiate(selectableHeroPrefab);
		newHeroElement.transform.SetParent(availableHeroElementParent, false);
		newHeroElement.InitDependencies(globalContext);
		newHeroElement.ShowAvailableHero(playerHero, OnAvailableHeroClicked, OnHeroModified, OnUseHeroButtonClicked, OnHeroDraggingCancelled);
		// The sibling index lets ReplaceHeroInDeck put a returned hero where the added hero used
		// to be.
		newHeroElement.transform.SetSiblingIndex(siblingIndex);
		RemoveAvailableHero(playerHero.heroTemplateId);
		availableHeroElements[playerHero.heroTemplateId] = newHeroElement;
	}


	/// <summary>
	/// Locked elements are drawn but not kept in any dictionary; clicks go to OnLockedHeroClicked.
	/// </summary>
	private void ShowLockedHeroGraphics(string heroTemplateId, int siblingIndex = -1) {
		BattleDeckSelectableHeroElement newHeroElement = Instantiate(selectableHeroPrefab);
		newHeroElement.transform.SetParent(lockedHeroElementParent, false);
		newHeroElement.InitDependencies(globalContext);
		newHeroElement.ShowLockedHero(heroTemplateId, OnLockedHeroClicked);
		newHeroElement.transform.SetSiblingIndex(siblingIndex);
	}


	/// <summary>
	/// Destroys and unregisters the available element for the id; unknown ids are ignored.
	/// </summary>
	private void RemoveAvailableHero(string heroTemplateId) {
		BattleDeckSelectableHeroElement ohe;
		if (availableHeroElements.TryGetValue(heroTemplateId, out ohe)) {
			Destroy (ohe.gameObject);
			availableHeroElements.Remove(heroTemplateId);
		}
	}


	/// <summary>
	/// In replacement mode the clicked slot's hero is swapped for the selected one; otherwise the
	/// slot's stats dialog opens with no use-button callback. Either way the selection ends
	/// afterwards.
	/// </summary>
	private void OnInDeckHeroClicked(string clickedHeroId) {
		if (replacingDeckHero) {
			ReplaceHeroInDeck(clickedHeroId, selectedHeroElement.heroTemplateId);
		} else {
			BattleDeckHeroElement clickedElement = GetInDeckHeroElement(clickedHeroId);
			if (clickedElement != null) {
				clickedElement.ShowHeroStatsDialog(null, OnHeroModified);
			}
		}
		DeselectSelectedHeroAndHideReplacement();
	}


	/// <summary>
	/// Highlights and scrolls to the hero only if it is in the available list; otherwise the
	/// selection is left as it was.
	/// </summary>
	public void SelectHero(string heroId) {
		BattleDeckSelectableHeroElement heroElement;
		if (availableHeroElements.TryGetValue(heroId, out heroElement)) {
			selectedHeroElement = heroElement;
			selectedHeroElement.SetSelected(true);
			autoScroller.SnapToElement(availableHeroElements[heroId].transform as RectTransform, false);
		}
	}


	/// <summary>
	/// Works as a toggle. Example: with A selected, clicking A leaves nothing selected, while
	/// clicking B deselects A and selects B. Scrolling stays disabled for as long as something is
	/// selected.
	/// </summary>
	public void OnAvailableHeroClicked(string clickedElementId) {
		// if a hero is already selected, then this button click will only deselect that hero
		if (selectedHeroElement != null) {
			string selectedHeroId = selectedHeroElement.heroTemplateId;
			DeselectSelectedHeroAndHideReplacement();
			// if the hero is different, highlight and set its data, if same do nothing
			if (clickedElementId != selectedHeroId) {
				SelectHero(clickedElementId);
			}
		} else {// highlight and set this hero
			SelectHero(clickedElementId);
		}
		scrollRect.enabled = selectedHeroElement == null;
	}


	/// <summary>
	/// Outside replacement mode, the locked hero's stats dialog opens with OnUseHeroButtonClicked
	/// as its use callback; in replacement mode the click only cancels that mode.
	/// </summary>
	private void OnLockedHeroClicked(BattleDeckHeroElement clickedElement) {
		if (!replacingDeckHero) {
			clickedElement.ShowHeroStatsDialog(OnUseHeroButtonClicked, OnHeroModified);
		}
		DeselectSelectedHeroAndHideReplacement();
	}


	/// <summary>
	/// A hero that is not yet in a full deck starts replacement mode. Otherwise the hero is
	/// appended and the selection ends; AddHeroToDeck ignores heroes already in the deck.
	/// </summary>
	public void OnUseHeroButtonClicked(string usedHeroId) {
		if (isDeckFull && !IsHeroInDeck(usedHeroId)) {
			ShowReplacementUI(usedHeroId);
		} else {
			AddHeroToDeck(usedHeroId);
			DeselectSelectedHeroAndHideReplacement();
		}
	}


	/// <summary>
	/// Selects the hero first if it is not the current selection. If the hero is not in the
	/// available list, nothing gets selected and replacement mode is not entered.
	/// </summary>
	private void ShowReplacementUI(string replacementHeroId) {
		if (selectedHeroElement == null || selectedHeroElement.heroTemplateId != replacementHeroId) {
			DeselectSelectedHeroAndHideReplacement();
			SelectHero(replacementHeroId);
		}
		if (selectedHeroElement == null) {
			return;
		}
		heroListDarkener.SetActive(true);
		replacingDeckHero = true;
		selectedHeroElement.SetReplacementMode(true);
		for (int i = 0; i < inDeckHeroElements.Length; i++) {
			inDeckHeroElements [i].SetReplacementMode(true);
		}
	}


	/// <summary>
	/// Appends the hero to a clone of the current deck, draws it in the first empty slot and stores
	/// the clone. Does nothing when the hero is already in a slot, has no available element, or the
	/// current deck index has no stored deck.
	/// </summary>
	private void AddHeroToDeck(string usedHeroId) {
		if (IsHeroInDeck(usedHeroId)) {
			return;
		}
		if (!availableHeroElements.ContainsKey(usedHeroId)) {
			return;
		}

		int deckTempId = localPlayer.player.battle.currentDeckIndex;
		HeroDeck previousDeckState;
		if (localPlayer.player.battle.decks.TryGetValue(deckTempId, out previousDeckState)) {
			// Working on a clone keeps previousDeckState unchanged for the audit change and the
			// analytics log, which compare the old and new hero lists.
			HeroDeck currentDeck = previousDeckState.Clone();
			RemoveAvailableHero(usedHeroId);
			currentDeck.heroes.Add(usedHeroId);
			ShowInDeckHeroGraphics(usedHeroId);
			localPlayer.player.battle.decks[deckTempId] = currentDeck;
			SaveDeckAuditChange auditChange = new SaveDeckAuditChange(currentDeck, previousDeckState);
			globalContext.GetGameRpcService().QueueAuditChange(auditChange);
			globalContext.analyticsHelper.LogChangeDeck(deckTempId, previousDeckState.heroes, currentDeck.heroes);
		}
	}


	private void OnHeroDraggingCancelled() {
		DeselectSelectedHeroAndHideReplacement();
	}


	/// <summary>
	/// Only a pair with one hero in a slot and the other in the available list changes anything,
	/// and only in replacement mode. Argument order does not matter, because the slot hero is
	/// always the one passed as removed.
	/// </summary>
	private void OnHeroDraggedInDeck(string heroIdToSwap1, string heroIdToSwap2) {
		if (IsHeroInDeck(heroIdToSwap1)) {
			if (IsHeroInDeck(heroIdToSwap2)) {
				// should not be possible to drag a hero on another within the deck
			} else {
				if (availableHeroElements.ContainsKey(heroIdToSwap2) && replacingDeckHero) {
					ReplaceHeroInDeck(heroIdToSwap1, heroIdToSwap2);
				}
			}
		} else {
			if (IsHeroInDeck(heroIdToSwap2)) {
				if (availableHeroElements.ContainsKey(heroIdToSwap1) && replacingDeckHero) {
					ReplaceHeroInDeck(heroIdToSwap2, heroIdToSwap1);
				}
			}
		}
		DeselectSelectedHeroAndHideReplacement();
	}


	/// <summary>
	/// Exchanges the positions of two deck heroes. Example: for deck [A, B, C], swapping A and C
	/// gives [C, B, A]; slot 0 is redrawn with C and slot 2 with A. Both ids must be in slots and
	/// in the cloned deck data, and they must differ.
	/// </summary>
	private void SwapDeckOrder(string deckHeroId1, string deckHeroId2) {
		if (!IsHeroInDeck(deckHeroId1) || !IsHeroInDeck(deckHeroId2)) {
			return;
		}
		if (string.IsNullOrEmpty(deckHeroId1) || string.IsNullOrEmpty (deckHeroId2) || deckHeroId1 == deckHeroId2) {
			return;
		}

		int deckTempId = localPlayer.player.battle.currentDeckIndex;
		HeroDeck previousDeckState;
		if (localPlayer.player.battle.decks.TryGetValue(deckTempId, out previousDeckState)) {
			HeroDeck currentDeck = previousDeckState.Clone();
			if (!currentDeck.heroes.Contains(deckHeroId1) || !currentDeck.heroes.Contains(deckHeroId2)) {
				// if the info is stale, the hero list doesn't contain a hero that we're trying to swap
				return;
			}

			if (string.IsNullOrEmpty(deckHeroId1) || string.IsNullOrEmpty (deckHeroId2) || deckHeroId1 == deckHeroId2) {
				return;
			}

			int deckPosId1 = currentDeck.heroes.IndexOf(deckHeroId1);
			int deckPosId2 = currentDeck.heroes.IndexOf(deckHeroId2);
			currentDeck.heroes[deckPosId1] = deckHeroId2;
			currentDeck.heroes[deckPosId2] = deckHeroId1;

			ShowInDeckHeroGraphics(deckHeroId2, deckPosId1);
			ShowInDeckHeroGraphics(deckHeroId1, deckPosId2);

			localPlayer.player.battle.decks[deckTempId] = currentDeck;
			SaveDeckAuditChange auditChange = new SaveDeckAuditChange(currentDeck, previousDeckState);
			globalContext.GetGameRpcService().QueueAuditChange(auditChange);
			globalContext.analyticsHelper.LogChangeDeck(deckTempId, previousDeckState.heroes, currentDeck.heroes);
		}
	}


	/**
	 * The arguments are heroTemplateIds. This shows all corresponding heroElements.
	 * It can also be used for just putting the selected available hero into the empty slot.
	**/
	private void ReplaceHeroInDeck(string removedHeroId, string availableHeroToAddId) {
		// the only case in which this hero is allowed to be empty is if there's an empty deck slots
		// and the removedHeroId is for the chosenHero element that's in the empty slot
		if (string.IsNullOrEmpty(availableHeroToAddId) || IsHeroInDeck(availableHeroToAddId) ||
				!availableHeroElements.ContainsKey(availableHeroToAddId)) {
			return;
		}
		// if we're just replacing the removedHeroId with an empty slot, queue up an add to skip some steps
		if (string.IsNullOrEmpty(removedHeroId) || !IsHeroInDeck(removedHeroId)) {
			// With an empty removed id or one not in a slot, this becomes a plain add, refused
			// only when the deck is full.
			if (isDeckFull) {
				return;
			} else {
				AddHeroToDeck(availableHeroToAddId);
			}
			return;
		}

		// The added hero's position in the available list is read before its element is destroyed,
		// so the removed hero can take that place.
		int availableHeroSiblingIndex = availableHeroElements[availableHeroToAddId].GetComponent<RectTransform>().GetSiblingIndex();

		int deckTempId = localPlayer.player.battle.currentDeckIndex;
		HeroDeck previousDeckState;
		if (localPlayer.player.battle.decks.TryGetValue(deckTempId, out previousDeckState)) {
			HeroDeck currentDeck = previousDeckState.Clone();
			// find out which element is being replaced in order to fill its spot with the new hero
			int deckPosition = -1;
			// Example: for deck [A, B, C], replacing B with D finds B in slot 1. B reappears in
			// the list where D was, D's list element is removed, and the deck becomes [A, D, C]
			// with D drawn in slot 1.
			for (int i = 0; i < inDeckHeroElements.Length && deckPosition < 0; i++) {
				if (!inDeckHeroElements[i].isEmpty && inDeckHeroElements[i].heroTemplateId == removedHeroId) {
					deckPosition = i;
				}
			}

			ShowAvailableHeroGraphics(localPlayer.player.heroes.unlockedHeroes[removedHeroId], availableHeroSiblingIndex);
			RemoveAvailableHero(availableHeroToAddId);
			int removedHeroDeckIndex = currentDeck.heroes.IndexOf(removedHeroId);
			if (removedHeroDeckIndex >= 0) {
				currentDeck.heroes.RemoveAt(removedHeroDeckIndex);
				currentDeck.heroes.Insert(removedHeroDeckIndex, availableHeroToAddId);
				ShowInDeckHeroGraphics(availableHeroToAddId, deckPosition);
			} else {
				currentDeck.heroes.Add(availableHeroToAddId);
				ShowInDeckHeroGraphics(availableHeroToAddId);
			}

			localPlayer.player.battle.decks[deckTempId] = currentDeck;
			SaveDeckAuditChange auditChange = new SaveDeckAuditChange(currentDeck, previousDeckState);
			globalContext.GetGameRpcService().QueueAuditChange(auditChange);
			globalContext.analyticsHelper.LogChangeDeck(deckTempId, previousDeckState.heroes, currentDeck.heroes);
		}

		DeselectSelectedHeroAndHideReplacement();
	}
	


	/// <summary>
	/// Only an increase in xpChange animates currency pieces from the hero's element, e.g. going
	/// from 10 to 25; every call then rebuilds the panel.
	/// </summary>
	public void OnHeroModified(string modifiedHeroId, CurrencyChange xpChange) {
		if (xpChange.newValue > xpChange.previousValue) {
			BattleDeckHeroElement heroElement = GetHeroElement(modifiedHeroId);
			if (heroElement != null && mainDialog != null) {
				mainDialog.AnimateCurrencyPieces(heroElement.GetComponent<RectTransform>(), xpChange, null);
			}
		}
		RefreshDeckUI();
	}


	/// <summary>
	/// Reads the slot elements rather than the deck data, so the result matches what is drawn.
	/// </summary>
	public bool IsHeroInDeck(string heroId) {
		for (int i = 0; i < inDeckHeroElements.Length; i++) {
			if (!inDeckHeroElements[i].isEmpty && inDeckHeroElements [i].heroTemplateId == heroId) {
				return true;
			}
		}
		return false;
	}


	/// <summary>
	/// Returns -1 when every slot is filled.
	/// </summary>
	public int GetFirstEmptySlotNum() {
		for (int i = 0; i < inDeckHeroElements.Length; i++) {
			if (inDeckHeroElements [i].isEmpty) {
				return i;
			}
		}
		return -1;
	}


	/// <summary>
	/// Unlike IsHeroInDeck, this does not skip empty slots.
	/// </summary>
	private BattleDeckHeroElement GetInDeckHeroElement(string heroTemplateId) {
		for (int i = 0; i < inDeckHeroElements.Length; i++) {
			if (inDeckHeroElements[i].heroTemplateId == heroTemplateId) {
				return inDeckHeroElements[i];
			}
		}
		return null;
	}
	

	/// <summary>
	/// Resets selection and replacement mode and re-enables scrolling. It also works when nothing
	/// is selected, so callers use it unconditionally.
	/// </summary>
	private void DeselectSelectedHeroAndHideReplacement() {
		if (selectedHeroElement != null) {
			selectedHeroElement.SetReplacementMode(false);
			selectedHeroElement.SetSelected(false);
			selectedHeroElement = null;
		}
		heroListDarkener.SetActive(false);

		replacingDeckHero = false;
		for (int i = 0; i < inDeckHeroElements.Length; i++) {
			inDeckHeroElements [i].SetReplacementMode(false);
		}

		scrollRect.enabled = true;
	}

	/** This will return true if the player has enough pieces to upgrade any hero that is not
	 * yet stored in the upgradable heroes HashSet, so the player only gets the notification
	 * for heroes that became upgradable since the last check.
	 */
	public override bool HasNotifications() {
		// Uses the same test as StoreAllUpgradableHeroes but records nothing, so repeated calls
		// keep returning true until UpdateNotifications runs.
		foreach (string heroTemplateId in gameConfigHandler.config.heroes.Keys) {
			if (!upgradableHeroes.Contains(heroTemplateId) &&
				PlayerHeroHelper.EnoughPiecesToUpgradeAnything(heroTemplateId, globalContext.GetGameLogicHandler(), localPlayer)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns a hero element based on the hero template id.
	/// </summary>
	public BattleDeckHeroElement GetHeroElement(string heroTemplateId) {
		BattleDeckSelectableHeroElement availableHeroElement = null;
		availableHeroElements.TryGetValue(heroTemplateId, out availableHeroElement);

		// If is a "not null" based on Unity override, the object will be null either by destroy or because is a null object by default, return it.
		if (availableHeroElement != null && !availableHeroElement.Equals(null)) {
			return availableHeroElement;
		}
		// Falls back to the deck slots, again without skipping empty ones.
		for (int i = 0; i < inDeckHeroElements.Length; i++) {
			if (inDeckHeroElements[i].heroTemplateId == heroTemplateId) {
				return inDeckHeroElements[i];
			}

		}
		return null;
	}

	/** This stores every hero that can currently be upgraded, so that the player
	 * is not notified about the same heroes again.
	 */
	public override void UpdateNotifications() {
		StoreAllUpgradableHeroes();
	}


	/// <summary>
	/// While the tracked slot is dragged, the slot it overlaps is offset by the dragged
	/// anchoredPosition minus its own, and every other slot is restored, so only one slot at a time
	/// is displaced.
	/// </summary>
	private void OnHeroElementDragged(BattleDeckChosenHeroElement newDraggedElement) {
		if (draggingHero == null || newDraggedElement != draggingHero) {
			return;
		}
		int overlappedElementIndex = FindOverlappedHeroIndex();

		for (int i = 0; i < inDeckHeroElements.Length; i++) {
			if (inDeckHeroElements[i] != draggingHero) {
				RectTransform heroElemRect = inDeckHeroElements[i].GetComponent<RectTransform>();
				if (i == overlappedElementIndex) {
					Vector2 offset = newDraggedElement.GetComponent<RectTransform>().anchoredPosition - heroElemRect.anchoredPosition;
					inDeckHeroElements[i].draggableUIElement.SetPositionOffset(offset, false);
				} else {
					inDeckHeroElements[i].draggableUIElement.RestoreTransform();
				}
			}
		}
	}

	/// <summary>
	/// On release over a filled slot, that slot is moved to the drop point and restored, the
	/// dragged slot is restored at once, and the two heroes swap places in the deck. With no
	/// overlap, the dragged slot is simply restored. In both cases draggingHero is cleared.
	/// </summary>
	private void OnDeckHeroDraggingEnded(BattleDeckChosenHeroElement newDraggedElement) {
		if (draggingHero == null || newDraggedElement != draggingHero) {
			return;
		}
		int overlappedElementIndex = FindOverlappedHeroIndex();
		if (overlappedElementIndex != -1) {
			// set the in-deck hero to the draggedHero's previous position
			inDeckHeroElements[overlappedElementIndex].draggableUIElement.rectTransform.position = draggingHero.draggableUIElement.rectTransform.position;
			inDeckHeroElements[overlappedElementIndex].draggableUIElement.RestoreTransform();
			draggingHero.draggableUIElement.RestoreTransformImmediate();
			SwapDeckOrder(inDeckHeroElements[overlappedElementIndex].heroTemplateId, draggingHero.heroTemplateId);
		} else {
			draggingHero.draggableUIElement.RestoreTransform();
		}

		draggingHero = null;
	}
	

	/// <summary>
	/// Among the filled slots that the dragged slot overlaps, excluding itself, picks the one with
	/// the smallest squared distance between positions. Example: overlapped slots at squared
	/// distances 400 and 100 give the second; no overlap gives -1.
	/// </summary>
	private int FindOverlappedHeroIndex() {
		int overlappedElementIndex = -1;
		float overlapDistance = float.PositiveInfinity;
		for (int i = 0; i < inDeckHeroElements.Length; i++) {
			if (inDeckHeroElements [i] != draggingHero && !inDeckHeroElements[i].isEmpty) {
				RectTransform heroElemRect = inDeckHeroElements[i].GetComponent<RectTransform>();
				float dist = (draggingHero.draggableUIElement.rectTransform.position - heroElemRect.position).sqrMagnitude;
				if (draggingHero.draggableUIElement.Overlaps(heroElemRect) && dist < overlapDistance) {
					overlappedElementIndex = i;
					overlapDistance = dist;
				}
			}
		}
		return overlappedElementIndex;
	}

}
