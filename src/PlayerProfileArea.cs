/*
 * Drives the profile header. InitPanel caches services, reads the current XP and level and wires
 * the profile button. Each Update re-reads XP, refreshes the experience bar, level, trophies and
 * clan, and starts the level-up flow once XP reaches the next level's requirement. XP-change
 * animations store currencyChangeRoutine, which pauses Update until the animation clears it. The
 * level-up coroutine sets playingLevelUpAnim, opens PlayerLevelUpDialog, waits for it to be
 * destroyed, then animates the new level number. While interactable is false, profile clicks run
 * the registered listeners instead of opening the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using snake.game.model;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PlayerProfileArea : UIDialogPanel
{
	private UserProfile localPlayer;
 	private UIHelper uiHelper;
	private LocalisationRepository localisationRepository;
	private GameConfigHandler gameConfigHandler;
	private common.unity.PrefabPool prefabPool;
  	private RootUI rootUI;

	[SerializeField]
	private PlayerElement playerDisplay;

	[SerializeField]
	private Button chooseProfileImageButton;

	[SerializeField]
	private ExperienceBar experienceBar;

	[HideInInspector]
	public bool interactable = true;

	/// <summary>
	/// Invoked in insertion order on a profile click while interactable is false; a listener added
	/// twice runs twice.
	/// </summary>
	List<Action> nonInteractableClickActions = new List<Action>();

	/// <summary>
	/// Cached XP total, refreshed every Update unless an XP animation is running.
	/// </summary>
	private int xp;
	/// <summary>
	/// Last level shown; compared each frame with the profile's level so the display is updated
	/// only on change.
	/// </summary>
	private int playerLevel;
    private Coroutine currencyChangeRoutine;
	/// <summary>
	/// Set for the whole of ShowPlayerLevelIncrease; it blocks new level-up checks and plain XP bar
	/// refreshes meanwhile.
	/// </summary>
	private bool playingLevelUpAnim;

    /// <summary>
    /// Pause after the XP bar finishes animating before Update resumes; currently zero.
    /// </summary>
    private const float levelUpAnimDelay = 0;

    protected override void InitPanel ()
	{
		localPlayer = globalContext.GetLocalPlayer();
 		localisationRepository = globalContext.localisationRepository;
		prefabPool = globalContext.prefabPool;
		gameConfigHandler = globalContext.gameConfigHandler;
		rootUI = globalContext.GetRootUI();
		experienceBar.InitDependencies(globalContext);

		xp = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, snake.gameconfig.CurrencyType.PlayerXP, null);
        playerLevel = localPlayer.player.coreInfo.level;

		chooseProfileImageButton.onClick.AddListener(OnPlayerProfileButtonPressed);
		playerDisplay.InitDependencies(globalContext);
		playerDisplay.Init(localPlayer.player);
	}

	protected override void Update() 
	{
        // Returning while an XP change animates stops Update from overwriting the bar with the
        // final value mid-animation.
        if (localPlayer == null || localPlayer.player == null || currencyChangeRoutine != null) return;
        
		// The player level changes in real time, currency changes are always animated when they happen
		// because currency is something the player can earn and spend.
		xp = globalContext.playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, snake.gameconfig.CurrencyType.PlayerXP, null);
		if (!playingLevelUpAnim)
            experienceBar.UpdateXpBar(xp, false);

        // Check if the player has enough XP to level up
        if(!playingLevelUpAnim)
        {
            // Looks up the next level's template. For example, at level 4 with 1200 XP and a
            // level-5 requiredXp of 1000, the level-up flow starts.
            var playerLevelTemplate = gameConfigHandler.config.GetPlayerLevelTemplate(playerLevel + 1);
            if (xp >= playerLevelTemplate.requiredXp)
            {
                // The flow waits while a popup dialog is open; since this check repeats every
                // frame, it starts once that popup is gone.
                if (rootUI.GetDialog("PopupDialog") == null)
                    StartCoroutine(ShowPlayerLevelIncrease());
            }

            experienceBar.UpdateXpBar(xp, false);
        }

		if (playerLevel != localPlayer.player.coreInfo.level)
		{	
			playerLevel = localPlayer.player.coreInfo.level;
            playerDisplay.UpdatePlayerLevel(playerLevel);
		}
		
		// Compares the shown text with the score string, so the trophy display is rewritten only
		// when the score changed.
		if (playerDisplay.biggestTrophyScoreText != null 
            && playerDisplay.biggestTrophyScoreText.text != localPlayer.player.battleProgress.totalTrophyScore.ToString())
		{
			playerDisplay.UpdatePlayerTrophies(localPlayer.player.battleProgress.totalTrophyScore);
		}
		playerDisplay.ShowClan(localPlayer.player.playerAlliance);
	}

	public void ShowXPChange(RectTransform sourceTransform, RectTransform targetTransform, CurrencyChange xpChange)
    {
		// Storing the coroutine pauses Update's polling until the routine sets it back to null at
		// its end.
		currencyChangeRoutine = StartCoroutine(ShowXPChangeRoutine(sourceTransform, targetTransform, xpChange));
    }

	public IEnumerator ShowXPChangeAndWait(RectTransform sourceTransform, CurrencyChange xpChange)
	{
		// Targets the experience bar's slider animator, so the particles fly into the bar.
		currencyChangeRoutine = StartCoroutine(ShowXPChangeRoutine(sourceTransform, experienceBar.upgradeBar.GetSliderAnimator().GetComponent<RectTransform>(), xpChange));
		yield return currencyChangeRoutine;
	}
	
	private IEnumerator ShowXPChangeRoutine(RectTransform sourceTransform, RectTransform targetTransform, CurrencyChange xpChange)
    {
		// Resets the bar to the old value first, so the animated update runs from previousValue to
		// newValue.
		experienceBar.UpdateXpBar(xpChange.previousValue, false);
		rootUI.particleAnimator.AddCurrency(sourceTransform, targetTransform, xpChange);

        // The bar waits one second longer than the particle delay, so it moves after the particles
        // start arriving.
        experienceBar.animationDelayTime = rootUI.particleAnimator.delayTime + 1f;
        experienceBar.UpdateXpBar(xpChange.newValue, true);

		yield return new WaitForSeconds(rootUI.particleAnimator.duration);

		// Holds until the bar itself is done, which can take longer than the particle duration.
		while(experienceBar.isAnimating)
			yield return null;

		yield return new WaitForSeconds(levelUpAnimDelay);

		currencyChangeRoutine = null;
    }

	private void OnPlayerProfileButtonPressed()
	{
		if(interactable)
	    {
	    	globalContext.GetRootUI().ShowPopup<PlayerProfilePopup>("UI/PlayerProfile/PlayerProfilePopup", false, (p) => 
			{
				p.Init(localPlayer.player);
				p.AddCloseAction(OnPlayerProfileUpdated);
			}
			);
	    }
	    else
	    {
	      	for (int i = 0; i < nonInteractableClickActions.Count; i++)
	        	nonInteractableClickActions[i]();
	    }
	}

	private void OnPlayerProfileUpdated()
	{
		playerDisplay.Init(localPlayer.player);
	}

	#region PLAYER LEVEL INCREASE
	/// <summary>
	/// Handles the animation that plays when a player increases their level
	/// Player is given the option to accept their profile upgrades
	/// </summary>
	IEnumerator ShowPlayerLevelIncrease()
	{
        playingLevelUpAnim = true;

		// The dialog performs the actual level-up, so a higher level afterwards means it
		// succeeded.
		int previousPlayerLevel = localPlayer.player.coreInfo.level;

		var playerLevelUpDialog = rootUI.ShowDialog<PlayerLevelUpDialog>("UI/PlayerLevelUpDialog");
        playerLevelUpDialog.InitDependencies(globalContext);

        // Polls each frame until the dialog is destroyed, which Unity's null comparison reports as
        // null.
        while (playerLevelUpDialog != null)
            yield return null;

        // Brings the bar up to date, since Update skipped bar refreshes while playingLevelUpAnim
        // was set.
        experienceBar.UpdateXpBar(xp, false);

        // Check if profile upgrades were accepted
		if (localPlayer.player.coreInfo.level > previousPlayerLevel)
		{
			var animatedNumberPrefab = prefabPool.LoadPrefab("UI/Common/AnimatedNumber").GetComponent<AnimatedNumber>();
			var playerLevelNumber = Instantiate(animatedNumberPrefab);
			// Animates the level label to the new level; playingLevelUpAnim stays set until this
			// finishes.
			playerLevelNumber.Init(playerDisplay.playerLevelText, localPlayer.player.coreInfo.level);

			yield return new WaitForSeconds(playerLevelNumber.animationDuration);
		}

        playingLevelUpAnim = false;
	}
	#endregion PLAYER LEVEL
	
	public void AddNonInteractableClickListener(Action listener)
	{
	    nonInteractableClickActions.Add(listener);
	}

	public void ClearNonInteractableClickListeners()
	{
	    nonInteractableClickActions.Clear();
	}
}
