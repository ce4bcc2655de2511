/*
 * Runs the in-battle heads-up display for both live play and replay. InitDependencies must come
 * first: it caches services from the battle context, registers every control scheme by its type
 * while hiding it, and builds the player panel that matches the level's win condition. Init then
 * builds the spell bar for the saved layout, starts the map music and switches on either the
 * replay bar or the gameplay controls. Update refreshes the player panel and indicators each
 * frame. Replay buttons drive the shared time multiplier, while kill, spell and rotate calls from
 * battle code feed the kill report, the respawn prompt and the event queue.
 */
using snake.gameconfig;
using snake.gameconfig.wins;
using snake.game.model;
using snake.model;
using snake.model.events;
using snake.model.tutorial;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using DG.Tweening;

public class BattleHud : BattleUIDialog {
    /// <summary>
    /// Each value equals the multiplier it stands for, so UpdateSpeedDisplay can cast speedFactor
    /// straight to this enum.
    /// </summary>
    private enum FastForwardSpeed {
        NORMAL = 1,
        SPEED2 = 2,
        SPEED4 = 4,
        SPEED8 = 8,
    }

    private RootUI rootUI;
    private BattleContext battleContext;
    private BattleModel battleModel;
    private BattleRepositoryFactory battleRepositoryFactory;
    private FlagsService flagsService;
    private GameContainer gameContainer;
    private BattleTimeMultiplier battleTimeMultiplier;
    private BattleView battleView;
    private EnvBuildConfig buildConfig;
    private LocalisationRepository localisationRepository;
    private BattleUIService battleUIService;
    private UserProfile localPlayer;
    private SnakeWorldService snakeWorldService;
    private BattleConfigHandler battleConfigHandler;
    private BattleEventBatcher battleEventBatcher;
    private FlagsService flagService;

    /// <summary>
    /// Filled in InitDependencies from controlOptionList and keyed by each entry's controlType; if
    /// two entries share a type, the later one replaces the earlier.
    /// </summary>
    private Dictionary<ControlType, ControlSystem> controlSystems = new Dictionary<ControlType, ControlSystem>();

    [Header("Root")]
    [SerializeField]
    private GameObject gameUI;
    [SerializeField]
    private GameObject replayUI;

    [Header("Game")]
    [SerializeField]
    private KillReportDisplay killReportDisplay;
    [SerializeField]
    private GameObject usedSpellParent;
    [SerializeField]
    private Image usedSpellHeroIcon;
    [SerializeField]
    private Image usedSpellIcon;
    [SerializeField]
    private UIElementFlipper gamePlayControlsFlipper;
    [SerializeField]
    private MessageDisplayer m_MessageDisplayer;

    [Space]
    [SerializeField]
    private ControlSystem[] controlOptionList;

    private ControlType currentControlType;
    /// <summary>
    /// Returns null in replay mode, or when no registered control matches the player's saved
    /// control type, so callers must check for null as Init does.
    /// </summary>
    public ControlSystem activeControls {
        get {
            if (isReplayMode) {
                return null;
            }

            ControlSystem control = null;
            controlSystems.TryGetValue(currentControlType, out control);
            return control;
        }
    }

    /****** Player UIs ******/
    [Header("Player UIs")]
    [SerializeField]
    private GameObject killModePrefab;
    [SerializeField]
    private GameObject collectModePrefab;
    [SerializeField]
    private GameObject coopBossModePrefab;
    [SerializeField]
    private GameObject killNpcModePrefab;
    [SerializeField]
    private GameObject surviveModePrefab;
    [SerializeField]
    private GameObject killTowerPrefab;
    [SerializeField]
    private Transform playerUIAreaRoot;

    /// <summary>
    /// Its concrete type is picked in InitDependencies from the level's win condition.
    /// </summary>
    private PlayerUIArea playerUIArea;

