/*
 * Runs the lobby of a private room, showing the room code, the ally and enemy slots, and the start
 * and quit controls. The expected order is InitDependencies once, Init to set up the map and empty
 * slots, then InitRoom with the room id and leader, which turns on polling in Update through
 * RoomCreationService. Poll callbacks and notification handlers share paths: UpdateWaitingList
 * fills slots, OnKickedFromRoom and OnRoomNoLongerExists tear the room down, and OnBattleReady or
 * OnLobbyJoined hand over to the waiting dialog. Main dialog page changes stay blocked until the
 * dialog returns there.
 */
using System.Collections.Generic;
using common;
using common.unity;
using DG.Tweening;
using snake.game;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

public class MatchmakingRoomDialog : GameUIDialog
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
    private Button startBattleButton;

    [SerializeField]
    private Button quitButton;

    [Space]
    [SerializeField]
    private BattleModeInfo battleModeInfo;

    [SerializeField]
    private TextMeshProUGUI roomCodeText;

    [SerializeField]
    private TextMeshProUGUI roomCodeLabel;

    [SerializeField]
    private Transform allyPlayerParent;

    [SerializeField]
    private Transform enemyPlayerParent;

    [SerializeField]
    private MatchmakingRoomPlayer playerPrefab;

    [SerializeField]
    private GameObject enemyArea;

    /// <summary>
    /// Set from each lobby update passed to UpdateWaitingList and used to ignore cancellations for
    /// other battles.
    /// </summary>
    protected string battleId;
    protected MapLevelTemplate mapLevelTemplate;
    protected WorldMapNode worldMapNode;

    /// <summary>
    /// Views for the local team under allyPlayerParent; entry 0 shows the room leader, because
    /// UpdateWaitingList puts the leader first.
    /// </summary>
    private ScrollItemManager<MatchmakingRoomPlayer> localPlayerViewManager = new ScrollItemManager<MatchmakingRoomPlayer>();
    protected List<MatchmakingRoomPlayer> localTeamPlayerViews = new List<MatchmakingRoomPlayer>();

    private ScrollItemManager<MatchmakingRoomPlayer> enemyPlayerViewManager = new ScrollItemManager<MatchmakingRoomPlayer>();
    protected List<MatchmakingRoomPlayer> enemyTeamPlayerViews = new List<MatchmakingRoomPlayer>();

    /// <summary>
    /// Keeps RemoveNotificationListeners from removing the handlers twice, since it is reached from
    /// several exit paths.
    /// </summary>
    private bool listenersAdded;
    private string leaderPlayerId;
    /// <summary>
    /// Empty until InitRoom; the leave, kick, poll and start requests all send it.
    /// </summary>
    private string roomId;
    private MapTemplate mapTemplate;

    public string battleSlotId { get; protected set; }
    public string worldMapNodeId { get; protected set; }
    public bool isFriendlyBattle { get; protected set; }
    /// <summary>
    /// True once InitRoom has stored a non-empty room id.
    /// </summary>
    public bool isInRoom
    {
        get
        {
            return !string.IsNullOrEmpty(roomId);
        }
    }

    /// <summary>
    /// The first local team view, or null while no views exist.
    /// </summary>
    protected MatchmakingRoomPlayer leaderPlayerView
    {
        get
        {
            if (localTeamPlayerViews == null || localTeamPlayerViews.Count == 0)
            {
                return null;
            }

            return localTeamPlayerViews[0];
        }
    }

    protected System.DateTime matchMakingStartTime;
    /// <summary>
    /// Server time in ms of the last poll; starting at 0 makes the first poll fire on the first
    /// Update after InitRoom.
    /// </summary>
    protected long lastLobbyUpdate;
    /// <summary>
    /// Turned on by InitRoom and off when kicked or when the room no longer exists; Update polls
    /// only while it is true.
    /// </summary>
    protected bool enabledUpdate;
    private RoomCreationService roomCreationService;
    private PageScroller pageScroller;
    private MainDialog mainDialog;

    public override void InitDependencies(GlobalContext globalContext)
    {
        // A non-null repository means setup already ran, so a repeat call returns before adding
        // handlers twice or building a second service.
        if (notificationRepository != null)
        {
            return;
        }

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
        prefabPool = globalContext.prefabPool;
        rootUI = globalContext.GetRootUI();
        uiHelper = globalContext.uiHelper;

        GameObject mainDialog = rootUI.GetDialog("MainDialog");
        this.mainDialog = mainDialog.GetComponent<MainDialog>();
        pageScroller = rootUI.GetDialog("MainDialog").GetComponentInChildren<PageScroller>();

        // Handlers are added here rather than in Init, so they stay until leaving the room,
        // starting a battle or destroying the dialog removes them.
        AddListeners();
        this.roomCreationService = new RoomCreationService(gameRpcService, gameConfigHandler, localPlayer, buildConfig, globalContext.coroutineRepository, rootUI, localisationRepository);

        battleModeInfo.InitDependencies(globalContext);
    }

    /// <summary>
    /// Prepares the dialog for one room before the server room is known; buttons stay disabled
    /// until InitRoom. mapLevelTemplateId must resolve to a map level, since its mapId is read
    /// without a null check.
    /// </summary>
    public void Init(PrivateRoomType roomType, string battleSlotId, string worldMapNodeId, string mapLevelTemplateId)
    {
        DisablePageScroller();

        // Removing earlier listeners first keeps a repeated Init from attaching StartBattle or
        // Leave twice.
        startBattleButton.onClick.RemoveAllListeners();
        startBattleButton.onClick.AddListener(StartBattle);

        quitButton.onClick.RemoveAllListeners();
        quitButton.onClick.AddListener(Leave);

        DisableButtons();

        this.battleSlotId = battleSlotId;
        this.worldMapNodeId = worldMapNodeId;
        this.isFriendlyBattle = roomType == PrivateRoomType.Friendly;
        this.mapLevelTemplate = gameConfigHandler.config.GetMapLevelById(mapLevelTemplateId);
        this.worldMapNode = gameConfigHandler.config.GetWorldMapNodeById(worldMapNodeId);
        this.mapTemplate = gameConfigHandler.config.MapById(mapLevelTemplate.mapId);

        // The enemy area shows only for friendly rooms on non-coop maps.
        enemyArea.SetActive(isFriendlyBattle && !mapTemplate.IsCoopMap());

        roomCodeLabel.text = localisationRepository.GetTranslation("RoomCodeLabel_MatchmakingRoomDialog");
        uiHelper.SetControlLabel(startBattleButton.gameObject, "StartBattle_MatchmakingLobbyDialog", localisationRepository);
        uiHelper.SetControlLabel(quitButton.gameObject, "Quit", localisationRepository);

        roomCodeText.text = string.Empty;

        battleModeInfo.Init(worldMapNode, mapLevelTemplate);

        int maxPlayers = mapTemplate.GetMaxPlayerNumPerTeam();

        if (mapTemplate.IsCoopMap())
        {
            // On coop maps only the local team gets slots; the factory makes a view under the ally
            // parent and marks it as leader when it is that parent's first child.
            localPlayerViewManager.GetScrollItems(localTeamPlayerViews, maxPlayers,
                () =>
                {
                    var newItem = AddEmptyPlayerElement(allyPlayerParent);
                    newItem.isRoomLeader = newItem.transform.GetSiblingIndex() == 0;
                    return newItem;
                });
        }
        else
        {
            int numPlayers = maxPlayers;

            for (int i = 0; i < maxPlayers; i++)
            {
                localPlayerViewManager.GetScrollItems(localTeamPlayerViews, numPlayers,
                    () =>
                    {
                        var newItem = AddEmptyPlayerElement(allyPlayerParent);
                        newItem.isRoomLeader = newItem.transform.GetSiblingIndex() == 0;
                        return newItem;
                    });

                // Enemy views are never marked as leader.
                enemyPlayerViewManager.GetScrollItems(enemyTeamPlayerViews, numPlayers,
                    () =>
                    {
                        var newItem = AddEmptyPlayerElement(enemyPlayerParent);
                        newItem.isRoomLeader = false;
                        return newItem;
                    });
            }
        }
    }

    /// <summary>
    /// Called once the server room exists. Only the leader sees and can press start, quit becomes
    /// usable for everyone, and enabledUpdate starts polling in Update.
    /// </summary>
    public void InitRoom(string roomId, string leaderPlayerId)
    {
        this.roomId = roomId;
        this.leaderPlayerId = leaderPlayerId;

        roomCodeText.text = roomId;
        startBattleButton.gameObject.SetActive(leaderPlayerId == localPlayer.playerId);
        startBattleButton.interactable = leaderPlayerId == localPlayer.playerId;
        quitButton.interactable = true;

        enabledUpdate = true;
    }

    /// <summary>
    /// Blocks page changes in the main dialog with a localised reason; EnablePageScroller lifts the
    /// block on return.
    /// </summary>
    private void DisablePageScroller()
    {
        if (mainDialog != null)
        {
            mainDialog.DisableChangingPanel(localisationRepository.GetTranslation("CannotChangePage_MatchmakingRoomDialog"));
        }
    }

    private void EnablePageScroller()
    {
        if (mainDialog != null)
        {
            mainDialog.EnableChangingPanel();
        }
    }

    /// <summary>
    /// One handler per notification type; RemoveNotificationListeners removes them by type alone.
    /// </summary>
    private void AddListeners()
    {
        notificationRepository.AddReceiveListener(NotificationType.BattleLobby, OnReceivedLobbyNotification);
        notificationRepository.AddReceiveListener(NotificationType.BattleReady, OnReceivedBattleReadyNotification);
        notificationRepository.AddReceiveListener(NotificationType.BattleCancelled, OnReceivedBattleCancelledNotification);
        notificationRepository.AddReceiveListener(NotificationType.BattleStarted, OnReceivedBattleStartNotification);
        listenersAdded = true;
    }

    private void RemoveNotificationListeners()
    {
        if (listenersAdded)
        {
            notificationRepository.RemoveReceiveListener(NotificationType.BattleLobby);
            notificationRepository.RemoveReceiveListener(NotificationType.BattleReady);
            notificationRepository.RemoveReceiveListener(NotificationType.BattleCancelled);
            notificationRepository.RemoveReceiveListener(NotificationType.BattleStarted);
            listenersAdded = false;
        }
    }

    /// <summary>
    /// Loads the player prefab from the pool by path, parents it without keeping world position so
    /// it lays out inside the parent, wires the kick callback and starts it as an empty slot.
    /// </summary>
    protected MatchmakingRoomPlayer AddEmptyPlayerElement(Transform parent)
    {
        GameObject playerPrefab = prefabPool.LoadPrefab("UI/MatchmakingRoom/MatchmakingRoomPlayer");
        GameObject playerObject = Instantiate(playerPrefab);
        MatchmakingRoomPlayer playerView = playerObject.GetComponent<MatchmakingRoomPlayer>();
        playerView.transform.SetParent(parent, false);
        playerView.InitDependencies(globalContext);
        playerView.Init(OnKickPlayerClicked);
        playerView.ShowEmpty();
        return playerView;
    }

    /// <summary>
    /// Drops the notification handlers so they no longer call into a destroyed dialog.
    /// </summary>
    private void OnDestroy()
    {
        RemoveNotificationListeners();
    }

    /// <summary>
    /// Quitting the app sends the leave command for the current room.
    /// </summary>
    private void OnApplicationQuit()
    {
        Leave();
    }

    /// <summary>
    /// Buttons are disabled first so no second click sends another request; the leave command
    /// carries the leader and room ids, then the dialog returns to the main dialog.
    /// </summary>
    public void Leave()
    {
        DisableButtons();

        LeavePrivateRoomCommand cmd = new LeavePrivateRoomCommand(leaderPlayerId, roomId);
        gameRpcService.ExecuteCmd(cmd);

        ReturnToMainDialog();
    }

    public void ReturnToMainDialog()
    {
        EnablePageScroller();
        Close();
    }

    /// <summary>
    /// Stores the battle id from each lobby update before redrawing the slots.
    /// </summary>
    private void UpdateWaitingList(BattleWaitingNotificationTO waitingNotification)
    {
        battleId = waitingNotification.battleId;
        UpdateWaitingList(waitingNotification.participants);
    }

    /// <summary>
    /// A first pass finds the local player's team, which stays 0 if the local player is absent, and
    /// moves the leader to the front; a second pass fills ally and enemy views in that order.
    /// </summary>
    private void UpdateWaitingList(List<BattleParticipantTO> participants)
    {
        List<BattleParticipantTO> recordParticipants = new List<BattleParticipantTO>();

        int myTeamId = 0;
        for (int i = 0; i < participants.Count; i++)
        {
            BattleParticipantTO participantTO = participants[i];

            if (participantTO.playerId == localPlayer.playerId)
            {
                myTeamId = participantTO.teamId;
            }

            if (participantTO.playerId == leaderPlayerId)
            {
                recordParticipants.Insert(0, participantTO);
            }
            else
            {
                recordParticipants.Add(participantTO);
            }
        }

        int enemyParticipantIndex = 0;
        int allyParticipantIndex = 0;
        for (int i = 0; i < recordParticipants.Count; i++)
        {
            BattleParticipantTO participantTO = recordParticipants[i];

            if (participantTO.teamId == myTeamId)
            {
                // i minus the enemies seen so far counts the allies before this one. Example:
                // leader A and B on my team, E on the other, recorded as A, E, B: A fills ally
                // slot 0, E enemy slot 0, and B at i 2 fills ally slot 2 minus 1, which is 1.
                // Allies beyond the view count are not drawn but still counted.
                if (i - enemyParticipantIndex < localTeamPlayerViews.Count)
                {
                    localTeamPlayerViews[i - enemyParticipantIndex].ShowPlayer(participantTO, leaderPlayerId);
                }
                allyParticipantIndex++;
            }
            else if (participantTO.teamId != myTeamId)
            {
                enemyTeamPlayerViews[enemyParticipantIndex].ShowPlayer(participantTO, leaderPlayerId);
                enemyParticipantIndex++;
            }
        }

        // The plain start label shows when allies fill the map's playerCount or the map is not
        // coop; otherwise the label offers bots, as with 2 allies on a 4-player coop map.
        if (allyParticipantIndex == mapTemplate.playerCount || !mapTemplate.IsCoopMap())
        {
            globalContext.uiHelper.SetControlLabel(startBattleButton.gameObject, "StartBattle_MatchmakingLobbyDialog", localisationRepository);
        }
        else
        {
            globalContext.uiHelper.SetControlLabel(startBattleButton.gameObject, "StartBattleWithBots_MatchmakingLobbyDialog", localisationRepository);
        }

        // Quit stays visible for non-leaders; the leader sees it only while alone in the room and
        // while quit is interactable.
        quitButton.gameObject.SetActive((allyParticipantIndex <= 1 && quitButton.IsInteractable()) || localPlayer.playerId != leaderPlayerId);

        // Slots past the last filled ally or enemy go back to empty, clearing players who left.
        for (int i = allyParticipantIndex; i < localTeamPlayerViews.Count; i++)
        {
            if (localTeamPlayerViews[i] != null)
            {
                localTeamPlayerViews[i].ShowEmpty();
            }
        }

        for (int i = enemyParticipantIndex; i < enemyTeamPlayerViews.Count; i++)
        {
            if (enemyTeamPlayerViews[i] != null)
            {
                enemyTeamPlayerViews[i].ShowEmpty();
            }
        }

        // Each listed participant is marked ready, checking ally views before enemy views.
        MarkParticipantsReady(recordParticipants);
    }

    protected override void Update()
    {
        base.Update();

        if (enabledUpdate && serverTime != null)
        {
            long currentTime = serverTime.NowMs;
            long timeDelta = currentTime - lastLobbyUpdate;
            // The poll interval reuses the RPC config's FlushAuditDelaySeconds in ms; with 2
            // seconds, a poll runs once more than 2000 ms have passed since lastLobbyUpdate.
            if (timeDelta > rpcConfig.FlushAuditDelaySeconds * 1000f)
            {
                roomCreationService.UpdatePrivateRoom(roomId, OnKickedFromRoom, OnRoomNoLongerExists, UpdateWaitingList, OnBattleReady, OnLobbyJoined);
                lastLobbyUpdate = serverTime.NowMs;
            }
        }
    }

    /// <summary>
    /// Marks everyone ready, sets local views to their game start state and stops listening for
    /// notifications, so the next step comes from the callbacks passed to
    /// StartBattleFromPrivateRoom.
    /// </summary>
    private void StartBattle()
    {
        DisableButtons();

        MarkAllParticipantsReady();

        foreach (MatchmakingRoomPlayer playerView in localTeamPlayerViews)
        {
            playerView.SetGameStartState();
        }

        RemoveNotificationListeners();
        DisableButtons();
        roomCreationService.StartBattleFromPrivateRoom(roomId, OnKickedFromRoom, OnRoomNoLongerExists, UpdateWaitingList, OnBattleReady, OnLobbyJoined);
    }

    private void OnBattleReady()
    {
        StartWaitingForPlayersDialog(true);
    }

    private void OnLobbyJoined()
    {
        StartWaitingForPlayersDialog(false);
    }

    /// <summary>
    /// Shared by OnBattleReady with ready true and OnLobbyJoined with ready false: closes this
    /// dialog and all other UI, then opens the waiting dialog using the connection and participant
    /// data stored on the local player's battle state.
    /// </summary>
    private void StartWaitingForPlayersDialog(bool ready)
    {
        RemoveNotificationListeners();
        Close();
        rootUI.CloseAll();

        MarkAllParticipantsReady();

        // The battle is built from the map the player has selected, as for a map menu's battle.
        localPlayer.player.battle.selectedMapLevelTemplateId = mapLevelTemplate.levelId;
        localPlayer.player.battle.selectedWorldMapNodeId = worldMapNodeId;

        WaitingForPlayersDialog dialog = rootUI.ShowDialogByDefault<WaitingForPlayersDialog>("UI/BattleWaitingLobby/WaitingforPlayersDialog");
        // The waiting dialog is set up for an exact player count on this room's node, map level,
        // battle slot and friendly flag.
        dialog.Init(MatchMakingType.ExactNumOfPlayers, battleSlotId, worldMapNode, mapLevelTemplate, isFriendlyBattle, true, localPlayer.player.battle.lastBattleId);
        dialog.UpdateWaiting(ready,
                             localPlayer.player.battle.battleHost,
                             localPlayer.player.battle.battlePort,
                             localPlayer.player.battle.lastBattleId,
                             localPlayer.player.battle.battleSeed,
                             localPlayer.player.battle.lastBattleConfigInfo,
                             localPlayer.player.battle.lastBattleParticipants);
    }

    private void OnReceivedLobbyNotification(NotificationTO notificationTO)
    {
        // Lobby notifications go through the service with the same kicked, ready and joined
        // callbacks that polling uses.
        roomCreationService.HandleLobbyNotification(notificationTO.battleWaitingNotificationTO, OnKickedFromRoom, OnBattleReady, OnLobbyJoined);

        // Only a notification with an id gets its deletion queued as an audit change, followed by
        // a poll command.
        if (notificationTO.notificationId != null)
        {
            gameRpcService.QueueAuditChange(new DeleteNotificationAuditChange(notificationTO.notificationId));
            PollCommand pollCmd = new PollCommand();
            gameRpcService.ExecuteCmd(pollCmd);
        }
    }

    /// <summary>
    /// Only queues deletion of the notification and polls; the view does not change here.
    /// </summary>
    private void OnReceivedBattleReadyNotification(NotificationTO notificationTO)
    {
        BattleReadyNoticationTO notification = notificationTO.battleReadyNoticationTO;
        if (notificationTO.notificationId != null)
        {
            gameRpcService.QueueAuditChange(new DeleteNotificationAuditChange(notificationTO.notificationId));
            PollCommand pollCmd = new PollCommand();
            gameRpcService.ExecuteCmd(pollCmd);
        }
    }

    private void OnReceivedBattleCancelledNotification(NotificationTO notificationTO)
    {
        // Ignores cancellations for other battles; battleId comes from the room's lobby
        // notifications.
        if (notificationTO.battleCancelledNotificationTO.battleId != battleId)
        {
            return;
        }

        // A cancelled battle is handled as leaving: the leave command is sent and the dialog
        // closes.
        Leave();
    }

    /// <summary>
    /// A battle start notification goes straight to the waiting dialog in the ready state.
    /// </summary>
    private void OnReceivedBattleStartNotification(NotificationTO notificationTO)
    {
        MarkAllParticipantsReady();
        StartWaitingForPlayersDialog(true);
    }

    /// <summary>
    /// Ends the battle session, stops polling and returns to the main dialog; also the OK handler
    /// of the kicked popup.
    /// </summary>
    protected void OnRoomNoLongerExists()
    {
        StopAllCoroutines();

        gameContainer.EndCurrentBattleSession(true);

        enabledUpdate = false;

        DisableButtons();

        ReturnToMainDialog();
    }

    /// <summary>
    /// Polling stops at once, but the teardown in OnRoomNoLongerExists waits until the player
    /// presses OK.
    /// </summary>
    private void OnKickedFromRoom()
    {
        StopAllCoroutines();

        enabledUpdate = false;

        ConfirmationPopup popup = rootUI.ShowConfirmationPopup(null);
        popup.InitOKMessage(string.Empty, localisationRepository.GetTranslation("KickedMsg_MatchmakingLobbyDialog"), OnRoomNoLongerExists, null);
    }

    /// <summary>
    /// Searches ally views and then enemy views; the leader can never be kicked. Only the first
    /// match is emptied and sent a KickMemberFromPrivateRoomCommand, and an unknown id does
    /// nothing.
    /// </summary>
    private void OnKickPlayerClicked(string kickedPlayerId)
    {
        List<MatchmakingRoomPlayer> totalMatchmakingPlayerViews = new List<MatchmakingRoomPlayer>(localTeamPlayerViews);
        totalMatchmakingPlayerViews.AddRange(enemyTeamPlayerViews);
        for (int i = 0; i < totalMatchmakingPlayerViews.Count; i++)
        {
            if (totalMatchmakingPlayerViews[i].playerId == kickedPlayerId && totalMatchmakingPlayerViews[i].playerId != leaderPlayerId)
            {
                totalMatchmakingPlayerViews[i].ShowEmpty();
                KickMemberFromPrivateRoomCommand cmd = new KickMemberFromPrivateRoomCommand(roomId, kickedPlayerId);
                gameRpcService.ExecuteCmd(cmd);
                return;
            }
        }
    }

    protected void DisableButtons()
    {
        quitButton.interactable = false;
        startBattleButton.interactable = false;
    }

    protected void EnableButtons()
    {
        quitButton.interactable = true;
        startBattleButton.interactable = true;
    }

    public GameObject GetStartBattleButton()
    {
        return startBattleButton.gameObject;
    }

    /// <summary>
    /// For each participant, enemy views are tried only when no ally view has that player id.
    /// </summary>
    private void MarkParticipantsReady(List<BattleParticipantTO> participants)
    {
        for (int i = 0; i < participants.Count; i++)
        {
            BattleParticipantTO participantReady = participants[i];
            if (!MarkParticipantsReady(participantReady, localTeamPlayerViews))
            {
                MarkParticipantsReady(participantReady, enemyTeamPlayerViews);
            }
        }
    }

    /// <summary>
    /// Sets the first view with the participant's player id to ready and returns true, or returns
    /// false when none match.
    /// </summary>
    private bool MarkParticipantsReady(BattleParticipantTO participantReady, List<MatchmakingRoomPlayer> players)
    {
        for (int i = 0; i < players.Count; i++)
        {
            MatchmakingRoomPlayer playerView = players[i];
            if (participantReady.playerId == playerView.playerId)
            {
                playerView.SetReadyState(true);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Sets every ally and enemy view ready, whether or not it shows a player.
    /// </summary>
    private void MarkAllParticipantsReady()
    {
        for (int i = 0; i < localTeamPlayerViews.Count; i++)
        {
            MatchmakingRoomPlayer playerView = localTeamPlayerViews[i];
            playerView.SetReadyState(true);
        }

        for (int i = 0; i < enemyTeamPlayerViews.Count; i++)
        {
            MatchmakingRoomPlayer playerView = enemyTeamPlayerViews[i];
            playerView.SetReadyState(true);
        }
    }

    /// <summary>
    /// Returns every ally and enemy view to its empty state.
    /// </summary>
    private void ResetAllPlayers()
    {
        for (int i = 0; i < localTeamPlayerViews.Count; i++)
        {
            localTeamPlayerViews[i].ShowEmpty();
        }

        for (int i = 0; i < enemyTeamPlayerViews.Count; i++)
        {
            enemyTeamPlayerViews[i].ShowEmpty();
        }
    }

    public override bool IsCloseByDestroy()
    {
        return true;
    }

    public override string GetDialogID()
    {
        return "MatchmakingRoomDialog";
    }
}
