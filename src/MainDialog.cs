/*
 * Runs the game's main screen: a footer menu bar and five panels laid side by side in one
 * horizontal content strip. Switching panels means sliding the strip's anchored x to a precomputed
 * value for each panel. InitDependencies caches services from the global context, then Init loads
 * the menu bar, creates the panels, sizes the strip, computes panel positions and jumps to the PvP
 * map; each of these steps reads what the previous one built. Every panel change goes through
 * ScrollToPanel, which moves the strip at once or by coroutine and then calls SetPanelSeletected
 * to enable the target and sync the menu bar. Update snaps to the nearest panel after a drag, and
 * DisableChangingPanel blocks every change path until EnableChangingPanel; the dialog also picks
 * passive tutorials and bundle offers and routes currency animations.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using common.unity;
using snake.game.model;
using snake.gameconfig;
using snake.gameconfig.iap;
using UnityEngine;
using UnityEngine.UI;
using snake.model.tutorial;

/// <summary>
/// Main dialog that shows the panels of the game
/// </summary>
public class MainDialog : GameUIDialog
{
	[SerializeField]
	private GameObject headerGO;

    [SerializeField]
	private GameObject footerGO;

	[SerializeField]
	private GameObject panelsContentGO;

    [SerializeField]
    private AudioClip audioClip;

    private Purchaser m_Purchaser;
    private GachaPurchaser m_GachaPurchaser;

    /// <summary>
    /// Looked up among children in InitDependencies; DisableChangingPanel and EnableChangingPanel
    /// only switch this component off and on.
    /// </summary>
    private PageScroller m_PageScroller;

	#region Constants
	/// Time that it takes to change from one current panel to another
	private const float SCROLL_PANEL_TIME = 1.0f;
	#endregion

	#region Inspector variables
	/// Time it takes for panels to fade out
	[SerializeField]
	private float panelsFadeDuration = 1.0f;
	#endregion

    /// <summary>
    /// Used as keys for panels, panelPositions and the menu bar's buttons. None is the default of
    /// selectedPanel before the first selection and never gets a panel, and Init creates panels
    /// only for Shop, Deck, PVPMap, Map and Clan.
    /// </summary>
    public enum PanelType
	{
		None = 0,
		Map,
		Deck,
		Shop,
		Clan,
        Tournament,
        Gacha,
        PVPMap
	}


    //Purchasers are created on first use
    public Purchaser purchaser
    {
        get
        {
            if (m_Purchaser == null)
            {
                m_Purchaser = new Purchaser();
            }

            return m_Purchaser;
        }
    }

    /// <summary>
    /// Unlike purchaser, this one is created by InitDependencies, which also initialises it with
    /// the global context.
    /// </summary>
    public GachaPurchaser gachaPurchaser
    {
        get
        {
            if (m_GachaPurchaser == null)
            {
                m_GachaPurchaser = new GachaPurchaser();
            }

            return m_GachaPurchaser;
        }
    }

	// Reference to global context
	private GlobalContext globalContext;

    private PrefabPool prefabPool;

    // Reference to root ui
    private RootUI rootUI;

	// Reference to ui helper
	private UIHelper uiHelper;

	// Reference to local player
	private UserProfile localPlayer;

	// Reference to game logic handler
	private GameLogicHandler gameLogicHandler;

    private PlayerBasicService playerBasicService;

    private GameConfigHandler gameConfigHandler;

	/// Menu bar panel
	private MenuBarPanel menuBar;

	/// Top bar panel
	[SerializeField]
	private TopBarPanel topBar;

	/// Player panel with profile picture
	[SerializeField]
	private PlayerProfileArea playerProfileArea;

	/// Currently selected panel
	private PanelType selectedPanel;

	/// Map of existing panels in the game
	private Dictionary<PanelType, UIDialogCanvasPanel> panels = new Dictionary<PanelType, UIDialogCanvasPanel>();

	/// Coroutine for fading panels
	private Coroutine fadePanelsCoroutine = null;

	/// Reference to panel that is fading
	private UIDialogCanvasPanel panelFadingOut = null;

	/// Horizontal content that contains all panels
	[SerializeField]
	private RectTransform contentRectTransform;

	/// Coroutine for scrolling panels
	private Coroutine scrollPanelCoroutine;
	
	/// Total number of panels, used to calculate positions
	private int totalNumPanels = 0;

	/// Map from panel to x position of the background transform in the list for scrolling
	private Dictionary<PanelType, float> panelPositions = new Dictionary<PanelType, float>();

	/// All panels ordered by X position
	private List<PanelType> panelsOrdered = new List<PanelType>();
	
	/// Whether it has started dragging
	private bool startedDragging;

	/// Whether it is currently dragging
	private bool dragging;

	/// <summary>
	/// Read by ScrollToPanel and OnPageChangeAttempted; while it is false, every scroll request is
	/// refused and scrollingDisabledMessage is shown instead.
	/// </summary>
	private bool canChangePanel = true;

	private string scrollingDisabledMessage = string.Empty;

	/// <summary>
	/// Init main panel
	/// </summary>
	protected override void Start()
	{
		base.Start();

		// Polls panel notifications every two seconds for as long as this component runs; see
		// DisplayNotifications.
		StartCoroutine(DisplayNotifications());
	}

	/// <summary>
	/// Returns game object button based on type
	/// </summary>
	/// <returns>The menu bar button.</returns>
	/// <param name="buttonType">Button type.</param>
	public GameObject GetMenuBarButton(PanelType buttonType)
	{
		// menuBar is set only when Init runs LoadMenuBar, so calls made before InitDependencies
		// get null.
		if (menuBar == null)
		{
			return null;
		}

		MenuButton button = menuBar.GetButton(buttonType);

		return button.gameObject;
	}

	/// <summary>
	/// Returns the panel for panel type
	/// </summary>
	/// <returns>The panel.</returns>
	/// <param name="panelType">Panel type.</param>
	public UIDialogCanvasPanel GetPanel(PanelType panelType)
	{
		UIDialogCanvasPanel foundPanel = null;

		panels.TryGetValue(panelType, out foundPanel);

		return foundPanel;
	}

	/// <summary>
	/// Inits the panel dependencies.
	/// </summary>
	/// <param name="globalContext">Global context.</param>
	public override void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
        this.prefabPool = globalContext.prefabPool;
		this.rootUI = globalContext.GetRootUI();
		this.uiHelper = globalContext.uiHelper;
		this.localPlayer = globalContext.GetLocalPlayer();
		this.gameLogicHandler = globalContext.GetGameLogicHandler();
        this.playerBasicService = globalContext.playerBasicService;
        this.gameConfigHandler = globalContext.gameConfigHandler;
        gachaPurchaser.InitDependencies(globalContext);

        m_PageScroller = GetComponentInChildren<PageScroller>();

		Init();
	}

	/// <summary>
	/// Inits the panel.
	/// </summary>
	private void Init()
	{		
		// Add hexagon background
		uiHelper.AddHexagonBackground(this.transform);
        
        //Add topBar
		topBar.InitDialogPanel(globalContext, this);
		// While panel changes are disabled, clicks on the non-interactable top bar and profile
		// area reach OnPageChangeAttempted, so the player sees the reason.
		topBar.AddNonInteractableClickListener(OnPageChangeAttempted);

		playerProfileArea.InitDialogPanel(globalContext, this);
		playerProfileArea.AddNonInteractableClickListener(OnPageChangeAttempted);

        LoadMenuBar();
		// The order of these calls fixes each panel's index in panelsOrdered, which
		// CalculatePanelPositions, ScrollToLeft and ScrollToRight rely on: Shop is index 0 and
		// Clan is index 4.
		AddPanel(PanelType.Shop, "UI/Panel/ShopPanel");	        
		AddPanel(PanelType.Deck, "UI/Panel/BattleDeckPanel");	        
		AddPanel(PanelType.PVPMap, "UI/Panel/PvPMapPanel");	        
		AddPanel(PanelType.Map, "UI/Panel/AdventureMapPanel");	        
        AddPanel(PanelType.Clan, "UI/Panel/AlliancePanel");	        

		// Both steps read totalNumPanels, so they must follow the AddPanel calls. ScrollToPanel
		// below needs panelPositions to be filled, because its instant path indexes that
		// dictionary directly.
		AdjustScrollPanelSize();
		CalculatePanelPositions();

		// Instant, so the strip jumps straight to the PvP map and no scroll coroutine starts;
		// selectedPanel is still None here, so there is no previous panel to disable.
		ScrollToPanel(PanelType.PVPMap, true);

		// Leaves only the selected panel enabled; the others stay disabled until they are
		// selected.
		foreach (PanelType panelType in panels.Keys)
		{
			if (panelType != selectedPanel)
			{
				panels[panelType].SetEnabled(false);
			}
		}

        rootUI.musicPlayer.PlayAudio(audioClip, true);
    }

	/// <summary>
	/// Returns false only when the main tutorial is finished, no passive tutorial stage was started
	/// and no bundle dialog or popup opened. An unfinished main tutorial returns true without
	/// showing anything here.
	/// </summary>
	public bool CheckTutorialAndBundle()
	{
		bool hasFinishedTutorial = localPlayer.HasFinishedTutorial();
		
		if (hasFinishedTutorial)
		{
			// A passive tutorial being shown counts as unfinished, which keeps the bundle offer
			// from opening on top of it.
			hasFinishedTutorial = !CheckForPassiveTutorial();
		}
		
		//If we have finished current tutorial and no special tutorial monitor is active, show bundle dialog
		if (hasFinishedTutorial)
		{
			return ShowBundleOfferIfThereIsAny();
		}
		else
		{
			return true;
		}
	}

	
	
	/// <summary>
	/// Walks the player's bundles and stops at the first that needs attention, so at most one
	/// dialog or popup opens per call. Returns true when it stopped and false when no bundle
	/// qualified.
	/// </summary>
	public bool ShowBundleOfferIfThereIsAny()
	{
		Dictionary<string, BundleInfoTO> bundlesMap = localPlayer.player.additionalInfo.bundles;
		foreach (BundleInfoTO bundleInfoTO in bundlesMap.Values)
		{
			//easier to do this locally as well - since we store these flags under AdditionalInfo
			if (!localPlayer.shownBundleIds.Contains(bundleInfoTO.iapId) && bundleInfoTO.IsAvailable(globalContext.serverTime))
			{
				//don't show it as soon as the player signs in
				localPlayer.shownBundleIds.Add(bundleInfoTO.iapId);
				
				BundlePurchaseDialog bundleDialog = rootUI.ShowDialogByDefault<BundlePurchaseDialog>("UI/Shop/BundlePurchaseDialog");
				bundleDialog.Init(bundleInfoTO);
				
				return true; //only show one at a time - because there was an overlay issue
			}
			else if (bundleInfoTO.state == BundleState.Purchased) //gacha purchase from the bundle has been interrupted, we should check for that
			{
				BundleProduct bundleProduct = null;
				// For a Purchased bundle, the product is looked up in the config by IAP id. The
				// popup's OK action buys that product's gacha and marks the bundle Complete, so
				// later calls skip it.
				gameConfigHandler.config.bundles.TryGetValue(bundleInfoTO.iapId, out bundleProduct);
				
				if (bundleProduct != null)
				{
					ConfirmationPopup popup = rootUI.ShowConfirmationPopup(null);
					string title = globalContext.localisationRepository.GetTranslation("BuyProduct_MissedGachaTitle");
					string message = globalContext.localisationRepository.GetTranslation("BuyProduct_MissedGachaMessage");
					popup.InitOKMessage(title, message,
					                    () =>
					                    {
						gachaPurchaser.BuyGacha(bundleProduct.gachaId, bundleProduct.iapId);
						globalContext.GetLocalPlayer().player.additionalInfo.bundles[bundleProduct.iapId].state = BundleState.Complete;
					}, null);
				}
				// Returns true even when the config has no product for this id, so such a bundle
				// ends the loop on every call without opening a popup.
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Checks passive tutorial stages in a fixed order and opens the tutorial dialog for the first
	/// stage whose condition holds, so at most one stage starts per call. Returns false when none
	/// applies.
	/// </summary>
	private bool CheckForPassiveTutorial()
	{
		UITutorialDialog tutorial;
		
		if (localPlayer.HasFinnishedPassiveTutorial(PassiveTutorialStage.FirstPvPWin) && !localPlayer.HasFinnishedPassiveTutorial(PassiveTutorialStage.CollectStardustIntro))
		{
			tutorial = rootUI.ShowDialogByDefault<UITutorialDialog>("UI/Tutorial/UITutorial");
			tutorial.PassiveCollectStardustIntro();
			return true;
		}

		// Triggers once the alliance unlock map level from the tutorial config appears among the
		// player's map tokens.
		if (!localPlayer.HasFinnishedPassiveTutorial(PassiveTutorialStage.ShowAlliance) &&
		    localPlayer.player.battleProgress.mapTokens.Contains(gameConfigHandler.config.root.tutorialConfig.unlockAllianceByMapLevel))
		{
			tutorial = rootUI.ShowDialogByDefault<UITutorialDialog>("UI/Tutorial/UITutorial");
			tutorial.PassiveShowAlliance();
			return true;
		}
		
		if (!localPlayer.HasFinnishedPassiveTutorial(PassiveTutorialStage.ClaimQuestReward))
		{
			Dictionary<string, QuestsProgressTO> questProgresses = localPlayer.player.questsProgress.questsProgress;
			// Only the first quest that is ready but not yet completed is passed to the tutorial.
			foreach (QuestsProgressTO questProgress in questProgresses.Values)
			{
				if (!questProgress.completed && questProgress.IsReadyToComplete())
				{
					tutorial = rootUI.ShowDialogByDefault<UITutorialDialog>("UI/Tutorial/UITutorial");
					tutorial.PassiveClaimQuestReward(questProgress.questId);
					return true;
				}
			}
		}
		
		if (!localPlayer.HasFinnishedPassiveTutorial(PassiveTutorialStage.FirstTimeSepllLevelUp))
		{
			string firstAvailableHero = PlayerHeroHelper.GetFirstHeroAvailableToUpgradeSpell(gameLogicHandler, localPlayer);
			if (!string.IsNullOrEmpty(firstAvailableHero))
			{
				tutorial = rootUI.ShowDialogByDefault<UITutorialDialog>("UI/Tutorial/UITutorial");
				tutorial.PassiveHeroSpellUpgrade(firstAvailableHero);
				return true;
			}
		}
		
		if (!localPlayer.HasFinnishedPassiveTutorial(PassiveTutorialStage.FirstTime10KeysCollected))
		{
			float coinCount = playerBasicService.GetTotalAvailableCurrencyAmount(localPlayer.player.coreInfo, CurrencyType.Coins);
			
			// The comparison is inclusive: with an enoughCurrencyToOpenFirstGacha of 100, a total
			// of exactly 100 coins already triggers this stage.
			if (coinCount >= gameConfigHandler.config.root.tutorialConfig.enoughCurrencyToOpenFirstGacha)
			{
				tutorial = rootUI.ShowDialogByDefault<UITutorialDialog>("UI/Tutorial/UITutorial");
				tutorial.PassiveCoinsGatchaPurchase();
				return true;
			}
		}

		return false;
    }

    private void LoadMenuBar()
    {
        GameObject menuPrefab = prefabPool.LoadPrefab("UI/Panel/MenuBar");
        GameObject menuObject = Instantiate(menuPrefab);
        menuBar = menuObject.GetComponent<MenuBarPanel>();
        // worldPositionStays is false, so the menu bar keeps its prefab layout values under the
        // footer instead of its world position.
        menuObject.transform.SetParent(footerGO.transform, false);
        menuBar.InitDialogPanel(globalContext, this);
    }

	/// <summary>
	/// Adds instance of panel to panel holder and sets it's background
	/// </summary>
	/// <param name="panelType">Panel type.</param>
	/// <param name="panelPrefabName">Panel prefab name.</param>
	private void AddPanel(PanelType panelType, string panelPrefabName)
	{
		GameObject panelPrefab = prefabPool.LoadPrefab(panelPrefabName);
        GameObject panelObject = Instantiate(panelPrefab);
		
		UIDialogCanvasPanel uiPanel = panelObject.GetComponent<UIDialogCanvasPanel>();
		uiPanel.InitDialogPanel(globalContext, this);
		uiPanel.InitCanvas();

        LayoutElement panelLayoutElement = panelObject.GetComponent<LayoutElement>();

        if (panelLayoutElement != null)
        {
            // Gives each panel at least one canvas width, which matches AdjustScrollPanelSize
            // sizing the strip as canvas width times the panel count.
            panelLayoutElement.minWidth = rootUI.GetCanvasWidth();
        }

        uiPanel.SetAlpha(1.0f);
		panelObject.transform.SetParent(panelsContentGO.transform, false);

		panelsOrdered.Add(panelType);

		totalNumPanels++;
		// panels.Add throws ArgumentException if the same type is added twice.
		panels.Add(panelType, uiPanel);
	}

	/// <summary>
	/// Starts the fade panels coroutine.
	/// </summary>
	/// <param name="currentPanel">Current panel.</param>
	/// <param name="nextPanel">Next panel.</param>
	private void StartFadePanelsCoroutine(UIDialogCanvasPanel currentPanel, UIDialogCanvasPanel nextPanel)
	{
		// A third panel still fading from an earlier call is hidden at once, because stopping its
		// coroutine below would otherwise leave it active with its alpha wherever the fade
		// stopped.
		if (panelFadingOut != null && panelFadingOut != currentPanel && panelFadingOut != nextPanel)
		{
			panelFadingOut.gameObject.SetActive(false);
		}

		StopFadePanelsCoroutine();

		fadePanelsCoroutine = StartCoroutine(FadePanels_Routine(currentPanel, nextPanel));
	}

	/// <summary>
	/// Stops the fade panels coroutine.
	/// </summary>
	private void StopFadePanelsCoroutine()
	{
		if (fadePanelsCoroutine != null && !fadePanelsCoroutine.Equals(null))
		{
			StopCoroutine(fadePanelsCoroutine);
		}
	}

	/// <summary>
	/// Coroutine for fading panels.
	/// </summary>
	/// <param name="currentPanel">Current panel.</param>
	/// <param name="nextPanel">Next panel.</param>
	private IEnumerator FadePanels_Routine(UIDialogCanvasPanel currentPanel, UIDialogCanvasPanel nextPanel)
	{
		// Recorded so that a later StartFadePanelsCoroutine can hide this panel if this fade is
		// cut short.
		panelFadingOut = currentPanel;

		float time = panelsFadeDuration;

		float t = 0.0f;
		while (t < time)
		{
			t += Time.deltaTime;
			float tStep = t / time;

			// Each frame lerps from the current alpha rather than from a fixed start, so the fade
			// eases out. Mathf.Lerp clamps tStep, so the frame where t reaches the duration lands
			// exactly on 0 and 1.
			currentPanel.SetAlpha(Mathf.Lerp(currentPanel.GetAlpha(), 0, tStep));
			nextPanel.SetAlpha(Mathf.Lerp(nextPanel.GetAlpha(), 1, tStep));

			yield return null;
		}

		currentPanel.gameObject.SetActive(false);
		panelFadingOut = null;

		fadePanelsCoroutine = null;
	}

	/// <summary>
	/// Sets the panel seletected.
	/// </summary>
	/// <param name="panelType">Panel type.</param>
	public void SetPanelSeletected(PanelType panelType, bool instant)
	{
		UIDialogCanvasPanel currentPanel;

		// selectedPanel is None before the first selection, and then there is nothing to disable.
		if (panels.TryGetValue(selectedPanel, out currentPanel))
		{
			currentPanel.SetEnabled(false);
		}

		selectedPanel = panelType;
		// Indexing throws KeyNotFoundException for a type that has no panel, such as Gacha or
		// Tournament.
		panels[selectedPanel].SetEnabled(true);

		// The same instant flag decides whether the menu indicator moves at once or tweens.
		menuBar.SelectCurrentButton(panelType, instant);
		
		UIDialogCanvasPanel selectedPanelObject = panels[panelType];
		
		menuBar.GetButton(panelType).ShowNotifications(selectedPanelObject.HasNotifications());
		//Force notifications to update if came from the tutorial
		selectedPanelObject.UpdateNotifications();
		menuBar.GetButton(panelType).ShowNotifications(selectedPanelObject.HasNotifications());
	}

	/// <summary>
	/// Animates the currency pieces.
	/// </summary>
	/// <param name="sourceTransform">Source rect transform.</param>
	/// <param name="currencyChange">Currency change.</param>
    /// <param name="onComplete">Callback on complete</param>
	public void AnimateCurrencyPieces(RectTransform sourceTransform, CurrencyChange currencyChange, System.Action onComplete = null)
	{
        StartCoroutine(AnimateCurrencyPieces_Routine(sourceTransform, currencyChange, onComplete));
    }

    private IEnumerator AnimateCurrencyPieces_Routine(RectTransform sourceTransform, CurrencyChange currencyChange, System.Action onComplete = null)
    {
        // XP and regular currencies wait for their animation before onComplete runs. Gacha
        // currency does not wait and animates only while the PvP map is selected; otherwise
        // nothing is shown, but onComplete still runs.
        if (currencyChange.currencyType == CurrencyType.PlayerXP)
        {
            yield return StartCoroutine(playerProfileArea.ShowXPChangeAndWait(sourceTransform, currencyChange));
        }
        else if (currencyChange.currencyType == CurrencyType.Gacha)
        {
            if (selectedPanel == PanelType.PVPMap)
            {
                PvPMapPanel pvpMap = (PvPMapPanel)panels[PanelType.PVPMap];
                rootUI.particleAnimator.AddCurrency(sourceTransform, pvpMap.GetGachaCurrencyTarget(), currencyChange);
            }
        }
        else
        {
            yield return StartCoroutine(topBar.AnimateCurrencyPieces(sourceTransform, currencyChange));
		}

        if (onComplete != null)
		{
            onComplete();
		}
    }

	/// <summary>
	/// Shows the currency change on top bar
	/// </summary>
	/// <param name="changedCurrencies">Changed currencies.</param>
	public void ShowCurrencyChange(List<CurrencyChange> changedCurrencies)
	{
		// Quietly does nothing when no top bar is assigned.
		if (topBar != null)
		{
			topBar.ShowCurrencyChange(changedCurrencies);
		}
	}

	/// <summary>
	/// Wait until currencies change routine completes
	/// </summary>
	/// <param name="changedCurrencies">Changed currencies.</param>
	public IEnumerator ShowCurrencyChangeAndWait(List<CurrencyChange> changedCurrencies)
	{
		// Finishes at once without yielding anything when no top bar is assigned.
		if (topBar != null)
		{
			yield return StartCoroutine(topBar.ShowCurrencyChangeAndWait(changedCurrencies));
		}
	}

	public override bool IsCloseByDestroy()
	{
		return true;
	}

	public override string GetDialogID()
	{
		return "MainDialog";
	}

	/// <summary>
	/// Returns the top player panel
	/// </summary>
	/// <returns>The top player panel.</returns>
	public PlayerElement GetTopPlayerPanel()
	{
		return topBar.gameObject.GetComponent<PlayerElement>();
	}

	public PanelType GetCurrentlySelectedPanel()
	{
		return selectedPanel;
	}

	public void ClickSettingsButton(System.Action onCloseCallback)
	{
		topBar.OnSettingsButtonClicked(onCloseCallback);
	}

	/// <summary>
	/// Refreshes each menu button's notification marker from its panel every two seconds and never
	/// exits; it ends only when the coroutine stops with this component.
	/// </summary>
	private IEnumerator DisplayNotifications()
	{
		while (true)
		{
			foreach (PanelType panelType in panels.Keys)
			{
				UIDialogCanvasPanel panel = panels[panelType];
				
				menuBar.GetButton(panelType).ShowNotifications(panel.HasNotifications());
			}

			yield return new WaitForSeconds(2.0f);
		}
	}
	
	private void AdjustScrollPanelSize()
	{
		// Example: with a 1080-unit canvas and five panels, the strip is 5400 wide.
		float contentWidth = rootUI.GetCanvasWidth() * totalNumPanels;
		
		contentRectTransform.sizeDelta = new Vector2(contentWidth, contentRectTransform.sizeDelta.y);
	}
	
	private void CalculatePanelPositions()
	{
		// Places the panels symmetrically around zero, one canvas width apart, with index 0 at the
		// largest x. For canvas width W and five panels, the start is 0.5W + W*(2.5 - 1) = 2W,
		// giving Shop 2W, Deck W, PVPMap 0, Map -W and Clan -2W; with W = 1080 these are 2160,
		// 1080, 0, -1080 and -2160.
		float panelStartPosition = rootUI.GetCanvasWidth() * 0.5f + (rootUI.GetCanvasWidth() * (totalNumPanels / 2.0f - 1));
		float panelOffset = rootUI.GetCanvasWidth();
		
		for (int i = 0; i < totalNumPanels; i++)
		{
			PanelType panelType = panelsOrdered[i];
			
			float currentPanelPosition = panelStartPosition - panelOffset * i;
			// Because this uses Dictionary.Add, it can run only once per dialog; a second call
			// throws on the first existing key.
			panelPositions.Add(panelType, currentPanelPosition);
		}
	}

	/// <summary>
	/// Moves one index down in panelsOrdered, toward Shop; at index 0 it snaps back to the nearest
	/// panel instead.
	/// </summary>
	public void ScrollToLeft(bool instant = false)
	{
		int currentPanelIndex = panelsOrdered.IndexOf(selectedPanel);
		
		if (currentPanelIndex > 0)
		{
			ScrollToPanel(panelsOrdered[currentPanelIndex - 1], instant);
		}
		else
		{
			GoToClosestPanel(instant);
		}
	}
	
	/// <summary>
	/// Moves one index up, toward Clan; on the last panel it snaps back to the nearest panel
	/// instead.
	/// </summary>
	public void ScrollToRight(bool instant = false)
	{
		int currentPanelIndex = panelsOrdered.IndexOf(selectedPanel);
		
		if (currentPanelIndex < panelsOrdered.Count - 1)
		{
			ScrollToPanel(panelsOrdered[currentPanelIndex + 1], instant);
		}
		else
		{
			GoToClosestPanel(instant);
		}
	}
	
	/// <summary>
	/// Picks the panel whose stored position is closest to the strip's current x and always starts
	/// an animated scroll to it.
	/// </summary>
	public void GoToClosestPanel(bool instant = false)
	{
		PanelType panelType = DetectCurrentPanel();
		ScrollToPanel(panelType, false);
	}

	/// <summary>
	/// While changes are disabled, this only shows the stored message. Otherwise instant mode
	/// disables the old panel and jumps, and non-instant mode starts a sliding coroutine. In both
	/// modes the selection, panel enabling and menu bar update happen immediately, before any
	/// animation finishes.
	/// </summary>
	public void ScrollToPanel(PanelType panel, bool instant = false)
	{
		if (!canChangePanel)
		{
			rootUI.messageDisplayer.ShowMessage(scrollingDisabledMessage);
			return;
		}

		if (instant)
		{
			UIDialogCanvasPanel currentPanel;
			
			if (panels.TryGetValue(selectedPanel, out currentPanel))
			{
				currentPanel.SetEnabled(false);
			}
			
			MoveToPanel(panel);
		}
		else
		{
			StartScrollToPanelCoroutine(panel);
		}

		SetPanelSeletected(panel, instant);

	}

	private void StartScrollToPanelCoroutine(PanelType panel)
	{
		// A running scroll is stopped first so that two coroutines never compete over
		// anchoredPosition; the new scroll starts from wherever the strip currently is.
		if (scrollPanelCoroutine != null && !scrollPanelCoroutine.Equals(null))
		{
			StopCoroutine(scrollPanelCoroutine);
		}
		
		scrollPanelCoroutine = StartCoroutine(MoveToPanel_Routine(panel, SCROLL_PANEL_TIME));
	}

	private IEnumerator MoveToPanel_Routine(PanelType panel, float time)
	{
		// StartCoroutine runs this body synchronously up to the first yield, before ScrollToPanel
		// calls SetPanelSeletected, so this still reads the old selection.
		PanelType previousPanelType = selectedPanel;
		
		float panelPos;
		
		if (!panelPositions.TryGetValue(panel, out panelPos))
		{
			yield return null;
		}

		// Adjust position according to parent
		float t = 0.0f;
		while (t < time)
		{
			t += Time.deltaTime;
			
			float tStep = t / time;
			
			// Lerps from the current x each frame with a SmoothStep weight, so the motion eases in
			// and out. SmoothStep clamps its weight, so the frame where t passes the duration sets
			// x exactly to panelPos.
			float newX = Mathf.Lerp(contentRectTransform.anchoredPosition.x, panelPos, Mathf.SmoothStep(0, 1, tStep));
			contentRectTransform.anchoredPosition = new Vector2(newX, contentRectTransform.anchoredPosition.y);

			yield return null;
		}
		
		UIDialogCanvasPanel oldPanel;
		
		// The old panel is disabled again only after the slide finishes; a scroll interrupted by
		// another scroll skips this step.
		if (previousPanelType != panel && panels.TryGetValue(previousPanelType, out oldPanel))
		{
			oldPanel.SetEnabled(false);
		}
	}

	protected override void Update()
	{
		// EndDrag clears only dragging, so startedDragging outlives it: the first Update after a
		// drag ends snaps once to the nearest panel and resets the flag.
		if (startedDragging && !dragging)
		{
			startedDragging = false;
			
			GoToClosestPanel();
		}
	}
	
	/// <summary>
	/// Linear search over all stored positions; ties keep the first entry found, and Map is
	/// returned when no positions exist yet.
	/// </summary>
	private PanelType DetectCurrentPanel()
	{
		float currentPosition = contentRectTransform.anchoredPosition.x;
		float sidePosition = 0;
		float distance = float.MaxValue;
		PanelType panelType = PanelType.Map;

		foreach (KeyValuePair<PanelType, float> panelPosition in panelPositions)
		{
			float panelPositionX = panelPosition.Value;
			sidePosition = Mathf.Abs(currentPosition - panelPositionX);
			
			if (sidePosition < distance)
			{
				distance = sidePosition;
				panelType = panelPosition.Key;	
			}			
		}

		return panelType;
	}

	private void MoveToPanel(PanelType panel)
	{
		MoveToPanel(panelPositions[panel]);
	}
	
	/// <summary>
	/// Sets x directly with no animation and keeps the current y.
	/// </summary>
	private void MoveToPanel(float position)
	{
		contentRectTransform.anchoredPosition = new Vector2(position, contentRectTransform.anchoredPosition.y);
	}


	public void DisableChangingPanel(string message)
	{
		// Snaps to the nearest panel before the gate closes, because ScrollToPanel refuses once
		// canChangePanel is false. scrollPanelCoroutine stays null only until the first animated
		// scroll starts, and after that this snap is skipped.
		if (scrollPanelCoroutine == null)
		{
			GoToClosestPanel();
		}

		canChangePanel = false;
		scrollingDisabledMessage = message;
        // The inputs blocked here are the page scroller, menu bar, top bar and profile area;
        // EnableChangingPanel restores the same set.
        m_PageScroller.enabled = false;
		menuBar.interactable = false;
		topBar.interactable = false;
		playerProfileArea.interactable = false;
	}
	
	public void EnableChangingPanel()
	{
		canChangePanel = true;
        m_PageScroller.enabled = true;
		menuBar.interactable = true;
		topBar.interactable = true;
		playerProfileArea.interactable = true;
    }

	private void OnPageChangeAttempted()
	{
		if (!canChangePanel)
		{
			// Shows the reason stored by DisableChangingPanel; nothing happens while changes are
			// allowed.
			rootUI.messageDisplayer.ShowMessage(scrollingDisabledMessage, 1.0f);
		}
	}

	
	public void StartDrag()
	{
		startedDragging = true;
		dragging = true;
	}
	
	public void EndDrag()
	{
		dragging = false;
	}
}