    /****** Replay ******/
    [Header("Replay")]
    [SerializeField]
    private GameObject developmentControls;
    [SerializeField]
    private Button btnPauseReplay;
    [SerializeField]
    private Button btnResumeReplay;
    [SerializeField]
    private Button btnFastForwardReplay;
    [SerializeField]
    private Button btnExitReplay;
    [SerializeField]
    private Button btnOneTick;
    [SerializeField]
    private TextMeshProUGUI txtFastforward;
    [SerializeField]
    private Button btnGoToTick;
    [SerializeField]
    private TMP_InputField tickNumInput;

    [Header("Child UIs to inject")]
    [SerializeField]
    private IndicatorUI indicatorUI;
    /// <summary>
    /// Stays null until Init builds it from one of the two prefabs below.
    /// </summary>
    private SpellInventoryUI spellInventoryUI;
    [SerializeField]
    private SignalWarningUI signalWarningUI;

    [Space]
    [SerializeField]
    private SpellInventoryUI sideUIControlPrefab;
    [SerializeField]
    private SpellInventoryUI bottomUIControlPrefab;
    [SerializeField]
    private Transform sideUIParent;
    [SerializeField]
    private Transform bottomUIParent;

    private Coroutine timerRoutine;
    public bool isReviveShown;

    public bool isReplayPaused {
        get;
        set;
    }


    public bool isSinglePlayPaused {
        get;
        set;
    }

    public int speedFactor {
        get;
        set;
    }

    public System.Action OnOneTickClickedEvent;

    private bool isReplayMode;

    public TutorialBattleHud tutorialBattleHud {
    	get;
    	set;
    }

    public bool showingMatchOverDialog;
    public MatchOverTransitionDialog timeUpDialog;
    public bool hasShownTimeUpDialog;

    public bool shouldShowRespawnDialog {
    	get;
    	private set;
    }

    /// <summary>
    /// Keys of kills that ShowKilledSnake has already handled; created in InitDependencies, so kill
    /// reports need that call first.
    /// </summary>
    private HashSet<string> processedKillsCacheIds;

    public MessageDisplayer messageDisplayer {
        get {
            return m_MessageDisplayer;
        }
    }

    protected override void Awake() {
        // Pause and resume share one toggle handler; only one of the two buttons is visible at a
        // time.
        btnPauseReplay.onClick.AddListener(OnPauseReplayClicked);
        btnResumeReplay.onClick.AddListener(OnPauseReplayClicked);
        btnFastForwardReplay.onClick.AddListener(OnFastForwardClicked);
        btnExitReplay.onClick.AddListener(OnExitReplayClicked);
        btnOneTick.onClick.AddListener(OnOneTickClicked);

        isReplayPaused = false;
        // Starting at 1 makes the first fast-forward click move to x2.
        speedFactor = 1;
        UpdateSpeedDisplay();

        shouldShowRespawnDialog = true;
        isReviveShown = false;

        btnPauseReplay.gameObject.SetActive(!isReplayPaused);
        btnResumeReplay.gameObject.SetActive(isReplayPaused);
    }

