/*
 * Runs the guided tutorial as an overlay on top of the main menu. It shows localized message
 * bubbles and raises chosen UI elements above the overlay by giving them an override-sorted
 * Canvas. On the element it is pointing at, it places a clickable pointer prefab. Steps chain
 * through callbacks handed to ShowMessage or AddTargetPointer: a click on the bubble or on the
 * pointer starts the next step. StartUITutorial resumes the main sequence (ChangeName,
 * OpenFirstGatcha, EquipFullTeam, HeroLevelUp, End), and each stage is written to the local
 * profile, sent as a CompleteTutotrialStageCommand and logged to analytics; every Passive* method
 * instead runs a one-off flow that ends with CompletePassiveTutorialStage and Close. Only one
 * pointer and one tracked target exist at a time, shared through targetSelector and tempTarget.
 */
using DG.Tweening;
using snake.gameconfig;
using snake.gameconfig.quests;
using snake.model.tutorial;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UITutorialDialog : GameUIDialog
{
    private GlobalContext globalContext;
    private LocalisationRepository localisationRepository;
    private GameRpcService gameRpcService;
    private RootUI rootUI;
    private GameConfigHandler gameConfigHandler;
    private UserProfile localPlayer;
    private GameLogicHandler gameLogicHandler;
    /// <summary>
    /// Prepended to every id passed to ShowMessage; for example "Change_Name" is looked up as
    /// "Tutorial_UI_Change_Name".
    /// </summary>
    private const string tutorialTranslationPrefix = "Tutorial_UI_";

    [SerializeField] TutorialMessageBubble messageBubble;
    [SerializeField] Image bg;
    [SerializeField] TextMeshProUGUI msgText;
    [SerializeField] Button msgPopupButton;
    [Space]
    [SerializeField] GameObject targetSelectorPrefab;

    [Header("Additional Tutorial Info")]
    [SerializeField] GameObject currencyTutorialInfo;
    [SerializeField] GameObject gemIcon;
    [SerializeField] GameObject coinIcon;
    [SerializeField] TextMeshProUGUI currencyTxt;
    public Vector3 offset = new Vector3(50, 50, 0);

    GameObject tempTarget; //pointer end target
    GameObject tempSecondaryTarget; //pointer target extra
    /// <summary>
    /// The live pointer instance; AddTargetPointer destroys any previous one before creating a new
    /// one, so at most one exists.
    /// </summary>
    GameObject targetSelector;
    /// <summary>
    /// Set only in Start; until then ShowMessage defers itself through ShowMessageWhenInitialized.
    /// </summary>
    bool initialized = false;

    MainDialog _mainDialog;
    /// <summary>
    /// Looks up MainDialog through rootUI on first use and caches it; Unity's == null is also true
    /// for a destroyed component, so a destroyed cached dialog is looked up again. Requires
    /// InitDependencies to have set rootUI and the "MainDialog" dialog to be registered.
    /// </summary>
    MainDialog mainDialog
    {
        get
        {
            if (_mainDialog == null)
            {
                GameObject mainDialogGo = rootUI.GetDialog("MainDialog");
                _mainDialog = mainDialogGo.GetComponent<MainDialog>();

            }
            return _mainDialog;
        }
    }
    PopUpDialog _popupDialog;
    /// <summary>
    /// Unlike mainDialog, this returns null when no "PopupDialog" is registered, without caching
    /// anything, so the next access tries the lookup again.
    /// </summary>
    PopUpDialog popupDialog
    {
        get
        {
            if (_popupDialog == null)
            {
                GameObject popupDialogGo = rootUI.GetDialog("PopupDialog");
                if (popupDialogGo != null)
                {
                    _popupDialog = popupDialogGo.GetComponent<PopUpDialog>();
                }
                else
                {
                    return null;
                }

            }
            return _popupDialog;
        }
    }

    /// <summary>
    /// Messages requested before this runs are held by the coroutine in ShowMessage until
    /// initialized turns true here.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        initialized = true;
    }

    /// <summary>
    /// Must run before any tutorial entry point, since every flow reads these fields and the
    /// message bubble needs the same context.
    /// </summary>
    public override void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        this.localisationRepository = globalContext.localisationRepository;
        this.rootUI = globalContext.GetRootUI();
        this.gameRpcService = globalContext.GetGameRpcService();
        this.gameConfigHandler = globalContext.gameConfigHandler;
        this.localPlayer = globalContext.GetLocalPlayer();
        this.gameLogicHandler = globalContext.GetGameLogicHandler();
        messageBubble.InitDependencies(globalContext);
    }
    /// <summary>
    /// Shows the translated text in the bubble and rebinds the popup button. Listeners are cleared
    /// first so a previous step's callback cannot fire. With a callback, the first click clears the
    /// listeners again, so a second click cannot run the step twice, and then hands the callback to
    /// the bubble's hide. With no callback the button does nothing.
    /// </summary>
    private void ShowMessage(string textTranslationId, Action callback = null)
    {
        if (!initialized)
        {
            StartCoroutine(ShowMessageWhenInitialized(textTranslationId, callback));
            return;
        }
        messageBubble.ShowMessage(localisationRepository.GetTranslation(tutorialTranslationPrefix + textTranslationId),string.Empty);
        msgPopupButton.onClick.RemoveAllListeners();
        if (callback != null)
        {
            msgPopupButton.onClick.AddListener(delegate
            {
                msgPopupButton.onClick.RemoveAllListeners();
                HideMessageDialog(callback);
            });
        }
    }

    /// <summary>
    /// Polls once per frame until Start has run, then calls ShowMessage again, which now takes the
    /// direct path.
    /// </summary>
    IEnumerator ShowMessageWhenInitialized(string textTranslationId, Action callback = null)
    {
        while (!initialized)
        {
            yield return null;
        }
        yield return null; //wait one more frame to allow skip (jump back in tutorial)
        ShowMessage(textTranslationId, callback);
    }

    public void HideMessageDialog(Action callback)
    {
        messageBubble.HideMessageDialog(callback);
    }

    public override bool IsCloseByDestroy()
    {
        return true;
    }

    public override string GetDialogID()
    {
        return "UITutorialDialog";
    }

    /// <summary>
    /// Undoes what AddTargetPointer did: destroys the pointer, restores tempTarget's sorting and
    /// re-enables page swiping on MainDialog's PageScroller. Elements raised directly with
    /// SetTarget, such as menu bar buttons, are not tracked here, so callers restore those with
    /// RemoveTarget(GameObject).
    /// </summary>
    void HidePointer()
    {
        if (targetSelector != null && !targetSelector.Equals(null))
        {
            Destroy(targetSelector);
        }
        RemoveTarget();

        if (mainDialog != null)
        {
            PageScroller scroller = mainDialog.GetComponentInChildren<PageScroller>();
            if (scroller != null)
            {
                scroller.pageScrollingEnabled = true;
            }
        }
    }

    /// <summary>
    /// Restores the tracked target and forgets it; does nothing when no target is tracked.
    /// </summary>
    void RemoveTarget()
    {
        if (tempTarget == null)
        {
            return;
        }
        RemoveTarget(tempTarget);
        tempTarget = null;
    }

    /// <summary>
    /// Records the target so that HidePointer can later restore it, then raises it.
    /// </summary>
    void AddNewTarget(GameObject target, int sortOder = 2)
    {
        tempTarget = target;
        SetTarget(tempTarget, sortOder);
    }

    /// <summary>
    /// Turns off the Canvas override added by SetTarget but keeps the Canvas, so the target must
    /// already have one. If no GraphicRaycaster is found, a GraphicRaycasterSortOrder is added; an
    /// existing raycaster is re-enabled.
    /// </summary>
    void RemoveTarget(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        target.GetComponent<Canvas>().overrideSorting = false;
        GraphicRaycaster gr = target.GetComponent<GraphicRaycaster>();
        if (gr == null)
        {
            target.AddComponent<GraphicRaycasterSortOrder>();
        }
        else
        {
            gr.enabled = true;
        }
    }

    /// <summary>
    /// Gives the target its own override-sorted Canvas so it draws at sortingOrder above the
    /// tutorial overlay. A newly added Canvas also gets the TexCoord1 shader channel enabled, which
    /// a nested canvas does not pass to shaders by default.
    /// </summary>
    void SetTarget(GameObject target, int sortOder = 2)
    {
        Canvas c = target.GetComponent<Canvas>();
        if (c == null)
        {
            c = target.AddComponent<Canvas>();
            c.additionalShaderChannels = AdditionalCanvasShaderChannels.TexCoord1;
        }
        c.overrideSorting = true;
        c.sortingOrder = sortOder;
    }

    /// <summary>
    /// Disables page swiping so the user cannot scroll away from the target, raises the target and
    /// puts a fresh pointer on it. tempTarget is overwritten without restoring the old one, so most
    /// flows call HidePointer before pointing at something new. The pointer is parented to the
    /// target at its local origin, so it follows the target. When a callback is given, the prefab
    /// must carry a Button that triggers it; without one the pointer is only a visual marker. Menu
    /// bar icons use sort order 3 and other targets use 2.
    /// </summary>
    void AddTargetPointer(GameObject target, Action callback = null, int sortOder = 2)
    {
        if (mainDialog != null)
        {
            PageScroller scroller = mainDialog.GetComponentInChildren<PageScroller>();
            if (scroller != null)
            {
                scroller.pageScrollingEnabled = false;
            }
        }
        AddNewTarget(target, sortOder);

        if (targetSelector != null && !targetSelector.Equals(null))
        {
            Destroy(targetSelector);
        }
        targetSelector = Instantiate(targetSelectorPrefab);

        targetSelector.AddComponent<GraphicRaycaster>();
        targetSelector.transform.SetParent(tempTarget.transform, false);
        targetSelector.transform.localPosition = Vector3.zero;
        RectTransform rt = targetSelector.gameObject.GetComponent<RectTransform>();
        rt.anchoredPosition = Vector3.zero;
        targetSelector.SetActive(true);
        if (callback != null)
        {
            Button btn = targetSelector.GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(delegate { callback(); });
        }
    }

    /// <summary>
    /// Every Passive* entry point calls this, storing the server time when the flow started.
    /// </summary>
    void RecordPassiveTutorialStartTime()
    {
        globalContext.analyticsHelper.passiveTutorialStartedTimeMS = globalContext.serverTime.Now;
    }

    /// <summary>
    /// Switches to the PvP map and finds the quests button through the panel's QuestController. The
    /// pointer step needs that button to have been found. Clicking the pointer opens the quest
    /// board. The flow then waits for that popup, highlights the quest and leads to its claim
    /// button.
    /// </summary>
    public void PassiveClaimQuestReward(string questId)
    {
        RecordPassiveTutorialStartTime();
        if (mainDialog.GetCurrentlySelectedPanel() != MainDialog.PanelType.PVPMap)
        {
            mainDialog.ScrollToPanel(MainDialog.PanelType.PVPMap, true);
        }
        PvPMapPanel worldMapPanel = mainDialog.GetPanel(MainDialog.PanelType.PVPMap) as PvPMapPanel;
        Button questsButton = null;
        if (worldMapPanel != null)
        {
            QuestController questController = worldMapPanel.GetComponent<QuestController>();
            if (questController != null)
            {
                questsButton = questController.GetQuestsButton();
            }
        }
        ShowMessage("Claim_Quest_2", delegate
        {
            AddTargetPointer(questsButton.gameObject, delegate
             {
                 HidePointer();
                 // Saves the current overlay color before changing it for the popup;
                 // ShowClaimButton puts it back in its final step.
                 var tempColor = bg.color;
                 bg.color = ColorX.FromHexWithAlpha("00000050");
                 questsButton.onClick.Invoke();
                 popupDialog.RemoveAllDialogListeners();
                 // Runs when the popup dialog opens a popup; only a QuestBoardPopup continues the
                 // flow.
                 popupDialog.GetPopupWhenOpened(delegate (UIPopup openedPopup)
                 {
                     QuestBoardPopup questsPopup = openedPopup as QuestBoardPopup;
                     if (questsPopup != null)
                     {
                         questsPopup.HighlightQuest(questId, true);
                         QuestTemplate questTemplate;
                         if (gameConfigHandler.config.quests.TryGetValue(questId, out questTemplate))
                         {
                             // One-time quests are shown under the achievements tab, so the
                             // pointer first selects that tab; other quests are already in the
                             // default list.
                             if (questTemplate.isOneTimeQuest)
                             {
                                 ToggleButton achievementButton = questsPopup.GetAchievementButton();
                                 // Moving the overlay to the last sibling makes it draw above the
                                 // popup that just opened.
                                 transform.SetAsLastSibling();
                                 AddTargetPointer(achievementButton.gameObject, delegate
                                 {
                                     HidePointer();
                                     achievementButton.Set(true, true);
                                     transform.SetAsLastSibling();
                                     ShowClaimButton(questsPopup, questId, tempColor);
                                 });
                             }
                             else
                             {
                                 ShowClaimButton(questsPopup, questId, tempColor);
                             }
                         }
                         else
                         {
                             // A quest id missing from the config closes the overlay without
                             // completing the passive stage.
                             Close();
                         }
                     }
                 });
             });
        });
    }

    /// <summary>
    /// Locks the quest board's active tabs and scroll views so the claim button stays where the
    /// pointer is. The final click claims the reward, closes the board, restores the overlay color
    /// and completes ClaimQuestReward.
    /// </summary>
    private void ShowClaimButton(QuestBoardPopup questsPopup, string questId, Color originalColor)
    {
        ToggleButtonGroup toggleButtonGroup = questsPopup.GetComponentInChildren<ToggleButtonGroup>();
        if (toggleButtonGroup != null)
        {
            IEnumerable<ToggleButton> activeToggles = toggleButtonGroup.ActiveToggles();
            foreach (ToggleButton toogleButton in activeToggles)
            {
                toogleButton.interactable = false;
            }
        }
        ScrollRect[] scrollElements = questsPopup.GetComponentsInChildren<ScrollRect>();
        for (int i = 0; i < scrollElements.Length; ++i)
        {
            scrollElements[i].enabled = false;
        }

        QuestElement questElement = questsPopup.GetQuestElementById(questId);
        Button questClaimBtn = questElement.GetClaimButton();
        AddTargetPointer(questClaimBtn.gameObject, delegate
        {
            HidePointer();
            questClaimBtn.onClick.Invoke();
            questsPopup.Close();
            bg.color = originalColor;
            gameLogicHandler.CompletePassiveTutorialStage(localPlayer, PassiveTutorialStage.ClaimQuestReward);
            Close();
        });
    }

    /// <summary>
    /// Points at the Deck icon in the menu bar. The whole button is raised at order 3 separately
    /// from its icon, which is why RemoveTarget(deckButton) is called alongside HidePointer. It
    /// then leads to the given hero and on to that hero's spell upgrade.
    /// </summary>
    public void PassiveHeroSpellUpgrade(string heroIdToUpgrade)
    {
        RecordPassiveTutorialStartTime();
        ShowMessage("Passive_Spell_LevelUp", delegate
        {
            GameObject deckButton = mainDialog.GetMenuBarButton(MainDialog.PanelType.Deck);
            MenuButton mb = deckButton.GetComponent<MenuButton>();
            GameObject fighterIcon = mb.GetImageObject();
            SetTarget(deckButton);

            AddTargetPointer(fighterIcon, delegate
            {
                RemoveTarget(deckButton);
                mainDialog.ScrollToPanel(MainDialog.PanelType.Deck, false);
                HidePointer();
                BattleDeckPanel battleDeckPanel = mainDialog.GetPanel(MainDialog.PanelType.Deck) as BattleDeckPanel;
                battleDeckPanel.SelectHero(heroIdToUpgrade);
                BattleDeckHeroElement heroToUpgradeElement = battleDeckPanel.GetHeroElement(heroIdToUpgrade);

                // A selectable hero element takes the click through its own overridden callback,
                // so its pointer has none. Any other element relies on the pointer's button
                // instead.
                if (heroToUpgradeElement is BattleDeckSelectableHeroElement)
                {
                    BattleDeckSelectableHeroElement selectableHero = heroToUpgradeElement as BattleDeckSelectableHeroElement;
                    AddTargetPointer(selectableHero.gameObject);
                    selectableHero.OverrideOnClickCallback(delegate ()
                    {
                        ShowHeroSpellUpgrade(heroToUpgradeElement, battleDeckPanel);
                    });
                }
                else
                {
                    AddTargetPointer(heroToUpgradeElement.gameObject, delegate ()
                    {
                        ShowHeroSpellUpgrade(heroToUpgradeElement, battleDeckPanel);
                    });
                }
            }, 3);
        });
    }

    /// <summary>
    /// Opens the hero's profile popup with the deck panel's handlers and lifts the overlay above
    /// it. It then points at the first spell upgrade button; clicking it runs that button's own
    /// handler and completes the passive stage.
    /// </summary>
    private void ShowHeroSpellUpgrade(BattleDeckHeroElement heroToUpgradeElement, BattleDeckPanel battleDeckPanel)
    {
        HidePointer();
        HeroProfilePopup heroProfilePopUp = heroToUpgradeElement.ShowHeroStatsDialog(battleDeckPanel.OnUseHeroButtonClicked, battleDeckPanel.OnHeroModified);
        transform.SetAsLastSibling();
        GameObject heroUpgradeSpellBtn = heroProfilePopUp.GetFirstHeroSpellUpgradeButton();

        AddTargetPointer(heroUpgradeSpellBtn, delegate
        {
            HidePointer();
            Button heroUpgradeBtn = heroUpgradeSpellBtn.GetComponent<Button>();
            heroUpgradeBtn.onClick.Invoke();
            gameLogicHandler.CompletePassiveTutorialStage(localPlayer, PassiveTutorialStage.FirstTimeSepllLevelUp);
            Close();
        });
    }

    /// <summary>
    /// The key gacha lives on the PvP map panel, and the menu button, panel and gacha button are
    /// all fetched before the message, so that panel must exist. If the map is not the current
    /// panel, the user goes through the map's menu icon (order 3) first. Otherwise the pointer goes
    /// straight to the gacha button. Both branches end the same way.
    /// </summary>
    public void PassiveCoinsGatchaPurchase()
    {
        MainDialog.PanelType keyGachaPanelType = MainDialog.PanelType.PVPMap;
        GameObject gachaMenuButtonObject = mainDialog.GetMenuBarButton(keyGachaPanelType);
        PvPMapPanel gachaPurchasePanel = mainDialog.GetPanel(keyGachaPanelType) as PvPMapPanel;
        GameObject gachaElementGO = gachaPurchasePanel.GetKeyGachaButton();
        MenuButton gachaMenuButton = gachaMenuButtonObject.GetComponent<MenuButton>();

        RecordPassiveTutorialStartTime();
        ShowMessage("Passive_Purchase_Gacha", delegate
        {
            if (mainDialog.GetCurrentlySelectedPanel() != keyGachaPanelType)
            {
                GameObject gachaIcon = gachaMenuButton.GetImageObject();
                SetTarget(gachaMenuButtonObject);
                AddTargetPointer(gachaIcon, delegate
                {
                    RemoveTarget(gachaMenuButtonObject);
                    mainDialog.ScrollToPanel(keyGachaPanelType, false);
                    HidePointer();
                    AddTargetPointer(gachaElementGO, delegate
                    {
                        HidePointer();
                        gachaPurchasePanel.OnKeyGachaButtonClicked();
                        gameLogicHandler.CompletePassiveTutorialStage(localPlayer, PassiveTutorialStage.FirstTime10KeysCollected);
                        Close();
                    }, 2);
                }, 3);
            }
            else
            {
                AddTargetPointer(gachaElementGO, delegate
                {
                    HidePointer();
                    gachaPurchasePanel.OnKeyGachaButtonClicked();
                    gameLogicHandler.CompletePassiveTutorialStage(localPlayer, PassiveTutorialStage.FirstTime10KeysCollected);
                    Close();
                }, 2);
            }
        }
        );
    }

    /// <summary>
    /// Two messages in a row; closing the second completes FirstPvPWin.
    /// </summary>
    public void PassiveFirstPvPWin()
    {
        RecordPassiveTutorialStartTime();
        ShowMessage("Passive_First_PvP_Win_1", delegate
        {
            ShowMessage("Passive_First_PvP_Win_2", delegate
            {
                gameLogicHandler.CompletePassiveTutorialStage(localPlayer, PassiveTutorialStage.FirstPvPWin);
                Close();
            }
            );
        }
        );
    }

    /// <summary>
    /// Picks the map node of the player's selected level and falls back to the first unlocked node.
    /// The pointer on its coins upgrade bar has no callback, so it stays visible through all three
    /// messages until the last callback hides it. If no node is found, the messages are shown
    /// without a pointer.
    /// </summary>
    public void PassiveCollectStardustIntro()
    {
        RecordPassiveTutorialStartTime();
        if (mainDialog.GetCurrentlySelectedPanel() != MainDialog.PanelType.PVPMap)
        {
            mainDialog.ScrollToPanel(MainDialog.PanelType.PVPMap, true);
        }
        PvPMapPanel worldMapPanel = mainDialog.GetPanel(MainDialog.PanelType.PVPMap) as PvPMapPanel;
        PVPMapNodeScrollItem nodeToHighlight = worldMapPanel.GetPvPWorldMapNodeById(localPlayer.player.battle.selectedMapLevelTemplateId) as PVPMapNodeScrollItem;
        if (nodeToHighlight == null)
        {
            nodeToHighlight = worldMapPanel.GetFirstUnlockedWorldMapNode() as PVPMapNodeScrollItem;
        }

        if (nodeToHighlight != null)
        {
            AddTargetPointer(nodeToHighlight.GetCoinsUpgradeBar().gameObject);
        }

        ShowMessage("Passive_Collect_Stardust_Intro_1", delegate
        {
            ShowMessage("Passive_Collect_Stardust_Intro_2", delegate
            {
                ShowMessage("Passive_Collect_Stardust_Intro_3", delegate
                {
                    HidePointer();
                    gameLogicHandler.CompletePassiveTutorialStage(localPlayer, PassiveTutorialStage.CollectStardustIntro);
                    Close();
                }
                );
            }
            );
        }
        );
    }

    /// <summary>
    /// If the Clan panel is already showing, the stage completes right after the message; otherwise
    /// the user is first led through the Clan menu icon.
    /// </summary>
    public void PassiveShowAlliance()
    {
        RecordPassiveTutorialStartTime();
        ShowMessage("Alliance_Intro", delegate
        {
            if (mainDialog.GetCurrentlySelectedPanel() != MainDialog.PanelType.Clan)
            {
                GameObject allianceMenu = mainDialog.GetMenuBarButton(MainDialog.PanelType.Clan);
                MenuButton mb = allianceMenu.GetComponent<MenuButton>();
                GameObject iconObject = mb.GetImageObject();

                SetTarget(allianceMenu);
                AddTargetPointer(iconObject, delegate
                {
                    RemoveTarget(allianceMenu);
                    HidePointer();
                    mainDialog.ScrollToPanel(MainDialog.PanelType.Clan, false);
                    gameLogicHandler.CompletePassiveTutorialStage(localPlayer, PassiveTutorialStage.ShowAlliance);
                    Close();
                }, 3);
            }
            else
            {
                gameLogicHandler.CompletePassiveTutorialStage(localPlayer, PassiveTutorialStage.ShowAlliance);
                Close();
            }
        }
        );
    }

    /// <summary>
    /// Resumes at the stage after the last one completed; for example lastStageCompleted ==
    /// ChangeName starts OpenFirstGatcha. Each of those methods chains on toward End. Any other
    /// value, including End itself, does nothing.
    /// </summary>
    public void StartUITutorial(TutorialStage lastStageCompleted)
    {
        if (lastStageCompleted == TutorialStage.EndBattleTutorial)
        {
            ShowChangeNamePopup();
            return;
        }
        if (lastStageCompleted == TutorialStage.ChangeName)
        {
            OpenFirstGatcha();
            return;
        }
        if (lastStageCompleted == TutorialStage.OpenFirstGatcha)
        {
            EquipFullTeam();
            return;
        }
        if (lastStageCompleted == TutorialStage.EquipFullTeam)
        {
            HeroLevelUp();
            return;
        }
        if (lastStageCompleted == TutorialStage.HeroLevelUp)
        {
            CompleteTutorial();
            return;
        }
    }

    /// <summary>
    /// The stage is recorded only once the name popup closes. The top player panel is refreshed
    /// with the new name, and the flow moves straight on to the gacha stage.
    /// </summary>
    private void ShowChangeNamePopup()
    {
        HidePointer();

        ShowMessage("Change_Name", delegate
        {
            ChangePlayerNamePopup changeNamePopup = rootUI.ShowChangePlayerNamePopup(null);
            changeNamePopup.Init();
            changeNamePopup.AddCloseAction(delegate ()
            {
                PlayerElement playerElement = mainDialog.GetTopPlayerPanel();
                if (playerElement != null && !playerElement.Equals(null))
                {
                    playerElement.UpdatePlayerName(localPlayer.player.coreInfo.playerName);
                }
                // Setting the local stage along with the server command means a later
                // StartUITutorial resumes from the next stage.
                localPlayer.player.battleProgress.lastCompletedTutorialStage = TutorialStage.ChangeName;
                CompleteTutotrialStageCommand cmd = new CompleteTutotrialStageCommand(TutorialStage.ChangeName);
                gameRpcService.ExecuteCmd<CompleteTutotrialStageCommand>(cmd, false);
                globalContext.analyticsHelper.LogTutorialProgress(snake.model.tutorial.TutorialStage.ChangeName.ToString(), 21);

                OpenFirstGatcha();
            });
        });
    }

    /// <summary>
    /// Two messages explain the currencies: the info panel shows the coin name and icon first, then
    /// the premium name with the gem icon. After that the user is led to the Shop menu icon. This
    /// stage is not recorded here; OnGatchaCollected records it.
    /// </summary>
    private void OpenFirstGatcha()
    {
        HidePointer();
        currencyTxt.text = localisationRepository.GetTranslation("Coins_CurrencyName");
        coinIcon.SetActive(true);
        currencyTutorialInfo.SetActive(true);
        ShowMessage("Open_Gacha_1", delegate
        {
            currencyTxt.text = localisationRepository.GetTranslation("Premium_CurrencyName");
            coinIcon.SetActive(false);
            gemIcon.SetActive(true);
            ShowMessage("Open_Gacha_2", delegate
            {
                currencyTutorialInfo.SetActive(false);
                GameObject gatchaMenuButtonObject = mainDialog.GetMenuBarButton(MainDialog.PanelType.Shop);
                MenuButton mb = gatchaMenuButtonObject.GetComponent<MenuButton>();
                GameObject gatchaIcon = mb.GetImageObject();
                SetTarget(gatchaMenuButtonObject);

                AddTargetPointer(gatchaIcon, delegate
                {
                    RemoveTarget(gatchaMenuButtonObject);
                    SetTutorialGachaAsTarget();
                }, 3);
            });
        });
    }

    /// <summary>
    /// Opens the Shop panel, closes any open popup at once so the tutorial gacha can be reached,
    /// and points at that gacha. The gacha's click handler is given a callback that calls this
    /// method again, which repeats the message and pointer whenever that callback runs.
    /// </summary>
    private void SetTutorialGachaAsTarget()
    {
        HidePointer();

        mainDialog.ScrollToPanel(MainDialog.PanelType.Shop, false);
        ShopPanel shopPanel = mainDialog.GetPanel(MainDialog.PanelType.Shop) as ShopPanel;
        GameObject tutorialGacha = shopPanel.gachaShop.GetTutorialGatcha();

        ShowMessage("Open_Gacha_3", delegate
        {
            GameObject popUpDialog = rootUI.GetDialog("PopupDialog");
            if (popUpDialog != null)
            {
                popUpDialog.GetComponent<PopUpDialog>().CloseImmediate();
            }

            AddTargetPointer(tutorialGacha, delegate
            {
                HidePointer();
                GatchaTemplate tutorialGatcha = gameConfigHandler.config.GatchaById(gameConfigHandler.config.root.tutorialConfig.tutorialGatchaId);
                shopPanel.gachaShop.OnGachaElementClicked(tutorialGatcha, delegate ()
                {
                    SetTutorialGachaAsTarget();
                });
                // HidePointer's RemoveTarget has just re-enabled this raycaster; disabling it
                // again stops the gacha element from taking further clicks.
                GraphicRaycaster gr = tutorialGacha.GetComponent<GraphicRaycaster>();
                if (gr != null)
                {
                    gr.enabled = false;
                }
                tutorialGacha.GetComponent<Canvas>().overrideSorting = false;
                if (popupDialog != null)
                {
                    popupDialog.RemoveAllDialogListeners();
                }

            }, 2);
        });
    }

    /// <summary>
    /// Records OpenFirstGatcha locally and on the server, refreshes the shop's gachas and continues
    /// with EquipFullTeam.
    /// </summary>
    public void OnGatchaCollected()
    {
        localPlayer.player.battleProgress.lastCompletedTutorialStage = TutorialStage.OpenFirstGatcha;
        CompleteTutotrialStageCommand cmd = new CompleteTutotrialStageCommand(TutorialStage.OpenFirstGatcha);
        gameRpcService.ExecuteCmd<CompleteTutotrialStageCommand>(cmd, false);

        ShopPanel shopPanel = mainDialog.GetPanel(MainDialog.PanelType.Shop) as ShopPanel;
        if (shopPanel != null)
        {
            shopPanel.gachaShop.RefreshGachas();
        }

        EquipFullTeam();
        globalContext.analyticsHelper.LogTutorialProgress(snake.model.tutorial.TutorialStage.OpenFirstGatcha.ToString(), 22);
    }
    /// <summary>
    /// Guides equipping the first available hero (element 0) and then completes the stage. Skips
    /// straight to completion when decks is null, fewer than 3 heroes are unlocked, or the first
    /// deck already holds 3 heroes; for example, 2 unlocked heroes skip the step. When decks is
    /// non-null, at least one deck must exist for decks[0].
    /// </summary>
    private void EquipFullTeam()
    {
        bool shouldAvoidEquipFullDeck = localPlayer.player.battle.decks == null || localPlayer.player.heroes.unlockedHeroes.Count < 3 || localPlayer.player.battle.decks[0].heroes.Count == 3;
        if (shouldAvoidEquipFullDeck)
        {
            CompleteEquipFullDeck();
            return;
        }

        HidePointer();
        ShowMessage("Equip_Hero_1", delegate
        {
            ShowMessage("Equip_Hero_2", delegate
            {
                GameObject deckButton = mainDialog.GetMenuBarButton(MainDialog.PanelType.Deck);
                MenuButton mb = deckButton.GetComponent<MenuButton>();
                GameObject fighterIcon = mb.GetImageObject();
                SetTarget(deckButton);

                AddTargetPointer(fighterIcon, delegate
                {
                    RemoveTarget(deckButton);
                    HidePointer();
                    mainDialog.ScrollToPanel(MainDialog.PanelType.Deck, false);
                    ShowMessage("Equip_Hero_3", delegate
                    {
                        BattleDeckPanel deckPanel = mainDialog.GetPanel(MainDialog.PanelType.Deck) as BattleDeckPanel;
                        GameObject firstHeroToEquip = deckPanel.GetAvailableHeroElement(0);
                        BattleDeckSelectableHeroElement selectableHeroElement = firstHeroToEquip.GetComponent<BattleDeckSelectableHeroElement>();
                        // Clicking the hero selects it rather than using the element's normal
                        // behavior, then moves the pointer to its use button.
                        selectableHeroElement.OverrideOnClickCallback(delegate ()
                        {
                            HidePointer();
                            deckPanel.OnAvailableHeroClicked(selectableHeroElement.heroTemplateId);
                            // Stops the hero element from being clicked again while the pointer is
                            // on its use button; it is re-enabled just before the hero is used.
                            selectableHeroElement.buttonInteractable = false;
                            AddTargetPointer(selectableHeroElement.useHeroButton.gameObject, delegate ()
                            {
                                HidePointer();
                                if (selectableHeroElement != null)
                                {
                                    selectableHeroElement.buttonInteractable = true;
                                }
                                deckPanel.OnUseHeroButtonClicked(selectableHeroElement.heroTemplate.id);
                                CompleteEquipFullDeck();
                            }, 3);
                        });
                        // Placed after the click override is registered; this pointer has no
                        // callback because the hero element's own click drives the step.
                        AddTargetPointer(firstHeroToEquip);
                    });
                }, 3);
            });
        });
    }

    /// <summary>
    /// Records EquipFullTeam before moving on to HeroLevelUp; the analytics log runs only after
    /// that call returns.
    /// </summary>
    private void CompleteEquipFullDeck()
    {
        localPlayer.player.battleProgress.lastCompletedTutorialStage = TutorialStage.EquipFullTeam;
        CompleteTutotrialStageCommand cmd = new CompleteTutotrialStageCommand(TutorialStage.EquipFullTeam);
        gameRpcService.ExecuteCmd<CompleteTutotrialStageCommand>(cmd, false);
        HeroLevelUp();
        globalContext.analyticsHelper.LogTutorialProgress(snake.model.tutorial.TutorialStage.EquipFullTeam.ToString(), 23);
    }

    /// <summary>
    /// Leads through upgrading the first hero that can be upgraded; when there is none, the stage
    /// completes without any guidance. The profile popup's stats area is raised with SetTarget so
    /// it stays visible over the overlay.
    /// </summary>
    private void HeroLevelUp()
    {
        HidePointer();
        if (mainDialog.GetCurrentlySelectedPanel() != MainDialog.PanelType.Deck)
        {
            mainDialog.ScrollToPanel(MainDialog.PanelType.Deck, false);
        }
        ShowMessage("Hero_LevelUp", delegate
        {
            BattleDeckPanel battleDeckPanel = mainDialog.GetPanel(MainDialog.PanelType.Deck) as BattleDeckPanel;
            string firstHeroAvailableToUpgrade = PlayerHeroHelper.GetFirstHeroAvailableToUpgrade(gameLogicHandler, localPlayer);
            if (string.IsNullOrEmpty(firstHeroAvailableToUpgrade))
            {
                CompleteHeroLevelUp();
                return;
            }
            BattleDeckHeroElement heroToUpgradeElement = battleDeckPanel.GetHeroElement(firstHeroAvailableToUpgrade);
            AddTargetPointer(heroToUpgradeElement.gameObject, delegate ()
            {
                HidePointer();
                Color tempColor = bg.color;
                bg.color = ColorX.FromHexWithAlpha("00000050");
                HeroProfilePopup heroProfilePopUp = heroToUpgradeElement.ShowHeroStatsDialog(battleDeckPanel.OnUseHeroButtonClicked, battleDeckPanel.OnHeroModified);
                transform.SetAsLastSibling();
                GameObject heroStatsDisplayParent = heroProfilePopUp.GetHeroStatDisplayParent();
                SetTarget(heroStatsDisplayParent);

                GameObject heroUpgradeLevelBtn = heroProfilePopUp.GetHeroUpgradeButton();

                AddTargetPointer(heroUpgradeLevelBtn, delegate
                {
                    Button heroUpgradeBtn = heroUpgradeLevelBtn.GetComponent<Button>();
                    // The confirmation popup is looked up right after the click, so the upgrade
                    // button must open ConfirmationPurchasePopup inside the popup dialog
                    // immediately.
                    heroUpgradeBtn.onClick.Invoke();
                    ConfirmationPurchasePopup confirmationPopup = popupDialog.GetComponentInChildren<ConfirmationPurchasePopup>();
                    Button confirmButton = confirmationPopup.GetOKButton();
                    AddTargetPointer(confirmButton.gameObject, delegate
                    {
                        HidePointer();
                        confirmButton.onClick.Invoke();
                        heroProfilePopUp.Close();
                        bg.color = tempColor;
                        // Confirming closes the profile, restores the overlay color, returns to
                        // the PvP map and completes the stage.
                        mainDialog.ScrollToPanel(MainDialog.PanelType.PVPMap, true);
                        CompleteHeroLevelUp();
                    }, 2);
                }, 2);
            }, 2);
        });
    }

    /// <summary>
    /// Records HeroLevelUp and goes straight into the closing message.
    /// </summary>
    private void CompleteHeroLevelUp()
    {
        localPlayer.player.battleProgress.lastCompletedTutorialStage = TutorialStage.HeroLevelUp;
        CompleteTutotrialStageCommand cmd = new CompleteTutotrialStageCommand(TutorialStage.HeroLevelUp);
        gameRpcService.ExecuteCmd<CompleteTutotrialStageCommand>(cmd, false);
        CompleteTutorial();
        globalContext.analyticsHelper.LogTutorialProgress(snake.model.tutorial.TutorialStage.HeroLevelUp.ToString(), 24);
    }
    /// <summary>
    /// Points at the first unlocked map node, which stays marked during the final message, and does
    /// nothing to it if no node is found. Closing the message records End and may show a bundle
    /// offer before the overlay closes.
    /// </summary>
    private void CompleteTutorial()
    {
        PvPMapPanel worldMapPanel = mainDialog.GetPanel(MainDialog.PanelType.PVPMap) as PvPMapPanel;
        PVPMapNodeScrollItem firstPVPWordMapNode = worldMapPanel.GetFirstUnlockedWorldMapNode() as PVPMapNodeScrollItem;

        if (firstPVPWordMapNode != null)
        {
            AddTargetPointer(firstPVPWordMapNode.gameObject);
        }

        ShowMessage("Complete", delegate
        {
            HidePointer();
            localPlayer.player.battleProgress.lastCompletedTutorialStage = TutorialStage.End;
            CompleteTutotrialStageCommand cmd = new CompleteTutotrialStageCommand(TutorialStage.End);
            gameRpcService.ExecuteCmd<CompleteTutotrialStageCommand>(cmd, false);
            globalContext.analyticsHelper.LogTutorialProgress(snake.model.tutorial.TutorialStage.End.ToString(), 100);
            mainDialog.ShowBundleOfferIfThereIsAny();
            Close();
        });
    }


}
