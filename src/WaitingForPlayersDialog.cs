/*
 * Runs the lobby wait before a battle. InitDependencies caches services and subscribes to lobby,
 * ready, cancelled and started notifications, and Init then records the battle parameters.
 * Single-player maps hide cancel and keep only the start listener. Otherwise Update polls the
 * server with UpdateLobbyCommand while enabledUpdate is set. Lobby data flows through
 * UpdateWaiting, which stores connection details on the local player, animates the player count
 * (staggering bots), and, once ready, creates the battle session with loading-bar progress. A
 * start notification fills the bar, starts the prepared session and closes the dialog, while a
 * cancel, a kick or a vanished room leads back to the main dialog. Coroutines mostly run on
 * globalContext rather than on this dialog.
 */
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using common;
using snake.game.model;
using snake.model;
using snake.gameconfig;
using snake.model.tutorial;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using common.unity;
using snake.game.proto;

public class WaitingForPlayersDialog : GameUIDialog
{

    private NotificationRepository notificationRepository;
    protected GameRpcService gameRpcService;
    protected net.rpc.RpcServiceConfig rpcConfig;
    protected EnvBuildConfig buildConfig;
    protected GameContainer gameContainer;
    protected ServerTime serverTime;
    protected LocalisationRepository localisationRepository;
    protected UserProfile localPlayer;
    protected GameConfigHandler gameConfigHandler;
    protected GlobalContext globalContext;
    protected PrefabPool prefabPool;

    protected RootUI rootUI;

    protected UIHelper uiHelper;

    [SerializeField]
    private TextMeshProUGUI playerCountText;
    [SerializeField]
    private Button cancelButton;
    [SerializeField]
    private AudioClip audioClip;

    private MatchMakingType matchmakingType;
    /// <summary>
    /// True only for MaxNumOfPlayers matchmaking; it picks the "coop" analytics label and bot
    /// staggering in UpdateWaitingList(notification).
    /// </summary>
    private bool isCoopBattle
    {
        get
        {
            return matchmakingType == MatchMakingType.MaxNumOfPlayers;
        }
    }

    protected MapLevelTemplate mapLevelTemplate;
    protected MapTemplate mapTemplate;

    protected DateTime matchMakingStartTime;

    /// <summary>
    /// Server-time milliseconds of the last UpdateLobbyCommand. Starting at 0 makes the first
    /// Update after enabling send at once.
    /// </summary>
    protected long lastLobbyUpdate;
    protected bool enabledUpdate;

    [Header("Loading bar")]
    [SerializeField]
    private GameObject loadingBarObject;
    [SerializeField]
    private Slider loadingBar;
    [SerializeField]
    private TextMeshProUGUI loadingBarLabel;

    private Coroutine incrementLoadingBarRoutine;
    /// <summary>
    /// Duration of each loading-bar tween step started by BattleStartListener progress.
    /// </summary>
    private static readonly float LOADING_BAR_INCREASE_SECONDS = 0.5f;

    protected string battleId;
    protected string battleSlotId;
    protected string worldMapNodeId;
    protected bool isFriendlyBattle;
    protected bool fromPrivateRoom;

    public override void InitDependencies(GlobalContext globalContext)
    {
        this.notificationRepository = globalContext.notificationRepository;
        this.gameRpcService = globalContext.GetGameRpcService();
        this.rpcConfig = globalContext.gameRpcServiceConfig;
        this.buildConfig = globalContext.buildConfig;
        this.gameContainer = globalContext.GetGameContainer();
        this.serverTime = globalContext.serverTime;
        this.localisationRepository = globalContext.localisationRepository;
        this.localPlayer = globalContext.GetLocalPlayer();
        this.gameConfigHandler = globalContext.gameConfigHandler;

        this.globalContext = globalContext;
        this.prefabPool = globalContext.prefabPool;

        rootUI = globalContext.GetRootUI();
        this.uiHelper = globalContext.uiHelper;

        // Clears this dialog's notification types before registering handlers for them.
        RemoveAllReceiveListeners();

        this.notificationRepository.AddReceiveListener(NotificationType.BattleLobby, OnReceivedLobbyNotification);
        this.notificationRepository.AddReceiveListener(NotificationType.BattleReady, OnReceivedBattleReadyNotification);
        this.notificationRepository.AddReceiveListener(NotificationType.BattleCancelled, OnReceivedBattleCancelledNotification);
        this.notificationRepository.AddReceiveListener(NotificationType.BattleStarted, OnReceivedBattleStartNotification);
    }