    /// <summary>
    /// Must run before Init, which relies on localPlayer, battleContext, the control map and
    /// playerUIArea set up here.
    /// </summary>
    public override void InitDependencies(BattleContext battleContext) {
        this.battleContext = battleContext;
        rootUI = battleContext.globalContext.GetRootUI();
        battleModel = battleContext.battleModel;
        battleRepositoryFactory = battleContext.battleRepositoryFactory;
        flagsService = battleContext.globalContext.flagsService;
        gameContainer = battleContext.globalContext.GetGameContainer();
        battleTimeMultiplier = battleContext.battleTimeMultiplier;
        battleView = battleContext.battleView;
        buildConfig = battleContext.globalContext.buildConfig;
        localisationRepository = battleContext.globalContext.localisationRepository;
        battleUIService = battleContext.battleUIService;
        localPlayer = battleContext.globalContext.GetLocalPlayer();
        snakeWorldService = battleContext.snakeWorldService;
        battleConfigHandler = battleContext.battleRepositoryFactory.battleConfigHandler;
        battleEventBatcher = battleContext.battleEventBatcher;
        flagService = battleContext.globalContext.flagsService;

        // The player's saved control type chooses which registered control Init will show.
        currentControlType = localPlayer.player.additionalInfo.settings.controlType;

        for (int i = 0; i < controlOptionList.Length; i++) {
            controlOptionList[i].InitDependencies(battleContext.globalContext);
            controlSystems[controlOptionList[i].controlType] = controlOptionList[i];
            // Every scheme starts hidden; Init shows only the chosen one, and only outside replay.
            controlOptionList[i].gameObject.SetActive(false);
        }

        killReportDisplay.InitDependencies(battleContext);
        // The jump-to-tick field and button are kept only in dev builds.
        if (!buildConfig.devMode) {
            btnGoToTick.gameObject.SetActive(false);
            tickNumInput.gameObject.SetActive(false);
        }
        battleContext.globalContext.uiHelper.SetControlLabel(btnExitReplay.gameObject, "LeaveReplayButton_BattleHud", localisationRepository);

        btnGoToTick.onClick.AddListener(OnGoToTickClicked);

        indicatorUI.InitDependencies(battleContext);

        // The check is an exact type match, so a subclass of a listed condition, or any unlisted
        // condition, falls through to the kill-player panel.
        Type winTemplateType = battleModel.mapLevelTemplate.winCondition.GetType();
        if (winTemplateType == typeof(CollectLoot)) {
            GameObject playerUIAreaGameObject = Instantiate(collectModePrefab);
            playerUIAreaGameObject.transform.SetParent(playerUIAreaRoot, false);
            playerUIArea = playerUIAreaGameObject.GetComponent<CollectModePlayerUIArea>();
        } else if (winTemplateType == typeof(KillBosses)) {
            GameObject playerUIAreaGameObject = Instantiate(coopBossModePrefab);
            playerUIAreaGameObject.transform.SetParent(playerUIAreaRoot, false);
            playerUIArea = playerUIAreaGameObject.GetComponent<CoopBossModePlayerUIArea>();
        } else if (winTemplateType == typeof(KillNPCSnakes)) {
            GameObject playerUIAreaGameObject = Instantiate(killNpcModePrefab);
            playerUIAreaGameObject.transform.SetParent(playerUIAreaRoot, false);
            playerUIArea = playerUIAreaGameObject.GetComponent<KillNpcModePlayerUIArea>();
        } else if (winTemplateType == typeof(SurviveWin)) {
            GameObject playerUIAreaGameObject = Instantiate(surviveModePrefab);
            playerUIAreaGameObject.transform.SetParent(playerUIAreaRoot, false);
            playerUIArea = playerUIAreaGameObject.GetComponent<SurviveModePlayerUIArea>();
        } else if (winTemplateType == typeof(KillTower)) {
            GameObject playerUIAreaGameObject = Instantiate(killTowerPrefab);
            playerUIAreaGameObject.transform.SetParent(playerUIAreaRoot, false);
            playerUIArea = playerUIAreaGameObject.GetComponent<KillTowerModePlayerUIArea>();
        } else {
            GameObject playerUIAreaGameObject = Instantiate(killModePrefab);
            playerUIAreaGameObject.transform.SetParent(playerUIAreaRoot, false);
            playerUIArea = playerUIAreaGameObject.GetComponent<KillPlayerModePlayerUIArea>();
        }
        playerUIArea.InitDependencies(battleContext);
        // Kill keys start empty for each battle set up here.
        processedKillsCacheIds = new HashSet<string>();
    }

