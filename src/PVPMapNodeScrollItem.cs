/*
 * Drives one PvP world-map node button. It shows coin progress toward the node's maximum, a lock
 * while the node is in its preparation window, and a countdown to the battle mode's reset, then
 * switches to a reward-claim state when that countdown runs out. Init and Refresh feed everything:
 * Refresh restarts two coroutines, one counting to the preparation end and one to the reset, and
 * the reset countdown calls ShowExpiry. While the expiry state is shown, a click sends the
 * computed rewards to the game logic handler, whose callbacks either play the reward animation or
 * refresh the node. The flags isInPreparation and showingExpired decide the material, the button
 * state and which objects are visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using common;
using snake.game.model;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Currency = snake.game.model.Currency;
using DateUtils = common.DateUtils;

public class PVPMapNodeScrollItem : WorldMapNodeScrollItem
{
	/// <summary>
	/// Active only while the node is unlocked and not in the expiry state; SetLocked keeps them in
	/// step.
	/// </summary>
	[SerializeField] protected GameObject[] playableOnlyObjects;
	[SerializeField] protected GameObject messageObject = null;

	[Space]
	[SerializeField] private TextMeshProUGUI lockedText = null;
	[SerializeField] private TextMeshProUGUI lockedExplanationText = null;
	[SerializeField] private UpgradeBar coinSlider = null;
	[SerializeField] private TextMeshProUGUI allCollectedText = null;

	[Header("Preparation UI")]
	[SerializeField] private GameObject preparationOnlyObjects = null;
	[SerializeField] private TextMeshProUGUI preparationTimeLabel = null;

	/// <summary>
	/// Refresh skips the slot lookup when this is null or empty, while IsUnlocked skips the slot
	/// requirement only when it is null.
	/// </summary>
	public string battleSlotId { get; private set; }
	private Coroutine expiryPreparationTimeRoutine;

	[Header("Countdown and expiry")]
	[SerializeField] private GameObject remainingTimeObject = null;
	/// <summary>
	/// Every TextMeshProUGUI under remainingTimeObject, collected in Init; the countdown turns them
	/// white or red.
	/// </summary>
	private Graphic[] remainingTimeGraphics = null;
	[SerializeField] private TextMeshProUGUI remainingTimeText = null;
	[SerializeField] private ExpiryAnimation completedRewardAnimation = null;
	/// <summary>
	/// Set by ShowExpiry and cleared by InitializeGraphics; while true, clicks claim rewards
	/// instead of opening the map.
	/// </summary>
	protected bool showingExpired = false;
	private Coroutine expiryTimeRoutine = null;
	/// <summary>
	/// Merged list built by ShowExpiry; OnClicked and OnRewardsClaimed read it, so ShowExpiry must
	/// have run first.
	/// </summary>
	private List<Currency> rewards = null;
	private MapLevelTemplate mapLevelTemplate = null;
	/// <summary>
	/// Called by Refresh when the battle slot now names another node, or when the slot is missing
	/// or has no node, so the owner can rebuild.
	/// </summary>
	private Action refreshAction = null;
	/// <summary>
	/// True only when the server time lies strictly between the node's prepareTime and startTime.
	/// </summary>
	private bool isInPreparation;

	public bool allCoinsCollected
	{
		get
		{
			// Example: with maxCoins 30, coinsGained of 30 or more gives true; with no progress
			// record the result is false.
			return battleModeProgress != null && battleModeProgress.coinsGained >= worldMapNode.maxCoins;
		}
	}

	public override void InitDependencies(GlobalContext globalContext)
	{
		base.InitDependencies(globalContext);

		completedRewardAnimation.InitDependencies(globalContext);
		coinSlider.InitDependencies(globalContext.prefabPool);
	}

	public void Init(string battleSlotId, string worldMapNodeId, Action<string> onMapClicked, Action refreshAction)
	{
		// base.Init already runs InitializeGraphics and Refresh before this call assigns
		// battleSlotId, mapLevelTemplate and the preparation state.
		base.Init(worldMapNodeId, onMapClicked);
		this.battleSlotId = battleSlotId;

		remainingTimeGraphics = remainingTimeObject.GetComponentsInChildren<TextMeshProUGUI>();

		this.refreshAction = refreshAction;
		mapNameText.text = localisationRepository.GetTranslation(worldMapNode.nameTxtId);
		if (worldMapNode.mapLevelTemplateId != null)
		{
			mapLevelTemplate = gameConfigHandler.config.GetMapLevelById(worldMapNode.mapLevelTemplateId);
		}

		// explanation locked
		lockedText.text = localisationRepository.GetTranslation("Locked_MapPanel");
		BattleSlotTemplate battleSlotTemplate;
		// The explanation text is set only when a slot id is given and the config has that slot.
		if (!string.IsNullOrEmpty(battleSlotId) && gameConfigHandler.config.battleSlots.TryGetValue(this.battleSlotId, out battleSlotTemplate))
		{
			// The translated format gets the slot's requiredNumUnlockedHeroes as its only
			// argument.
			lockedExplanationText.text = String.Format(localisationRepository.GetTranslation("LockedBattleSlotFormat_MapPanel"),
				battleSlotTemplate.requiredNumUnlockedHeroes);
		}

		// progress slider
		mapInfoText.text = localisationRepository.GetBattleModeLabel(worldMapNode.battleMode.ToString());
		allCollectedText.text = localisationRepository.GetTranslation("AllCollectedSlider_MapPanel");

		// Preparation time
		InitNodePreparation();

		// The lock is worked out again here, after the slot, the map level template and the
		// preparation state are all set.
		SetLocked(!IsUnlocked());
	}

	protected override void InitializeGraphics()
	{
		// Stopping the animation and clearing the expiry flag first makes every redraw return to
		// the normal look. base.InitializeGraphics also reloads the battleModeProgress used below.
		completedRewardAnimation.Stop();
		showingExpired = false;

		base.InitializeGraphics();

		if (worldMapNode == null)
		{
			messageObject.SetActive(false);
		}

		if (battleModeProgress != null)
		{
			coinSlider.Init(worldMapNode.maxCoins, battleModeProgress.coinsGained, false);
			// Only an exact match swaps the value text for the all-collected label.
			if (worldMapNode.maxCoins == battleModeProgress.coinsGained)
			{
				coinSlider.valueText.text = localisationRepository.GetTranslation("AllResourcesCollectedSlider_MapPanel");
			}
		}
		else
		{
			// With no progress record the slider shows zero out of maxCoins.
			coinSlider.Init(worldMapNode.maxCoins, 0, false);
		}

		// Nodes in preparation also get the locked material, and the battle mode icon copies
		// whatever the map image received.
		mapImage.material = !unlocked || isInPreparation ? lockedMaterial : null;
		battleModeIcon.material = mapImage.material;
	}

	private void InitNodePreparation()
	{
		var time = serverTime.GetCurrentTimeLongMs();
		// Reset first, so a node with no prepareTime is never in preparation.
		isInPreparation = false;
		if (!string.IsNullOrEmpty(worldMapNode.prepareTime))
		{
			// Both config dates are parsed as day/month/year with the invariant culture and turned
			// into Unix milliseconds. Example: with prepare at 1000, start at 5000 and now at
			// 3000, the node is in preparation; at 5000 it is not.
			var prepareTime = DateUtils.DateTimeToUnixMs(DateTime.ParseExact(worldMapNode.prepareTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
			var startTime = DateUtils.DateTimeToUnixMs(DateTime.ParseExact(worldMapNode.startTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
			isInPreparation = prepareTime < time && time < startTime;
		}

		if (isInPreparation)
		{
			// This method only disables the button. Base Refresh is what sets it interactable
			// again.
			button.interactable = false;
		}
	}

	protected override void OnClicked()
	{
		// Disabling the button before the request stops further clicks from sending a second
		// claim; Refresh turns it back on.
		if (showingExpired)
		{
			// With nothing to animate, the reset callback only has to refresh.
			if (rewards.Count == 0)
			{
				// Some nodes may not have rewards at all.
				button.interactable = false;
				globalContext.GetGameLogicHandler().AssignRewardsAndResetBattleMode(localPlayer, worldMapNodeId, rewards, OnBattleModeReset);
			}
			else
			{
				// Clicks are ignored while the reward animation is already running.
				if (!completedRewardAnimation.isShowingRewards)
				{
					button.interactable = false;
					globalContext.GetGameLogicHandler().AssignRewardsAndResetBattleMode(localPlayer, worldMapNodeId, rewards, OnRewardsClaimed);
				}
			}
		}
		else
		{
			base.OnClicked();
		}
	}

	private IEnumerator ShowTimeUntilReset()
	{
		remainingTimeText.text = string.Empty;

		if (worldMapNode == null)
		{
			expiryTimeRoutine = null;
			yield break;
		}

		yield return null; // wait a single frame, to make sure worldNode variable has been initialised

		// Each pass works out the reset time again as initialStartTime plus resetPeriodMins, so a
		// replaced progress record is picked up on the next tick.
		while (battleModeProgress != null)
		{
			DateTime initialStartTime = DateUtils.UnixMsToDateTime(battleModeProgress.initialStartTime);
			DateTime resetTime = initialStartTime.AddMinutes(worldMapNode.resetPeriodMins);
			TimeSpan timeUntilReset = resetTime - serverTime.GetCurrentTime();
			if (timeUntilReset.Ticks > 0)
			{
				// If a new period has begun while the expiry state is still shown, the node is
				// redrawn normally, unless a reward animation is playing.
				if (showingExpired && !completedRewardAnimation.isShowingRewards)
				{
					InitializeGraphics();
				}

				foreach (Graphic graphic in remainingTimeGraphics)
				{
					graphic.color = Color.white; // restore color if needed
				}
				remainingTimeText.color = Color.white; // restore color if needed

				remainingTimeText.text = TimeFormatHelper.FormatTimeSpanText(timeUntilReset, localisationRepository, true);

				// Only check for new reset time if approximately 2 minutes left
				// 1 minute should be okay for default value, but doesn't hurt to check every 2 mins for sanity check
				if (timeUntilReset.TotalMinutes >= 2)
				{
					// Sleeps until the next whole minute of remaining time. Example: 5.25 minutes
					// left gives Repeat(5.25, 1) = 0.25, so it waits 15 seconds and the next pass
					// shows exactly 5 minutes.
					yield return new WaitForSeconds(60 * Mathf.Repeat((float)timeUntilReset.TotalMinutes, 1));
				}
				else
				{
					// Below two minutes it polls every 0.1 seconds, so the switch to expired
					// happens almost at once.
					yield return new WaitForSeconds(0.1f);
				}
			}
			else
			{
				// Display expired text
				remainingTimeText.text = localisationRepository.GetTranslation("TimeUp_MapPanel");
				foreach (Graphic graphic in remainingTimeGraphics)
				{
					graphic.color = ColorX.FromHex(GameConfigConstants.RedColor); // red color
				}
				remainingTimeText.color = ColorX.FromHex(GameConfigConstants.RedColor); // red color

				// Expiry is shown only once, and only for unlocked nodes.
				if (!showingExpired && IsUnlocked())
				{
					ShowExpiry();
				}

				yield break;
			}
		}

		// The loop ends normally only once battleModeProgress is null, so a node with no progress
		// record is also shown as expired here.
		if (worldMapNode == null || battleModeProgress == null)
		{
			// Display expired text
			remainingTimeText.text = localisationRepository.GetTranslation("TimeUp_MapPanel");
			foreach (Graphic graphic in remainingTimeGraphics)
			{
				graphic.color = ColorX.FromHex(GameConfigConstants.RedColor); // red color
			}
			remainingTimeText.color = ColorX.FromHex(GameConfigConstants.RedColor); // red color
			if (IsUnlocked())
			{
				ShowExpiry();
			}
		}

		expiryTimeRoutine = null;
	}

	private void ShowExpiry()
	{
		// During preparation the expiry state is never shown; the node is just redrawn.
		if (isInPreparation)
		{
			InitializeGraphics();
			return;
		}

		mapImage.material = lockedMaterial;
		messageObject.SetActive(true);
		uiHelper.SetControlLabel(messageObject, "ExpiryRewardReady_MapPanel", localisationRepository);

		showingExpired = true;
		rewards = GetCurrencyRewards();
		completedRewardAnimation.ShowRewardsReady(rewards);
		// There is nothing left to count, so the countdown coroutine is stopped and its handle
		// cleared.
		if (expiryTimeRoutine != null)
		{
			StopCoroutine(expiryTimeRoutine);
		}
		expiryTimeRoutine = null;

		// Applies the current lock state again, so playableOnlyObjects hide now that
		// showingExpired is true.
		SetLocked(!unlocked);
	}

	private List<Currency> GetCurrencyRewards()
	{
		// The out argument writes straight into the battleModeProgress field, so a successful
		// lookup here also fills it for later callers.
		if (battleModeProgress == null && !localPlayer.player.battleProgress.battleModeProgress.TryGetValue(worldMapNode.battleMode, out battleModeProgress))
		{
			return new List<Currency>(0);
		}

		var currencyDict = new Dictionary<string, Currency>();

		// Reaching maxCoins picks the max-coins reward list; otherwise the expiry list is used.
		bool completed = battleModeProgress.coinsGained >= worldMapNode.maxCoins;

		List<Currency> rewards;

		if (completed)
		{
			rewards = new List<Currency>(worldMapNode.rewardsForCollectingMaxCoins.Count);
			rewards.AddRange(worldMapNode.rewardsForCollectingMaxCoins);
		}
		else
		{
			rewards = new List<Currency>(worldMapNode.rewardsForExpiry.Count);
			rewards.AddRange(worldMapNode.rewardsForExpiry);
		}

		// Entries with the same currencyTemplateId are merged into new Currency objects, so the
		// config lists are left unchanged. Example: gold 10, gems 2, gold 5 becomes gold 15 and
		// gems 2.
		for (int i = 0; i < rewards.Count; i++)
		{
			var currency = rewards[i];
			if (currencyDict.ContainsKey(currency.currencyTemplateId))
			{
				currencyDict[currency.currencyTemplateId].amount += currency.amount;
			}
			else
			{
				var curr = new Currency();
				curr.currencyTemplateId = currency.currencyTemplateId;
				curr.amount = currency.amount;
				currencyDict.Add(curr.currencyTemplateId, curr);
			}
		}

		return new List<Currency>(currencyDict.Values);
	}

	/// <summary>
	/// Completion callback given to AssignRewardsAndResetBattleMode. Each change treats the current
	/// total as already including the reward. Example: a total of 150 after a reward of 50 gives a
	/// change from 100 to 150. The animation then gets Refresh as its completion callback, so the
	/// node redraws only after it finishes.
	/// </summary>
	private void OnRewardsClaimed()
	{
		completedRewardAnimation.ShowPending();

		var curCurrency = new List<CurrencyChange>(rewards.Count);
		for (int i = 0; i < rewards.Count; i++)
		{
			var currency = rewards[i];

			CurrencyTemplate currencyTemplate;
			gameConfigHandler.config.currencies.TryGetValue(currency.currencyTemplateId, out currencyTemplate);

			var currencyAmt = playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, currencyTemplate.currencyType, null);

			var change = new CurrencyChange(currencyTemplate.currencyType, currencyAmt - currency.amount, currencyAmt);
			curCurrency.Add(change);
		}

		// block rest of UI until rewards have been claimed, IMPORTANT
		completedRewardAnimation.PlayRewardAnimation(curCurrency, battleModeProgress.coinsGained, Refresh);
	}

	private void OnBattleModeReset()
	{
		// If a reward animation was playing, we need the player to see it before refreshing
		if (!completedRewardAnimation.isShowingRewards)
		{
			Refresh();
		}
	}

	public override void Refresh()
	{
		base.Refresh();

		// Check if slot still belongs to same mapnode or battle slot needs refresh
		if (!string.IsNullOrEmpty(battleSlotId))
		{
			// If the slot now points at another node, the node is swapped and refreshAction takes
			// over; a missing or empty slot also hands off. In both cases the timers below are not
			// restarted.
			BattleSlotTO slot;
			localPlayer.player.battleProgress.battleSlots.TryGetValue(battleSlotId, out slot);
			if (slot != null && slot.worldMapNodeId != null)
			{
				if (slot.worldMapNodeId != worldMapNode.id)
				{
					worldMapNode = gameConfigHandler.config.worldNodes[slot.worldMapNodeId];
					refreshAction();
					return;
				}
				// carry THROUGH if there is no action for change of node
			}
			else
			{
				refreshAction?.Invoke();
				return;
			}
		}

		// Preparation Time
		preparationOnlyObjects.SetActive(unlocked && isInPreparation);
		// Each coroutine is stopped before it is started again, so repeated Refresh calls never
		// leave two timers writing the same labels.
		if (expiryPreparationTimeRoutine != null)
		{
			StopCoroutine(expiryPreparationTimeRoutine);
		}
		expiryPreparationTimeRoutine = StartCoroutine(ShowTimeUntilPreparationEnd());

		// Remaining Time
		if (expiryTimeRoutine != null)
		{
			StopCoroutine(expiryTimeRoutine);
		}

		expiryTimeRoutine = StartCoroutine(ShowTimeUntilReset());
	}

	public override bool ContainsMapLevel(string mapLevelTemplateId)
	{
		// Compares against the template's levelId; a node with no map level template never
		// matches.
		return mapLevelTemplate != null && mapLevelTemplate.levelId == mapLevelTemplateId;
	}

	protected override bool IsUnlocked()
	{
		// The player's heroes must meet the slot requirement first. After that, the map level must
		// be unlocked in the player's battle progress.
		if (battleSlotId != null && !globalContext.playerBattleProgressService.IsBattleSlotUnlocked(localPlayer.player.heroes, battleSlotId, globalContext.gameConfigHandler.config.battleSlots))
		{
			return false;
		}

		if (globalContext.playerBattleProgressService.IsMapLevelUnlocked(localPlayer.player.battleProgress, mapLevelTemplate))
		{
			return true;
		}

		return false;
	}

	public UpgradeBar GetCoinsUpgradeBar()
	{
		return coinSlider;
	}

	public void UpdatePreparationTimeLeft()
	{
		// Outside preparation the label is left as it is; otherwise it shows the time left until
		// startTime.
		if (!isInPreparation) return;
		var currentTime = DateUtils.UnixMsToDateTime(serverTime.GetCurrentTimeLongMs());
		var startTime = DateTime.ParseExact(worldMapNode.startTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);
		var timeSpan = startTime.Subtract(currentTime);
		preparationTimeLabel.text = TimeFormatHelper.FormatTimeSpanText(timeSpan, localisationRepository, true);
	}

	private IEnumerator ShowTimeUntilPreparationEnd()
	{
		if (!isInPreparation) yield break;
		localPlayer.player.battleProgress.battleModeProgress.TryGetValue(worldMapNode.battleMode, out battleModeProgress);
		// Without a progress record for the battle mode the loop never runs. Otherwise it sleeps
		// through the whole remaining preparation in one wait. Once startTime has passed,
		// InitNodePreparation clears isInPreparation, and Refresh redraws the node and re-enables
		// its button.
		while (battleModeProgress != null && isInPreparation)
		{
			var currentTime = DateUtils.UnixMsToDateTime(serverTime.GetCurrentTimeLongMs());
			var startTime = DateTime.ParseExact(worldMapNode.startTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);
			var timeSpan = startTime.Subtract(currentTime);

			if (timeSpan.TotalSeconds > 0)
			{
				yield return new WaitForSeconds((float)timeSpan.TotalSeconds);
			}
			else
			{
				InitNodePreparation();
				if (!isInPreparation) Refresh();
			}
		}
	}

	protected override void SetLocked(bool value)
	{
		base.SetLocked(value);
		for (int i = 0; i < playableOnlyObjects.Length; i++)
		{
			// Reads unlocked after base.SetLocked has updated it.
			playableOnlyObjects[i].SetActive(unlocked && !showingExpired);
		}
	}

	public string GetPvpMapLevelTemplateId()
	{
		return worldMapNode.mapLevelTemplateId;
	}
}
