/*
 * Builds a popup that lists the maps a player can open a private room on. The ranked list comes
 * from the player's battle slots and the friendly list comes from every configured world map node.
 * InitDependencies caches the context services, localises the title and the two toggle labels,
 * then fills both lists. Each list drops nodes outside their date window and orders the rest by
 * sortingOrder, ascending for ranked and descending for friendly. Clicking a row asks a
 * RoomCreationService to create a private room of the matching type, then closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using common;
using snake.game.proto;
using snake.gameconfig;
using UnityEngine;

public class CreateRoomPopup : UIPopup
{
    private GlobalContext globalContext;
    private LocalisationRepository localisationRepository;
    private GameConfigHandler gameConfigHandler;
    private UserProfile localPlayer;
    protected common.ServerTime serverTime;

    /// <summary>
    /// Built in InitDependencies from the context's RPC service and config; both click handlers
    /// send room creation through it.
    /// </summary>
    private RoomCreationService roomCreationService;

    [SerializeField]
    private TMPro.TextMeshProUGUI titleText;

    [SerializeField]
    private ToggleButtonGroup roomTypeToggles;

    /// <summary>
    /// Positions of the ranked and friendly buttons inside roomTypeToggles, used only to fetch
    /// those buttons and set their localised labels.
    /// </summary>
    private const int rankedButtonIndex = 0;
    private const int friendlyButtonIndex = 1;

    [SerializeField]
    private Transform rankedElementParent;

    [SerializeField]
    private Transform friendlyElementParent;

    [SerializeField]
    private PVPMapNodeScrollItem rankedElementPrefab;

    [SerializeField]
    private FriendlyRoomScrollItem friendlyElementPrefab;

    public override void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        localisationRepository = globalContext.localisationRepository;
        gameConfigHandler = globalContext.gameConfigHandler;
        localPlayer = globalContext.GetLocalPlayer();
        serverTime = globalContext.serverTime;

        roomCreationService = new RoomCreationService(globalContext.GetGameRpcService(), gameConfigHandler, localPlayer, globalContext.buildConfig, globalContext.coroutineRepository, globalContext.GetRootUI(), localisationRepository);

        titleText.text = localisationRepository.GetTranslation("RoomSelectionTitle_MatchmakingRoomDialog");

        ToggleButton rankedToggle = roomTypeToggles.GetToggleButtonByIndex(rankedButtonIndex);
        ToggleButton friendlyToggle = roomTypeToggles.GetToggleButtonByIndex(friendlyButtonIndex);
        rankedToggle.SetAllLabels(localisationRepository.GetTranslation("Ranked_MatchmakingRoomDialog"));
        friendlyToggle.SetAllLabels(localisationRepository.GetTranslation("Friendly_MatchmakingRoomDialog"));

        // Both builders read localPlayer, gameConfigHandler and globalContext, so they must run
        // after those fields are assigned above.
        CreateRankedElements();
        CreateFriendlyElements();
    }

    /// <summary>
    /// Lists the local player's battle slots whose world map node exists, is inside its date window
    /// and is not on a map for two or fewer players, then creates one ranked row per node. The slot
    /// id is kept per node id so each row can pass it on click.
    /// </summary>
    private void CreateRankedElements()
    {
        List<WorldMapNode> worldMapNodes = new List<WorldMapNode>();
        Dictionary<string, string> battleSlotsByNodeId = new Dictionary<string, string>();

        foreach (snake.game.model.BattleSlotTO battleSlotTO in localPlayer.player.battleProgress.battleSlots.Values)
        {
            string worldMapNodeId = battleSlotTO.worldMapNodeId;
            WorldMapNode worldMapNode = gameConfigHandler.config.GetWorldMapNodeById(worldMapNodeId);

            if (worldMapNode != null)
            {
                // Dates are parsed with ParseExact in the fixed dd/MM/yyyy form, so a malformed
                // value throws FormatException and stops the whole build; a date-only value parses
                // to midnight of that day.
                long currentTimeMs = serverTime.GetCurrentTimeLongMs();
                if (!string.IsNullOrEmpty(worldMapNode.endTime))
                {
                    long endTime = DateUtils.DateTimeToUnixMs(DateTime.ParseExact(worldMapNode.endTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                    if (currentTimeMs > endTime)
                    {
                        continue;
                    }
                }

                // A prepare date, when set, opens the window and the start date is then ignored;
                // the start date applies only when no prepare date is given. Example: a prepare
                // date yesterday with a start date tomorrow is already listed.
                if (!string.IsNullOrEmpty(worldMapNode.prepareTime))
                {
                    long prepareTime = DateUtils.DateTimeToUnixMs(DateTime.ParseExact(worldMapNode.prepareTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                    if (currentTimeMs < prepareTime)
                    {
                        continue;
                    }
                }
                else if (!string.IsNullOrEmpty(worldMapNode.startTime))
                {
                    long startTime = DateUtils.DateTimeToUnixMs(DateTime.ParseExact(worldMapNode.startTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                    if (currentTimeMs < startTime)
                    {
                        continue;
                    }
                }

                // When the map level or its map template cannot be found the node is kept; only a
                // found template with playerCount of 2 or less is dropped, so a 2-player map is
                // skipped and a 4-player map is listed.
                MapLevelTemplate mapLevelTemplate = gameConfigHandler.config.GetMapLevelById(worldMapNode.mapLevelTemplateId);
                snake.gameconfig.MapTemplate mapTemplate;
                if(mapLevelTemplate != null && gameConfigHandler.config.maps.TryGetValue(mapLevelTemplate.mapId, out mapTemplate))
                {
                    if(mapTemplate.playerCount <= 2)
                    {
                        continue;
                    }
                }
                worldMapNodes.Add(worldMapNode);
                // Dictionary.Add throws ArgumentException if two battle slots point at the same
                // world map node id.
                battleSlotsByNodeId.Add(worldMapNode.id, battleSlotTO.battleSlotId);
            }
        }

        // Ascending by sortingOrder, so lower values are listed first.
        worldMapNodes.Sort((i1, i2) => i1.sortingOrder.CompareTo(i2.sortingOrder));
        for (int i = 0; i < worldMapNodes.Count; i++)
        {
            WorldMapNode worldMap = worldMapNodes[i];
            string worldNodeId = worldMap.id;
            string battleSlotId = null;
            battleSlotsByNodeId.TryGetValue(worldNodeId, out battleSlotId);

            PVPMapNodeScrollItem newMapItem = Instantiate(rankedElementPrefab);
            newMapItem.transform.SetParent(rankedElementParent, false);
            newMapItem.InitDependencies(globalContext);
            // battleSlotId and newMapItem are declared inside the loop, so each click closure
            // captures its own row's values rather than those of the last row.
            newMapItem.Init(battleSlotId, worldNodeId, (string mapNodeId) => OnRankedItemClicked(mapNodeId, battleSlotId, newMapItem.GetPvpMapLevelTemplateId()), null);
            // Odd rows use the alternate background, giving alternating row colours.
            newMapItem.useAlternateBGSprite = i % 2 == 1;
        }
    }

    /// <summary>
    /// Lists every configured world map node that has a map level template id and is inside its
    /// date window, with the same prepare, start and end rules as the ranked list but no player
    /// count filter, and creates one friendly row per node.
    /// </summary>
    private void CreateFriendlyElements()
    {
        List<WorldMapNode> worldMapNodes = new List<WorldMapNode>();

        foreach (WorldMapNode worldMapNode in gameConfigHandler.config.worldNodes.Values)
        {
            // Only a null id is skipped; an empty string passes this check.
            if (worldMapNode.mapLevelTemplateId == null)
            {
                continue;
            }

            long currentTimeMs = serverTime.GetCurrentTimeLongMs();
            if (!string.IsNullOrEmpty(worldMapNode.endTime))
            {
                long endTime = DateUtils.DateTimeToUnixMs(DateTime.ParseExact(worldMapNode.endTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                if (currentTimeMs > endTime)
                {
                    continue;
                }
            }

            if (!string.IsNullOrEmpty(worldMapNode.prepareTime))
            {
                long prepareTime = DateUtils.DateTimeToUnixMs(DateTime.ParseExact(worldMapNode.prepareTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                if (currentTimeMs < prepareTime)
                {
                    continue;
                }
            }
            else if (!string.IsNullOrEmpty(worldMapNode.startTime))
            {
                long startTime = DateUtils.DateTimeToUnixMs(DateTime.ParseExact(worldMapNode.startTime, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                if (currentTimeMs < startTime)
                {
                    continue;
                }
            }

            worldMapNodes.Add(worldMapNode);
        }

        // Comparing i2 to i1 sorts descending, so the highest sortingOrder comes first, the
        // reverse of the ranked list.
        worldMapNodes.Sort((i1, i2) => i2.sortingOrder.CompareTo(i1.sortingOrder));
        for (int i = 0; i < worldMapNodes.Count; i++)
        {
            WorldMapNode worldMap = worldMapNodes[i];
            string worldNodeId = worldMap.id;

            FriendlyRoomScrollItem newMapItem = Instantiate(friendlyElementPrefab);
            newMapItem.transform.SetParent(friendlyElementParent, false);
            newMapItem.InitDependencies(globalContext);
            newMapItem.Init(worldNodeId, OnFriendlyItemClicked);
            newMapItem.spriteOverrider.useOverrideSprite = i % 2 == 1;
        }
    }

    /// <summary>
    /// Ranked rooms carry the battle slot the row was built from; the popup closes as soon as the
    /// creation call returns.
    /// </summary>
    private void OnRankedItemClicked(string mapNodeId, string battleSlotId, string mapLevelId)
    {
        roomCreationService.CreatePrivateRoom(mapNodeId, battleSlotId, mapLevelId, PrivateRoomType.Ranked);
        Close();
    }

    private void OnFriendlyItemClicked(string mapNodeId, string mapLevelId)
    {
        // Friendly rooms have no battle slot, so null is passed in its place.
        roomCreationService.CreatePrivateRoom(mapNodeId, null, mapLevelId, PrivateRoomType.Friendly);
        Close();
    }

    public override string GetPopupID()
    {
        return "CreateRoomPopup";
    }
}