    /// <summary>
    /// The callback is passed on to the player panel unchanged, and isReplayMode decides whether
    /// the replay bar or the gameplay controls appear.
    /// </summary>
    public void Init(long targetTick, bool isReplayMode, Action callback) {
        this.isReplayMode = isReplayMode;
        ControlLayout controlLayout = localPlayer.player.additionalInfo.settings.controlLayout;

        // Bottom layout puts the spell bar under the play area; any other layout uses the side
        // parent.
        if (controlLayout == ControlLayout.BottomControls) {
            spellInventoryUI = Instantiate(bottomUIControlPrefab);
            spellInventoryUI.transform.SetParent(bottomUIParent, false);
        } else {
            spellInventoryUI = Instantiate(sideUIControlPrefab);
            spellInventoryUI.transform.SetParent(sideUIParent, false);

            // Only RightHand and LeftHand set the flipper; any other side layout leaves it as it
            // was.
            if (controlLayout == ControlLayout.RightHand) {
                gamePlayControlsFlipper.ResetDirection();
            } else if (controlLayout == ControlLayout.LeftHand) {
                gamePlayControlsFlipper.SetFlippedDirection();
            }
        }
        
        spellInventoryUI.InitDependencies(battleContext);
        spellInventoryUI.Init();

        // The spell bar is still built and initialised in replay so GetSpellsInventory has an
        // object, but it stays hidden.
        if (isReplayMode) {
            spellInventoryUI.gameObject.SetActive(false);
        }

        playerUIArea.Init(targetTick, isReplayMode, callback);

        string audioMusic = battleModel.mapTemplate.audio;
        // Music plays looped only when the map names a clip; an empty or null name leaves the
        // current music alone.
        if (!string.IsNullOrEmpty(audioMusic)) {
            AudioClip audioClip = battleContext.globalContext.audioClipPool.GetAudioClip(audioMusic, true);
            rootUI.musicPlayer.PlayAudio(audioClip, true);
        }

        if (isReplayMode) {
            EnableReplayUI();
        } else {
            // In replay activeControls is null, so no control scheme is ever shown there.
            if (activeControls != null) {
               activeControls.gameObject.SetActive(true);
            }
            EnableGameUI();
        }
    }

    private void EnableGameUI() {
        gameUI.SetActive(true);
        replayUI.SetActive(false);
    }

    private void EnableReplayUI() {
        // Replay keeps the game UI on and lays the replay bar over it; the dev controls appear
        // only when devMode is set.
        gameUI.SetActive(true);
        replayUI.SetActive(true);

        if (buildConfig.devMode) {
            developmentControls.SetActive(true);
        }
    }

    public void StopTimer() {
        // Does nothing when no timer coroutine is held.
        if (timerRoutine != null) {
            battleContext.StopCoroutine(timerRoutine);
        }
    }

    protected override void Update() {
        base.Update();

        // Once the battle has ended, the timer is stopped and cleared so this check runs only
        // once.
        if (timerRoutine != null && battleModel.IsEnded()) {
            battleContext.StopCoroutine(timerRoutine);
            timerRoutine = null;
        }

        // The Equals(null) check also catches a Unity object that has been destroyed but is still
        // referenced.
        if (this.playerUIArea != null && !this.playerUIArea.Equals(null)) {
            this.playerUIArea.UpdatePlayerUI();
        }

        // Indicators are updated only while their component is active and enabled.
        if (this.indicatorUI.isActiveAndEnabled) {
            indicatorUI.DoUpdate(battleModel);
        }
    }
    
    /// <summary>
    /// True once two heroes that are neither summons nor mirrors are found; for heroes [real,
    /// summon, real] it returns true at the third, and for [real, mirror] it returns false.
    /// </summary>
    private bool HasRealHeroes(SnakeTO snake) {
        int count = 0;
        for (int i = 0; i < snake.heroes.Count; i++) {
            if (!snake.heroes[i].isSummon && !snake.heroes[i].isMirror) {
                count++;

                if (count >= 2) {
                    return true;
                }
            }
        }

        return false;
    }

    public override bool IsCloseByDestroy() {
        return true;
    }

    public override string GetDialogID() {
        return "BattleHud";
    }

    private void OnGoToTickClicked() {
        int tick = 0;
        // Input that is not a whole number is ignored.
        if (!Int32.TryParse(tickNumInput.text, out tick)) {
            return;
        }
        BattleSession session = gameContainer.GetCurrentBattleSession();
        if (session != null) {
            // The recording is taken from the session before LeaveBattle ends it; the replay then
            // restarts from the recording at the typed tick.
            BattleRecordingTO recording = session.GetBattleRecording();
            LeaveBattle();
            StartReplayBattle(recording, tick);
        }
    }