    public void Init(MatchMakingType matchmakingType, string battleSlotId, WorldMapNode worldMapNode, MapLevelTemplate mapLevelTemplate, bool isFriendlyBattle, bool fromPrivateRoom, string battleId = null)
    {
        // Start time for GetMatchMakingWaitingTimeSecs, taken from server time.
        this.matchMakingStartTime = this.serverTime.Now;
        this.matchmakingType = matchmakingType;
        this.mapLevelTemplate = mapLevelTemplate;
        // Nearly all later branching depends on this template being found, including single-player
        // versus lobby and PvE versus PvP.
        this.mapTemplate = gameConfigHandler.config.MapById(mapLevelTemplate.mapId);
        this.battleId = battleId;
        this.battleSlotId = battleSlotId;
        this.worldMapNodeId = worldMapNode.id;
        this.isFriendlyBattle = isFriendlyBattle;
        this.fromPrivateRoom = fromPrivateRoom;

        // Single-player maps have no lobby exchange, so cancel is hidden and only the
        // BattleStarted listener is kept.
        if (!this.mapTemplate.isSinglePlayerMap)
        {
            this.cancelButton.onClick.AddListener(Leave);
        }
        else
        {
            RemoveAllReceiveListeners(true);
            this.cancelButton.gameObject.SetActive(false);
        }

        loadingBar.value = 0;
        // "p0" renders the fraction as a percentage with no decimals.
        loadingBarLabel.text = 0.ToString("p0");

        uiHelper.SetControlLabel(this.cancelButton.gameObject, "LeaveLobby_MatchmakingLobbyDialog", localisationRepository);
        globalContext.uiHelper.AddHexagonBackground(this.transform);

        rootUI.musicPlayer.PlayAudio(this.audioClip, true);

        // HideLoadingBar also re-enables the cancel button.
        HideLoadingBar();

        if (!mapTemplate.isSinglePlayerMap)
        {
            UpdatePlayerCount(0);
            // Turns on the periodic lobby polling in Update.
            this.enabledUpdate = true;
        }
    }

    void OnDestroy()
    {
        RemoveAllReceiveListeners();
    }

    private void RemoveAllReceiveListeners(bool exceptBattleStarted = false)
    {
        this.notificationRepository.RemoveReceiveListener(NotificationType.BattleLobby);
        this.notificationRepository.RemoveReceiveListener(NotificationType.BattleReady);
        this.notificationRepository.RemoveReceiveListener(NotificationType.BattleCancelled);

        if (!exceptBattleStarted)
        {
            this.notificationRepository.RemoveReceiveListener(NotificationType.BattleStarted);
        }
    }

    public void Leave()
    {
        this.DisableButtons();
        // Clears the stored ticket and battle id so they are not reused after leaving.
        localPlayer.player.battle.lastBattleTicket = null;
        localPlayer.player.battle.lastBattleId = null;
        LeaveLobbyCommand cmd = new LeaveLobbyCommand();
        this.gameRpcService.ExecuteCmd(cmd);
        this.ReturnToMainDialog();
    }

