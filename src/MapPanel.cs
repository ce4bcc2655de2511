/*
 * Builds a scrollable list of world map nodes for one battle mode and turns a player's choice of
 * node and level into a single-player battle, a private room, a lobby join or a rejoin of an
 * unfinished battle. InitPanel fetches services from globalContext, snapshots the config's world
 * nodes and the unlocked hero count, then calls RefreshMapNodeList. Update compares the live data
 * with those snapshots and rebuilds the list when either differs. Subclasses decide which nodes
 * belong to their mode, how list items are created and initialised, and which menu a node opens;
 * those menus call back into OnBattleClicked or OnMapSelected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using common;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// OpenMenu in a subclass is expected to set selectedNodeMenu, because OnBattleClicked and
/// OnMapSelected call Close on it.
/// </summary>
public abstract class MapPanel : UIDialogCanvasPanel
{
    protected RootUI rootUI;

    protected LocalisationRepository localisationRepository;
  
    protected UserProfile localPlayer;
    protected GameConfigHandler gameConfigHandler;

    protected GameRpcService gameRpcService;

    protected ServerTime serverTime;

    /// <summary>
    /// Snapshot of the config's world nodes made with protobuf.Cloner.Clone at the last refresh;
    /// HasConfigChanged compares the live config against it.
    /// </summary>
    private Dictionary<string, WorldMapNode> worldMapNodesClone;
    /// <summary>
    /// Only the count is kept, so Update reacts to the number of unlocked heroes changing.
    /// </summary>
    private int numberOfUnlockedHeroes;

    [SerializeField]
    protected WorldMapNodeScrollItem worldMapNodeItemPrefab;
    [SerializeField]
    protected Transform worldMapNodeItemParent;

    protected UIPopup selectedNodeMenu;

    /// <summary>
    /// Maps node id to the item showing it and is refilled on each refresh; items hidden by their
    /// date window are left out, so click and level lookups skip them.
    /// </summary>
    protected Dictionary<string, WorldMapNodeScrollItem> worldMapScrollItems;

    protected RoomCreationService roomCreationService;

    protected FindBattleDialogViewService findBattleDialogViewService = new FindBattleDialogViewService();
    protected ScrollItemManager<WorldMapNodeScrollItem> worldMapScrollItemManager = 
        new ScrollItemManager<WorldMapNodeScrollItem>();


    

    /// <summary>
    /// Services are fetched before RoomCreationService is built from them, and both snapshots are
    /// taken before the first refresh so that Update does not see a change on its first frame.
    /// </summary>
    protected override void InitPanel()
    {
        rootUI = globalContext.GetRootUI();
        localPlayer = globalContext.GetLocalPlayer();
        gameConfigHandler = globalContext.gameConfigHandler;
        gameRpcService = globalContext.GetGameRpcService();
        localisationRepository = globalContext.localisationRepository;
        serverTime = globalContext.serverTime;
        roomCreationService = new RoomCreationService(gameRpcService, gameConfigHandler, localPlayer,
            globalContext.buildConfig, globalContext.coroutineRepository, rootUI, localisationRepository);
        worldMapNodesClone = protobuf.Cloner.Clone(gameConfigHandler.config.worldNodes);
        numberOfUnlockedHeroes = localPlayer.player.heroes.unlockedHeroes.Count;
        worldMapScrollItems = new Dictionary<string, WorldMapNodeScrollItem>();
        RefreshMapNodeList();
    }

  
    /// <summary>
    /// Collects nodes in two passes, filtering both with IsNodeInRightMode: config nodes without a
    /// mapLevelTemplateId that have at least one easy, hard or hell level, then the node each
    /// unlocked battle slot points at. After sorting, each node is bound to one item unless its
    /// date window hides it.
    /// </summary>
    protected void RefreshMapNodeList()
    {
        List<WorldMapNode> nodesToDisplay = new List<WorldMapNode>();
        // Only nodes reached through a battle slot get an entry; any other node is initialised
        // with a null battle slot id.
        Dictionary<string, string> worldMapNodeToBattleSlotDict = new Dictionary<string, string>();
		foreach (var worldMapNode in gameConfigHandler.config.worldNodes.Values)
		{
			if (worldMapNode.mapLevelTemplateId == null)
			{
				if (worldMapNode.easyMapLevels.Count > 0 || worldMapNode.hardMapLevels.Count > 0 || worldMapNode.hellMapLevels.Count > 0)
				{
					if (IsNodeInRightMode (worldMapNode))
					{
						nodesToDisplay.Add(worldMapNode);
					}
				}
			}
		}
        foreach (var battleSlot in localPlayer.player.battleProgress.battleSlots.Values)
        {
            var worldMapNodeId = battleSlot.worldMapNodeId;

            if (worldMapNodeId == null)
            {
                // battle slot hasn't been unlocked
                continue;
            }

            // A slot pointing at a node id missing from config, or at a stored null value, is
            // skipped.
            WorldMapNode worldMapNode;
            gameConfigHandler.config.worldNodes.TryGetValue(worldMapNodeId, out worldMapNode);
            if (worldMapNode != null)
            {
                if (IsNodeInRightMode (worldMapNode))
                {
                    nodesToDisplay.Add(worldMapNode);
                }
                // The slot is recorded even when the node is filtered out of this mode; Add throws
                // if two slots point at the same node id.
                worldMapNodeToBattleSlotDict.Add(worldMapNode.id, battleSlot.battleSlotId);
            }
        }

        // Ascending sortingOrder, e.g. orders 3, 1, 2 become 1, 2, 3, which is the order items are
        // filled in.
        nodesToDisplay.Sort((WorldMapNode i1, WorldMapNode i2) => i1.sortingOrder.CompareTo(i2.sortingOrder));

        // The previous items are taken out before the dictionary is cleared so they can be handed
        // back for reuse; the dictionary then holds only items shown in this pass.
        List<WorldMapNodeScrollItem> nodeScrollItems = new List<WorldMapNodeScrollItem>(worldMapScrollItems.Values);
        worldMapScrollItems.Clear();
        worldMapScrollItemManager.GetScrollItems(nodeScrollItems,
            nodesToDisplay.Count, () => CreateWorldMapNodeScrollItem());

        // Bounded by both counts, so the loop never indexes past the item list returned by the
        // manager.
        for (int i = 0; i < nodesToDisplay.Count && i < nodeScrollItems.Count; i++)
        {
            var worldMapNode = nodesToDisplay[i];

            var currentTime = serverTime.GetCurrentTimeLongMs();
            // The date fields are day-only dd/MM/yyyy strings parsed with the invariant culture; a
            // string in any other format makes ParseExact throw and stops the refresh.
            if (!string.IsNullOrEmpty(worldMapNode.endTime))
            {
                var endTimeInMs = DateUtils.DateTimeToUnixMs(
                    DateTime.ParseExact(worldMapNode.endTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                if (currentTime > endTimeInMs)
                {
                    // This node has expired
                    nodeScrollItems[i].gameObject.SetActive(false);
                    continue;
                }
            }

            // prepareTime, when set, is the point before which the node stays hidden; startTime is
            // checked only when prepareTime is empty.
            if (!string.IsNullOrEmpty(worldMapNode.prepareTime))
            {
                var prepareTimeInMs = DateUtils.DateTimeToUnixMs(
                    DateTime.ParseExact(worldMapNode.prepareTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                if (currentTime < prepareTimeInMs)
                {
                    // This node hasnt started
                    nodeScrollItems[i].gameObject.SetActive(false);
                    continue;
                }
            }
            else if (!string.IsNullOrEmpty(worldMapNode.startTime))
            {
                var prepareTimeInMs = DateUtils.DateTimeToUnixMs(
                    DateTime.ParseExact(worldMapNode.startTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                if (currentTime < prepareTimeInMs)
                {
                    nodeScrollItems[i].gameObject.SetActive(false);
                    continue;
                }
            }

            string battleSlotId = null;
            worldMapNodeToBattleSlotDict.TryGetValue(worldMapNode.id, out battleSlotId);
            nodeScrollItems[i].gameObject.SetActive(true);
            InitWorldMapNodeScrollItem(nodeScrollItems[i], battleSlotId, worldMapNode.id);
            // Indexer assignment, so a node id met twice maps to the later item.
            worldMapScrollItems[worldMapNode.id] = nodeScrollItems[i];

            // Uses the item's position among its siblings rather than i, so striping follows the
            // hierarchy: index 0 keeps the normal sprite, index 1 gets the alternate one.
            nodeScrollItems[i].useAlternateBGSprite = nodeScrollItems[i].transform.GetSiblingIndex() % 2 == 1;
        }
    }

    protected abstract bool IsNodeInRightMode(WorldMapNode node);

    protected abstract WorldMapNodeScrollItem CreateWorldMapNodeScrollItem();

    protected abstract void InitWorldMapNodeScrollItem(WorldMapNodeScrollItem scrollItem, string battleSlotId, string worldMapNodeId);

    /// <summary>
    /// Only an item in the current list that is marked unlocked opens a menu; unknown or hidden ids
    /// do nothing.
    /// </summary>
    public void OnMapItemClicked(string worldMapNodeId)
    {
        if (string.IsNullOrEmpty(worldMapNodeId))
        {
            return;
        }

        WorldMapNodeScrollItem selectedNode;
        if (worldMapScrollItems.TryGetValue(worldMapNodeId, out selectedNode) && selectedNode.unlocked)
        {
            OpenMenu(selectedNode);
        }
    }

    public void OpenMenuForMapLevel(string mapLevelTemplateId)
    {
        if (String.IsNullOrEmpty(mapLevelTemplateId) || rootUI.GetDialog("UITutorialDialog") != null)
        {
            // Tutorial is running
            return;
        }
        
        // Opens the first active, unlocked item that contains the level; if several do, dictionary
        // enumeration order decides which one.
        foreach (var node in worldMapScrollItems.Values)
        {
            if (node.gameObject.activeSelf && node.unlocked && node.ContainsMapLevel(mapLevelTemplateId))
            {
                OpenMenu(node);
                return;
            }
        }
    }

    protected abstract void OpenMenu(WorldMapNodeScrollItem node);

    /// <summary>
    /// Subclasses pass the result of an as-cast, so null also covers an item of the wrong type.
    /// </summary>
    protected bool ShouldBlockOpenMenu(WorldMapNodeScrollItem selectedNode)
    {
        if (selectedNode == null)
        {
            return true;
        }

        if (!selectedNode.gameObject.activeSelf || !selectedNode.unlocked)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A pending battle ticket takes precedence over a remembered battle id: a ticket offers a
    /// rejoin, an id alone offers the waiting lobby, and with neither the selection goes ahead at
    /// once. The confirmation popup gets the open menu's popup id, or an empty string when no menu
    /// is set.
    /// </summary>
    protected void OnBattleClicked(string battleSlotId, string worldMapNodeId, string mapLevelId)
    {
        var selectedNodeMenuID = selectedNodeMenu == null ? string.Empty : selectedNodeMenu.GetPopupID();
        if (localPlayer.player.battle.lastBattleTicket != null)
        {
            var confirmationPopup = rootUI.ShowConfirmationPopup(selectedNodeMenuID);
            confirmationPopup.InitOKMessage(localisationRepository.GetTranslation("RejoinMessageTitle_MapPanel"),
                localisationRepository.GetTranslation("RejoinMessage_MapPanel"),
                () =>
                {
                    RejoinBattle(battleSlotId, worldMapNodeId, mapLevelId);
                    selectedNodeMenu.Close();
                });
        }
        else if (localPlayer.player.battle.lastBattleId != null)
        {
            var confirmationPopup = rootUI.ShowConfirmationPopup(selectedNodeMenuID);
            confirmationPopup.InitOKMessage(localisationRepository.GetTranslation("RejoinMessageTitle_MapPanel"),
                localisationRepository.GetTranslation("RejoinMessage_MapPanel"),
                () =>
                {
                    LoadBattleLobby();
                    selectedNodeMenu.Close();
                });
        }
        else
        {
            OnMapSelected(battleSlotId, worldMapNodeId, mapLevelId);
            selectedNodeMenu.Close();
        }
    }

    /// <summary>
    /// The server status decides the outcome: a started battle closes the main dialog, a battle
    /// still waiting reopens the lobby, and any other status falls back to a fresh selection of the
    /// same slot, node and level.
    /// </summary>
    void RejoinBattle(string battleSlotId, string worldMapNodeId, string mapLevelId)
    {
        var gameContainer = globalContext.GetGameContainer();
        
        gameContainer.RejoinBattleSession(localPlayer.player.battle.lastBattleTicket, (GetBattleRespStatus status) =>
        {
            if (status == GetBattleRespStatus.BattleStarted)
            {
                if (mainDialog != null)
                {
                    mainDialog.Close();
                }
            }
            else if (status == GetBattleRespStatus.BattleWaitingToStart)
            {
                LoadBattleLobby();
            }
            else
            {
                OnMapSelected(battleSlotId, worldMapNodeId, mapLevelId);
            }
        });
    }

    /// <summary>
    /// Rebuilds the waiting lobby from the battle state saved on the player and does nothing
    /// without a selected level template id. selectedWorldMapNode stays null if the saved node id
    /// is not in config, and the player is always treated as host.
    /// </summary>
    private void LoadBattleLobby()
    {
        if (String.IsNullOrEmpty(localPlayer.player.battle.selectedMapLevelTemplateId))
        {
            return;
        }

        var waitingForPlayersDialog =
            rootUI.ShowDialogByDefault<WaitingForPlayersDialog>("UI/BattleWaitingLobby/WaitingforPlayersDialog");

        var mapLevelTemplate = gameConfigHandler.config.GetMapLevelById(localPlayer.player.battle.selectedMapLevelTemplateId);
        
        WorldMapNode selectedWorldMapNode;
        gameConfigHandler.config.worldNodes.TryGetValue(localPlayer.player.battle.selectedWorldMapNodeId, out selectedWorldMapNode);
        
        waitingForPlayersDialog.Init(MatchMakingType.ExactNumOfPlayers, localPlayer.player.battle.selectedBattleSlotId, selectedWorldMapNode, mapLevelTemplate,
            false, false, localPlayer.player.battle.lastBattleId);

        bool isHost = true;

        waitingForPlayersDialog.UpdateWaiting(isHost, 
            localPlayer.player.battle.battleHost, localPlayer.player.battle.battlePort, localPlayer.player.battle.lastBattleId,
            localPlayer.player.battle.battleSeed, 
            localPlayer.player.battle.lastBattleConfigInfo, 
            localPlayer.player.battle.lastBattleParticipants);
        
        mainDialog.Close();
    }

    /// <summary>
    /// The level and node are stored on the player before branching because JoinSinglePlayerBattle
    /// reads them back from there. Single-player maps start a battle, co-op maps open a friendly
    /// private room and leave the main dialog open, and every other map joins the lobby for the
    /// slot.
    /// </summary>
    public void OnMapSelected(string battleSlotId, string worldMapNodeId, string mapLevelId)
    {
        var selectedLevelTemplate = gameConfigHandler.config.GetMapLevelById(mapLevelId);
        var mapTemplate = gameConfigHandler.config.MapById(selectedLevelTemplate.mapId);

        localPlayer.player.battle.selectedMapLevelTemplateId = mapLevelId;
        localPlayer.player.battle.selectedWorldMapNodeId = worldMapNodeId;

        if (mapTemplate.isSinglePlayerMap)
        {
            JoinSinglePlayerBattle();
            mainDialog.Close();
        }
        else if (mapTemplate.IsCoopMap())
        {
            roomCreationService.CreatePrivateRoom(worldMapNodeId, battleSlotId, mapLevelId, PrivateRoomType.Friendly);
        }
        else
        {
            JoinLobby(battleSlotId, selectedLevelTemplate);
            mainDialog.Close();
        }

        selectedNodeMenu.Close();

        globalContext.analyticsHelper.LogEventBattleStart(selectedLevelTemplate, mapTemplate);
    }

    void JoinSinglePlayerBattle()
    {
        var battleParticipants = findBattleDialogViewService.CreateBattleParticipantForSinglePlayer(localPlayer.player);
        
        globalContext.StartSinglePlayerBattle(
            localPlayer.player.battle.selectedMapLevelTemplateId,
            localPlayer.player.battle.selectedWorldMapNodeId, 
            battleParticipants);
    }

    /// <summary>
    /// The callback captures the slot and template, so OnJoinLobbyResponded gets them along with
    /// the reply.
    /// </summary>
    protected void JoinLobby(string battleSlotId, MapLevelTemplate mapLevelTemplate)
    {
        var joinLobbyCmd = new JoinLobbyCommand(battleSlotId);
        joinLobbyCmd.OnResponded = (RespJoinLobby resp) =>
        {
            OnJoinLobbyResponded(battleSlotId, mapLevelTemplate, resp);
        };

        gameRpcService.ExecuteCmd(joinLobbyCmd, false);
    }

    /// <summary>
    /// On success the node is found through the player's battle slot, and both indexers throw if
    /// the slot or the node is missing. On failure a popup leads back to the main dialog. Whatever
    /// the status, a player who is not online also gets an offline notification half a second
    /// later.
    /// </summary>
    void OnJoinLobbyResponded(string battleSlotId, MapLevelTemplate mapLevelTemplate, RespJoinLobby joinResp)
    {
        if (joinResp.status == JoinLobbyRespStatus.NoError)
        {
            var battleSlot = localPlayer.player.battleProgress.battleSlots[battleSlotId];
            var worldMapNode = gameConfigHandler.config.worldNodes[battleSlot.worldMapNodeId];

            OnJoinLobbyNotificationResponded(battleSlotId, worldMapNode, mapLevelTemplate, joinResp.notification);
        }
        else
        {
            string failedTitle = globalContext.localisationRepository.GetTranslation("JoinLobby_FailureTitle");
            string failedMessage = globalContext.localisationRepository.GetTranslation("JoinLobby_FailureMessage");
            string okBtn = globalContext.localisationRepository.GetTranslation("OK_Default");
            MNPopupHelper.ShowMNPopup(failedTitle, failedMessage, okBtn, () => rootUI.ShowMainDialog());
        }

        if (!localPlayer.isOnline)
        {
            globalContext.StartCoroutine(SendBattleWaitingNotificationWithReadyFlag());
        }
    }

    void OnJoinLobbyNotificationResponded(string battleSlotId, WorldMapNode worldMapNode, MapLevelTemplate mapLevelTemplate,
        BattleWaitingNotificationTO notification)
    {
        var waitingForPlayersDialog =
            rootUI.ShowDialogByDefault<WaitingForPlayersDialog>("UI/BattleWaitingLobby/WaitingforPlayersDialog");

        waitingForPlayersDialog.Init(MatchMakingType.ExactNumOfPlayers, battleSlotId, worldMapNode, mapLevelTemplate,
            false, false, notification.battleId);
        waitingForPlayersDialog.UpdateWaiting(notification);
    }

    /// <summary>
    /// After 0.5 seconds, requests the waiting dialog and feeds it a locally built notification
    /// with the ready flag set.
    /// </summary>
    IEnumerator SendBattleWaitingNotificationWithReadyFlag()
    {
        yield return new WaitForSeconds(0.5f);

        BattleWaitingNotificationTO notification =
            findBattleDialogViewService.CreateBattleWaitingNotificationOffline(localPlayer.player, true);

        WaitingForPlayersDialog waitingForPlayersDialog =
            rootUI.ShowDialogByDefault<WaitingForPlayersDialog>("UI/BattleWaitingLobby/WaitingforPlayersDialog");

        waitingForPlayersDialog.UpdateWaiting(notification);
    }

    /// <summary>
    /// Runs every frame; both snapshots are renewed before the rebuild so the next frame compares
    /// against the new state.
    /// </summary>
    protected override void Update()
    {
        if (HasConfigChanged() || HaveUnlockedNewHeroes())
        {
            worldMapNodesClone = protobuf.Cloner.Clone(gameConfigHandler.config.worldNodes);
            numberOfUnlockedHeroes = localPlayer.player.heroes.unlockedHeroes.Count;
            RefreshMapNodeList();
            FPLogger.Log("Config changed. Updating battle mode data");
        }
    }

    /// <summary>
    /// Reports a change when the snapshot is missing, the node counts differ, a live id is absent
    /// from the snapshot, or a node fails Equals with its snapshot. Counts are compared first, so
    /// with equal counts checking only the live ids also catches removed ones.
    /// </summary>
    protected virtual bool HasConfigChanged()
    {
        if (worldMapNodesClone == null && gameConfigHandler.config.worldNodes != null)
        {
            return true;
        }
        
        if (worldMapNodesClone.Count != gameConfigHandler.config.worldNodes.Count)
        {
            return true;
        }
        
        foreach (string id in gameConfigHandler.config.worldNodes.Keys)
        {
            WorldMapNode mapNode;
            if (worldMapNodesClone.TryGetValue(id, out mapNode))
            {
                if (!mapNode.Equals(gameConfigHandler.config.worldNodes[id]))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// For example, 4 heroes at the snapshot and 5 now returns true; a missing profile, player or
    /// heroes object returns false.
    /// </summary>
    protected bool HaveUnlockedNewHeroes()
    {
        if (localPlayer == null || localPlayer.player == null ||
            localPlayer.player.heroes == null)
        {
            return false;
        }
            
        return numberOfUnlockedHeroes != localPlayer.player.heroes.unlockedHeroes.Count;
    }
}