    private void LeaveBattle() {
        gameContainer.EndCurrentBattleSession(false);
        rootUI.CloseAll();
    }

    private void StartReplayBattle(BattleRecordingTO recording, int tickToNum) {
        gameContainer.StartBattleReplay(recording, buildConfig.replayWithReverting, false, tickToNum);
    }

    /// <summary>
    /// Ends the session with true, closes every dialog and returns to the main dialog.
    /// </summary>
    public void ExitReplayBattle() {
        gameContainer.EndCurrentBattleSession(true);
        rootUI.CloseAll();
        rootUI.ShowMainDialog(true);
    }

    private void OnPauseReplayClicked() {
        // Flips the pause state, swaps which button is visible and pauses or resumes battle time
        // to match.
        isReplayPaused = !isReplayPaused;
        btnPauseReplay.gameObject.SetActive(!isReplayPaused);
        btnResumeReplay.gameObject.SetActive(isReplayPaused);

        if (isReplayPaused) {
            battleTimeMultiplier.Pause();
        } else {
            battleTimeMultiplier.Unpause();
        }
    }

    private void OnExitReplayClicked() {
        // Battle time is paused while the confirmation popup is open; confirming calls
        // ExitReplayBattle and cancelling calls OnCancelExitClicked.
        battleTimeMultiplier.Pause();

        ConfirmationPopup popup = rootUI.ShowConfirmationPopup();
        popup.Init(localisationRepository.GetTranslation("LeaveReplayTitle_BattleHud"),
                localisationRepository.GetTranslation("LeaveReplayConfirmation_BattleHud"), ExitReplayBattle,
                OnCancelExitClicked);
    }

    private void OnCancelExitClicked() {
        // Cancelling resumes time and shows the pause button, whatever the state was before the
        // exit click.
        battleTimeMultiplier.Unpause();
        btnResumeReplay.gameObject.SetActive(false);
        btnPauseReplay.gameObject.SetActive(true);
    }

    private void UpdateSpeedDisplay() {
        // A speedFactor that is not 1, 2, 4 or 8 leaves the label unchanged.
        switch ((FastForwardSpeed)speedFactor) {
        case FastForwardSpeed.NORMAL:
            txtFastforward.text = "x1";
            break;
        case FastForwardSpeed.SPEED2:
            txtFastforward.text = "x2";
            break;
        case FastForwardSpeed.SPEED4:
            txtFastforward.text = "x4";
            break;
        case FastForwardSpeed.SPEED8:
            txtFastforward.text = "x8";
            break;
        }
    }

    private void OnFastForwardClicked() {
        // Cycles 1, 2, 4, 8 and back to 1; any other value is kept as is but is still applied to
        // the multiplier.
        if (speedFactor == 1) {
            speedFactor = 2;
        } else if (speedFactor == 2) {
            speedFactor = 4;
        } else if (speedFactor == 4) {
            speedFactor = 8;
        } else if (speedFactor == 8) {
            speedFactor = 1;
        }
        battleTimeMultiplier.SetTimeMultiplier(speedFactor);
        UpdateSpeedDisplay();
    }

    private void OnOneTickClicked() {
        // Forwards the single-tick button press to whoever subscribed; with no subscriber the
        // press does nothing.
        if (OnOneTickClickedEvent != null) {
            OnOneTickClickedEvent();
        }
    }

    public SpellInventoryUI GetSpellsInventory() {
        return spellInventoryUI;
    }

    public void SignalBadConnection() {
        signalWarningUI.StartBlinking();
    }