    public void ReturnToMainDialog()
	{
        // Stops every coroutine hosted on globalContext, not only this dialog's, including pending
        // waiting and loading-bar routines.
        globalContext.StopAllCoroutines();
        Close();
        var m = rootUI.ShowMainDialog(true);
        // PvE returns to the map panel and reopens the level menu only when the panel is active,
        // the tutorial is finished and no passive tutorial is about to trigger.
        if (mapTemplate.IsPvEMap())
        {
            m.ScrollToPanel(MainDialog.PanelType.Map, true);
            var p = (m.GetPanel(MainDialog.PanelType.Map) as MapPanel);

            if (p != null && p.gameObject.activeInHierarchy && localPlayer.HasFinishedTutorial() && !this.WillTriggerPassiveTutorial())
            {
                p.OpenMenuForMapLevel(this.mapLevelTemplate.levelId);
            }
        }
        else
        {
            m.ScrollToPanel(MainDialog.PanelType.PVPMap, true);
        }
    }

    #region Events

    private void OnReceivedLobbyNotification(NotificationTO notificationTO)
    {
        UpdateWaiting(notificationTO.battleWaitingNotificationTO);

        // Only notifications with an id get a queued server deletion, followed by a PollCommand.
        if (notificationTO.notificationId != null)
        {
            this.gameRpcService.QueueAuditChange(new DeleteNotificationAuditChange(notificationTO.notificationId));

            PollCommand cmd = new PollCommand();
            this.gameRpcService.ExecuteCmd(cmd);
        }
    }

    private void OnReceivedBattleReadyNotification(NotificationTO notificationTO)
    {
        if (notificationTO.notificationId != null)
        {
            this.gameRpcService.QueueAuditChange(new DeleteNotificationAuditChange(notificationTO.notificationId));

            PollCommand cmd = new PollCommand();
            this.gameRpcService.ExecuteCmd(cmd);
        }
    }

    private void OnReceivedBattleCancelledNotification(NotificationTO notificationTO)
    {
        // Cancellations for any other battle are ignored; while battleId is still null, every
        // cancellation with a non-null id is ignored.
        if (this.battleId != notificationTO.battleCancelledNotificationTO.battleId)
        {
            return;
        }

        this.enabledUpdate = false;

        // The session is ended here and again when the popup is confirmed.
        this.gameContainer.EndCurrentBattleSession(true);

        this.HideLoadingBar();

        // Coop maps and private rooms end with a popup; a public match instead rejoins the same
        // slot and keeps waiting, showing a popup only if the rejoin fails.
        if (this.mapTemplate.IsCoopMap())
        {
            string title = globalContext.localisationRepository.GetTranslation("BattleCancelled_Title");
            string message = globalContext.localisationRepository.GetTranslation("BattleCancelled_Message");
            EndCurrentSessionAndReturn(title, message);
            return;
        }
        else if (fromPrivateRoom)
        {
            string title = globalContext.localisationRepository.GetTranslation("BattleCancelled_Title");
            string message = globalContext.localisationRepository.GetTranslation("BattleCancelledMsg_MatchmakingRoomDialog");
            EndCurrentSessionAndReturn(title, message);
        }
        else
        {
            JoinLobbyCommand cmd = new JoinLobbyCommand(this.battleSlotId);
            cmd.OnResponded = delegate (RespJoinLobby joinResp)
            {
                if (joinResp.status == JoinLobbyRespStatus.NoError)
                {
                    UpdateWaiting(joinResp.notification);
                }
                else
                {
                    string title = globalContext.localisationRepository.GetTranslation("JoinLobby_FailureTitle");
                    string message = globalContext.localisationRepository.GetTranslation("JoinLobby_FailureMessage");
                    EndCurrentSessionAndReturn(title, message);
                }
            };
            this.gameRpcService.ExecuteCmd(cmd);
        }
    }

    private void EndCurrentSessionAndReturn(string title, string message)
    {
        ConfirmationPopup p = rootUI.ShowConfirmationPopup(null);
        p.InitOKMessage(title, message, () =>
        {
            this.gameContainer.EndCurrentBattleSession(true);
            this.ReturnToMainDialog();
        });
    }

    private void OnReceivedBattleStartNotification(NotificationTO notificationTO)
    {
        // The bar fills over 1 second before the prepared session starts at the server-given
        // startTime.
        globalContext.StartCoroutine(StartBattle_Routine(notificationTO.battleStartNotificationTO.startTime, 1f));

        if (mapTemplate != null && !mapTemplate.isSinglePlayerMap)
        {
            // Wait time is logged only for lobby maps, labelled coop or pvp.
            var type = isCoopBattle ? "coop" : "pvp";
            globalContext.analyticsHelper.LogEventMatchMakingTime(type, GetMatchMakingWaitingTimeSecs());
        }
    }