    public void ShowKilledSnake(int attackerPlayerMappedId, int victimPlayerMappedId, long respawnTick) {
        // Kills are identified by attacker, victim and respawn tick, for example "3/5/1200", so a
        // repeated report of the same kill is ignored and the attacker's kill count rises only
        // once.
        string key = attackerPlayerMappedId + "/" + victimPlayerMappedId + "/" + respawnTick;
        if (processedKillsCacheIds.Contains(key)) {
            return;
        }

    	SnakeTO attackerSnake = battleModel.GetSnakeForPlayer(attackerPlayerMappedId);
    	if (attackerSnake != null) {
    		attackerSnake.snakeKillCount++;
    	}

        processedKillsCacheIds.Add(key);

        // The respawn prompt appears only when the victim is the player being spectated and the
        // respawn dialog flag is on.
        if (victimPlayerMappedId == battleView.spectatingMappedPlayerId && battleContext.battleHud.shouldShowRespawnDialog) {
            battleUIService.ShowSnakeRespawnTime(attackerPlayerMappedId, victimPlayerMappedId);
        }

        // A victim id of 0 gets no kill-report entry.
        if (victimPlayerMappedId != 0) {
            killReportDisplay.ShowSnakeKilled(attackerPlayerMappedId, victimPlayerMappedId);
        }
    }

    public void ShowSpellEmotion(string heroTemplateId, string spellTemplateId) {
        // The coroutine runs on this HUD, so it stops if the HUD object is disabled or destroyed.
        StartCoroutine(battleUIService.ShowSpellEmotionCoroutine(heroTemplateId, spellTemplateId, usedSpellParent, usedSpellHeroIcon, usedSpellIcon));
    }

    public void ShowSpellAndEssenceUI() {
        // Both the side and bottom parents are toggled, whichever one holds the spell bar.
        sideUIParent.gameObject.SetActive(true);
        bottomUIParent.gameObject.SetActive(true);
    }

    public void HideSpellAndEssenceUI() {
        sideUIParent.gameObject.SetActive(false);
        bottomUIParent.gameObject.SetActive(false);
    }

    /// <summary>
    /// The rotate event is batched for sending when a batcher exists and always added locally.
    /// </summary>
    public void RotateSnake() {
        RootConfig rootConfig = battleRepositoryFactory.battleConfigHandler.config.root;
        // The event carries the local player id, the current tick, the ticks-per-batch setting and
        // a fresh sequence id from the model.
        snake.model.events.BattleEvent battleEvent = battleRepositoryFactory.battleEventFactory.RotateSnakeHeroesEvent(battleModel.localMappedPlayerId,
            battleModel.GetCurrentTickNum(), rootConfig.battleConfig.battleTicksPerBatch, battleModel.NextEventSeqId());

        if (battleContext.battleEventBatcher != null) {
            battleContext.battleEventBatcher.BatchEvent(battleEvent);
        }
        battleModel.AddLocalBattleEvent(battleEvent);
    }

    private void StopSnake() {
        // Delegates to the world service, passing the current batcher from the context, which may
        // be null.
        snakeWorldService.ToggleSnakeEvent(battleModel, battleView, battleConfigHandler, battleContext.battleEventBatcher);
    }

	public void DisableRespawnDialog() {
		// While off, ShowKilledSnake skips the respawn prompt for the spectated player.
		shouldShowRespawnDialog = false;
	}

	public void EnableRespawnDialog() {
		shouldShowRespawnDialog = true;
	}

	public void CompletePassiveTutorialStage(UserProfile localPlayer, PassiveTutorialStage passiveTutorialStage) {
		battleContext.globalContext.GetGameLogicHandler().CompletePassiveTutorialStage(localPlayer, passiveTutorialStage);
	}

	public bool IsReplayMode() {
		return isReplayMode;
	}

	public void ShowAfterFlagCheck() {
		// Production builds always show the HUD; other builds show it unless the HideBattleHud
		// flag is set.
		if (battleContext.globalContext.IsProduction() || !flagService.GetFlag(FlagsService.Flag.HideBattleHud)) {
			Show();
		}
	}

    public IndicatorUI GetIndicatorUI() {
        return indicatorUI;
    }
}