    #endregion Events

    public void UpdateWaiting(BattleWaitingNotificationTO notification)
    {
        if (notification != null)
        {
            // Null or zero fields keep the previously stored values. The seed is always
            // overwritten, and participants are replaced only when the list is non-empty.
            if (notification.battleHost != null)
            {
                localPlayer.player.battle.battleHost = notification.battleHost;
            }

            if (notification.battlePort > 0)
            {
                localPlayer.player.battle.battlePort = notification.battlePort;
            }

            if (notification.battleId != null)
            {
                localPlayer.player.battle.lastBattleId = notification.battleId;
            }

            localPlayer.player.battle.battleSeed = notification.battleSeed;

            if (notification.configInfo != null)
            {
                localPlayer.player.battle.lastBattleConfigInfo = notification.configInfo;
            }

            if (notification.participants.Count > 0)
            {
                localPlayer.player.battle.lastBattleParticipants = notification.participants;
            }

            // Notification-driven updates stagger bots and check kickedPlayerId.
            globalContext.StartCoroutine(
                UpdateWaiting(
                    notification.ready
                    , notification.battleHost
                    , notification.battlePort
                    , notification.battleId
                    , notification.battleSeed
                    , notification.configInfo
                    , notification.participants
                    , notification.kickedPlayerId
                    , true
                    )
                );
        }
        else
        {
            // A null waiting payload means the room is gone.
            OnRoomNoLongerExists();
        }
    }

    public void UpdateWaiting(bool ready, string battleHost, int battlePort, string newBattleId, int battleSeed, ConfigInfo configInfo, List<BattleParticipantTO> participants)
    {
        // Direct calls carry no kicked id and do not stagger bots.
        globalContext.StartCoroutine(UpdateWaiting(ready, battleHost, battlePort, newBattleId, battleSeed, configInfo, participants, null, false));
    }

    private IEnumerator UpdateWaiting(bool ready, string battleHost, int battlePort, string newBattleId, int battleSeed, ConfigInfo configInfo, List<BattleParticipantTO> participants, string kickedPlayerId = null, bool staggerBots = false)
    {
        // This check runs before the list update; confirming the popup runs OnRoomNoLongerExists.
        if (kickedPlayerId == localPlayer.playerId)
        {
            this.enabledUpdate = false;

            ConfirmationPopup p = rootUI.ShowConfirmationPopup(null);
            p.InitOKMessage(string.Empty, localisationRepository.GetTranslation("KickedMsg_MatchmakingLobbyDialog"), OnRoomNoLongerExists);
            yield break;
        }

        // Waits for the whole list animation, including bot delays, so battle creation happens
        // only after every bot is shown.
        yield return UpdateWaitingList(participants, staggerBots);

        if (ready)
        {
            if (battleHost != null)
            {
                // Host and port are written into the battle network config before CreateBattle
                // uses it, and each is skipped when empty or zero.
                buildConfig.battleNetConfig.host = battleHost;
            }

            if (battlePort > 0)
            {
                buildConfig.battleNetConfig.port = battlePort;
            }

            if (newBattleId != null)
            {
                battleId = newBattleId;
            }

            // A negative seed wraps on the uint cast, so -1 becomes 4294967295.
            CreateBattle(battleId, (uint)battleSeed, configInfo, participants);
        }
    }

    public void UpdateWaitingList(BattleWaitingNotificationTO notification)
    {
        globalContext.StartCoroutine(UpdateWaitingList(notification.participants, this.isCoopBattle));
    }

    public IEnumerator UpdateWaitingList(List<BattleParticipantTO> participants, bool staggerBots)
    {
        var nonBotPlayers = new List<BattleParticipantTO>();
        var botPlayers = new List<BattleParticipantTO>();

        // If the local player is not in the list, localTeamId stays 0 and team 0 counts as local.
        var localTeamId = 0;

        for (int i = 0; i < participants.Count; i++)
        {
            BattleParticipantTO plrInfo = participants[i];
            if (plrInfo.playerId == localPlayer.playerId)
            {
                localTeamId = plrInfo.teamId;
            }

            if (plrInfo.isBot)
            {
                botPlayers.Add(plrInfo);
            }
            else
            {
                nonBotPlayers.Add(plrInfo);
            }
        }

        int numEnemyParticipants = 0;
        int numLocalParticipants = 0;

        //add players and try to track team count
        for (int i = 0; i < nonBotPlayers.Count; i++)
        {
            BattleParticipantTO participant = nonBotPlayers[i];
            if (participant.teamId == localTeamId)
            {
                numLocalParticipants++;
            }
            else
            {
                numEnemyParticipants++;
            }

        }

        var botsConfig = globalContext.gameConfigHandler.config.root.botsConfig;
        // Falls back to 3 seconds when no bots config exists.
        int waitTime = 3; //3 seconds

        if (botsConfig != null)
        {
            waitTime = botsConfig.secondsToWaitBeforeAddingSecondBot;
        }

        //tracking the bots per team
        for (int i = 0; i < botPlayers.Count; i++)
        {
            BattleParticipantTO participant = botPlayers[i];
            if (participant.teamId == localTeamId)
            {
                numLocalParticipants++;
            }
            else
            {
                numEnemyParticipants++;
            }

            // The count rises after each bot, with a wait between bots but none after the last.
            // With 3 bots and waits of 2 and 5 seconds: bot 1 shows, 2 s pass, bot 2 shows, 5 s
            // pass, bot 3 shows.
            UpdatePlayerCount(numEnemyParticipants + numLocalParticipants);
            if (i != botPlayers.Count - 1)
            {
                if (staggerBots)
                {
                    yield return new WaitForSeconds(waitTime);

                    //the following bots use the third bot's wait time
                    if (botsConfig != null) waitTime = botsConfig.secondsToWaitBeforeAddingThirdBot;
                }
            }
        }

        // Also sets the count when there are no bots at all.
        UpdatePlayerCount(numEnemyParticipants + numLocalParticipants);
    }

    private void UpdatePlayerCount(int totalNumPlayers)
    {
        if (playerCountText != null)
        {
            playerCountText.enabled = true;
            // The shown count leaves out the local player and is capped. With playerCount 4 and 6
            // participants, it shows min(5, 3) = 3 of 3.
            playerCountText.text = string.Format(localisationRepository.GetTranslation("PlayerCount_MatchmakingLobbyDialog"), Mathf.Min(totalNumPlayers - 1, mapTemplate.playerCount - 1), mapTemplate.playerCount - 1);
        }
    }

    #region Handling loadingBar
    private void ShowLoadingBar()
    {
        DisableButtons();
        if (loadingBarObject != null)
        {
            loadingBarObject.SetActive(true);
        }

        loadingBar.value = 0;
        loadingBarLabel.text = 0.ToString("p0");
    }

    private void HideLoadingBar()
    {
        this.EnableButtons();
        loadingBarObject.SetActive(false);

        loadingBar.value = 0;
        loadingBarLabel.text = 0.ToString("p0");
    }

    private void StopIncrementLoadingBarCoroutine()
    {
        if (incrementLoadingBarRoutine != null && !incrementLoadingBarRoutine.Equals(null))
        {
            globalContext.StopCoroutine(incrementLoadingBarRoutine);
        }
    }

    private void StartIncrementLoadingBarCoroutine(float inc, string text)
    {
        // Stops the previous tween first, so two routines never write the bar at once.
        StopIncrementLoadingBarCoroutine();
        incrementLoadingBarRoutine = globalContext.StartCoroutine(IncrementLoadingBar_Routine(inc, LOADING_BAR_INCREASE_SECONDS));
        // Progress text takes over the player-count label while loading.
        playerCountText.text = text;
    }

    private IEnumerator IncrementLoadingBar_Routine(float inc, float time)
    {
        float t = 0;
        while (t < time)
        {
            t += Time.deltaTime;
            float tStep = (t / time);
            // Each frame lerps from the current value, so the bar eases in. Lerp clamps its
            // factor, and the final step (tStep ≥ 1) lands exactly on inc.
            float newValue = Mathf.Lerp(loadingBar.value, inc, tStep);
            loadingBar.value = newValue;
            loadingBarLabel.text = newValue.ToString("p0");
            yield return null;
        }
    }

    private IEnumerator StartBattle_Routine(long startTime, float time)
    {
        StopIncrementLoadingBarCoroutine();

        // The tween is stepped inline instead of as its own coroutine, so the session starts only
        // after the bar reaches 100%.
        IEnumerator task = IncrementLoadingBar_Routine(1, time);

        while (task.MoveNext())
        {
            yield return task.Current;
        }

        if (gameContainer != null && !gameContainer.Equals(null))
        {
            gameContainer.StartPreparedBattleSession(startTime);
        }

        Close();
    }
    #endregion

    private void CreateBattle(string battleId, uint seed, ConfigInfo battleConfigInfo, List<BattleParticipantTO> participants)
    {
        ShowLoadingBar();

        var listener = new BattleStartListener(StartIncrementLoadingBarCoroutine, localisationRepository);

        // Offline players also take the single-player path, even on lobby maps.
        if ((mapTemplate != null && mapTemplate.isSinglePlayerMap) || !localPlayer.isOnline)
        {
            globalContext.StartCoroutine(gameContainer.CreateSinglePlayerBattleSession(battleId, seed, participants, listener));
        }
        else
        {
            globalContext.StartCoroutine(gameContainer.CreateBattleSession(battleId, seed, battleConfigInfo, participants, listener, isFriendlyBattle));
        }
    }

    protected void OnRoomNoLongerExists()
    {
        // This stops only coroutines hosted on the dialog itself; ReturnToMainDialog then stops
        // those on globalContext.
        base.StopAllCoroutines();

        gameContainer.EndCurrentBattleSession(true);

        this.enabledUpdate = false;

        DisableButtons();
        ReturnToMainDialog();
    }

    protected override void Update()
    {
        base.Update();

        if (enabledUpdate && serverTime != null)
        {
            long diff = serverTime.NowMs - lastLobbyUpdate;

            // Throttles polling: with FlushAuditDelaySeconds of 2, a new UpdateLobbyCommand goes
            // out once more than 2000 ms have passed since the last.
            if (diff > rpcConfig.FlushAuditDelaySeconds * 1000)
            {
                UpdateLobbyCommand cmd = new UpdateLobbyCommand(battleId);
                this.gameRpcService.ExecuteCmd(cmd);
                lastLobbyUpdate = serverTime.NowMs;
            }
        }
    }

    protected virtual void DisableButtons()
    {
        cancelButton.interactable = false;
    }

    protected virtual void EnableButtons()
    {
        cancelButton.interactable = true;
    }

    private bool WillTriggerPassiveTutorial()
    {
        // True when the player holds the token for the map level that unlocks alliances but has
        // not yet seen the ShowAlliance passive tutorial.
        return localPlayer.player.battleProgress.mapTokens.Contains(gameConfigHandler.config.root.tutorialConfig.unlockAllianceByMapLevel)
            && !localPlayer.HasFinnishedPassiveTutorial(PassiveTutorialStage.ShowAlliance);
    }

    protected int GetMatchMakingWaitingTimeSecs()
    {
        var timeSpan = serverTime.Now.Subtract(this.matchMakingStartTime);
        // Math.Round uses banker's rounding by default, so 2.5 s becomes 2 and 3.5 s becomes 4.
        return (int)Math.Round(timeSpan.TotalSeconds);
    }

    public override bool IsCloseByDestroy()
    {
        return true;
    }

    public override string GetDialogID()
    {
        return "WaitingForPlayersDialog";
    }
}
