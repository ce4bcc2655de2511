/*
 * Shows a leaderboard popup with two toggle-selected boards, top players and top alliances, plus a
 * hall of fame board reached by direct call. Selecting a board fills a scroll list and a top-three
 * strip from cached entries. If nothing is cached, it shows a loading icon and requests entries
 * over RPC, caching the response in the matching sub-leaderboard. The player and alliance
 * callbacks check activeLeaderboardType before drawing, so a late answer for a board the user left
 * only updates the cache. InitDependencies must run before Init, which wires the toggles and loads
 * the first board.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using snake.game.model;
using snake.game.proto;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LeaderBoardPopup : UIPopup
{
    /**
* Public fields
*/
    public const int TopPlayersToShow = 3;

    /**
* Dependencies
*/
    private RootUI rootUI;
    private UIHelper uiHelper;
    private UserProfile localPlayer;
    private GameConfigHandler gameConfigHandler;
    private common.unity.PrefabPool prefabPool;
    private GlobalContext globalContext;
    private GameRpcService gameRpcService;
    private LocalisationRepository localisationRepository;
    private common.ServerTime serverTime;

    /**
* UI elements
*/
    #region UI elements

    [SerializeField]
    private ToggleButtonGroup regionToggleButtonGroup;

    [SerializeField]
    private TextMeshProUGUI battleModeTitleText;

    // Time until next tournament end
    [SerializeField]
    private TextMeshProUGUI nextTournamentText;

    [SerializeField]
    private TextMeshProUGUI nextTournamentTimeText;

    [SerializeField]
    private TextMeshProUGUI lastMonthBoardTitle;

    [Header("Top player section")]
    [SerializeField]
    private GameObject topPlayerElementPrefab;

    [SerializeField]
    private Transform topPlayerParent;

    [SerializeField]
    private GameObject topAllianceElementPrefab;

    [Header("Toggles")]
    [SerializeField]
    private ToggleButtonGroup leaderboardModeButtons;

    private SubLeaderboard[] allSubBoards;

    [Header("Current list scroll items")]
    [SerializeField]
    private ScrollRect scrollRect;

    [SerializeField]
    private Transform playerItemParent;

    [SerializeField]
    private Transform allianceItemParent;

    [Space]
    [SerializeField]
    private Transform loadingIconParent;

    #endregion

    /* Private fields */
    private LeaderboardType activeLeaderboardType = LeaderboardType.TopPlayers;
    /// <summary>
    /// Top-three strip objects shared by the player and alliance boards; whichever Show method runs
    /// destroys the previous entries before adding its own.
    /// </summary>
    private List<GameObject> topPlayerElements = new List<GameObject>(TopPlayersToShow); //e.g. trophy/tourney wins/alliance win may have top 3

    private PlayerSubLeaderboard playerBoard = new PlayerSubLeaderboard(LeaderboardType.TopPlayers);
    private AllianceSubLeaderboard allianceBoard = new AllianceSubLeaderboard(LeaderboardType.TopAlliances);
    private PlayerSubLeaderboard hallOfFameBoard = new PlayerSubLeaderboard(LeaderboardType.HallOfFame);

    /// <summary>
    /// Maps each board type in allSubBoards to its toggle index; Init fills it, and it has no
    /// HallOfFame entry.
    /// </summary>
    private Dictionary<LeaderboardType, int> subBoardIndeces = new Dictionary<LeaderboardType, int>();
    /// <summary>
    /// Non-null while a countdown runs, so repeated player board responses do not start a second
    /// one.
    /// </summary>
    private Coroutine resetTimerRoutine;

    /**
* Scroll item management
*/

    private List<LeaderBoardElement> leaderboardScrollItems = new List<LeaderBoardElement>();
    private ScrollItemManager<LeaderBoardElement> leaderboardScrollItemManager = new ScrollItemManager<LeaderBoardElement>();

    private List<LeaderboardAllianceElement> allianceScrollItems = new List<LeaderboardAllianceElement>();
    private ScrollItemManager<LeaderboardAllianceElement> allianceScrollItemManager = new ScrollItemManager<LeaderboardAllianceElement>();

    /// <summary>
    /// Looks the active board up through subBoardIndeces, so it needs Init to have run and an
    /// active type that has a toggle.
    /// </summary>
    public SubLeaderboard activeSubLeaderboard => allSubBoards[subBoardIndeces[activeLeaderboardType]];

    public override void InitDependencies(GlobalContext globalContext)
    {
        rootUI = globalContext.GetRootUI();
        uiHelper = globalContext.uiHelper;
        localPlayer = globalContext.GetLocalPlayer();
        gameConfigHandler = globalContext.gameConfigHandler;
        prefabPool = globalContext.prefabPool;
        this.globalContext = globalContext;
        gameRpcService = globalContext.GetGameRpcService();
        localisationRepository = globalContext.localisationRepository;
        serverTime = globalContext.serverTime;

        // The loading icon is visible from the start and stays until a response callback calls
        // HideLoading.
        globalContext.uiHelper.ShowLoadingIcon(loadingIconParent);
    }

    /* Public methods */
    /* Init methods */
    public void Init()
    {
        // Needs InitDependencies first, since it reads localisationRepository and later calls use
        // the other dependencies.
        battleModeTitleText.text = localisationRepository.GetTranslation("AllBattleModesTitle_LeaderboardPopup");

        ToggleButton globalRegionToggle = regionToggleButtonGroup.GetToggleButtonByIndex(0);
        globalRegionToggle.SetAllLabels(localisationRepository.GetTranslation("GlobalRegion_LeaderboardPopup"));

        nextTournamentText.text = localisationRepository.GetTranslation("NextTournamentLabel_LeaderboardPopup");
        lastMonthBoardTitle.text = localisationRepository.GetTranslation("LastMonthTitle_LeaderboardPopup");

        // Toggle index i selects allSubBoards[i]: index 0 is the player board and index 1 is the
        // alliance board.
        allSubBoards = new SubLeaderboard[] {playerBoard, allianceBoard};
        for (int i = 0; i < allSubBoards.Length; i++)
        {
            var subBoard = allSubBoards[i];
            subBoardIndeces[subBoard.leaderboardType] = i;
            //Activation button set for each subleaderboard
            subBoard.activationButton = leaderboardModeButtons.GetToggleButtonByIndex(i);

            //Localization
            subBoard.activationButton.SetAllLabels(localisationRepository.GetEnum(allSubBoards[i].leaderboardType.ToString()));
        }

        // Turns on the toggle of the starting board, which is TopPlayers by default.
        if (subBoardIndeces.TryGetValue(activeLeaderboardType, out var boardIndex))
            leaderboardModeButtons.GetToggleButtonByIndex(boardIndex).isOn = true;

        leaderboardModeButtons.onMemberChanged.AddListener(OnLeaderboardTypeChanged);
        var activeType = activeLeaderboardType;
        // Clearing the type first keeps SetLeaderBoardType's same-type guard from skipping the
        // initial load.
        activeLeaderboardType = LeaderboardType.None;
        SetLeaderBoardType(activeType);
    }

    IEnumerator ShowTimeUntilReset(LeaderBoardTO currentLeaderboard)
    {
        // Both times are recomputed on each pass, so a change to nextResetTime on the same object,
        // or to server time, is picked up.
        var resetTime = common.DateUtils.UnixMsToDateTime(currentLeaderboard.nextResetTime);
        var timeUntilReset = resetTime - serverTime.GetCurrentTime();

        // The text is blank until the first pass; if the reset time has already passed, the loop
        // is skipped and zero is shown.
        nextTournamentTimeText.text = "";

        while (timeUntilReset.Ticks > 0)
        {
            resetTime = common.DateUtils.UnixMsToDateTime(currentLeaderboard.nextResetTime);
            timeUntilReset = resetTime - serverTime.GetCurrentTime();
            nextTournamentTimeText.text = TimeFormatHelper.FormatTimeSpanText(timeUntilReset, localisationRepository, true);

            // Uses the seconds part of the remaining span, capped at 10: with 2 min 35 s left it
            // waits 10 s, and with 1 h 0 min 4 s left it waits 4 s.
            var waitTime = Mathf.Min(timeUntilReset.Seconds, 10);
            yield return new WaitForSeconds(waitTime);
        }

        nextTournamentTimeText.text = TimeFormatHelper.FormatTimeSpanText(TimeSpan.Zero, localisationRepository, true);
        // Clearing the handle lets the next player board response start a new countdown.
        resetTimerRoutine = null;
    } 

    private void OnLeaderboardTypeChanged(int toggleButtonIndex)
    {
        // Ignores a toggle event for the board already shown.
        if(toggleButtonIndex == subBoardIndeces[activeLeaderboardType])
        {
            return;
        }

        // The index maps back to a board type through allSubBoards, so toggle order must match the
        // array built in Init.
        SetLeaderBoardType(allSubBoards[toggleButtonIndex].leaderboardType);
    }

    /* Private methods */
    private void SetLeaderBoardType(LeaderboardType type)
    {
        if(type == activeLeaderboardType)
        {
            return;
        }

        // Scrolls the list back to the top for the newly shown board.
        scrollRect.verticalNormalizedPosition = 1;

        if(type == LeaderboardType.TopPlayers)
        {
            ShowPlayerLeaderBoard();
        }
        else if(type == LeaderboardType.TopAlliances)
        {
            ShowAllianceLeaderboard();
        }
        else if(type == LeaderboardType.HallOfFame)
        {
            ShowHallOfFameBoard();
        }
    }

    private void AddAllPlayerElements(List<PlayerInfoTO> playerList, List<PlayerInfoTO> lastTournamentTopPlayers)
    {
        // GetScrollItems is given the needed count and a factory that loads the scroll item
        // prefab, parents it under playerItemParent and injects dependencies.
        leaderboardScrollItemManager.GetScrollItems(leaderboardScrollItems, playerList.Count, () =>
        {
            var prefab = prefabPool.LoadPrefab("UI/Leaderboard/LeaderboardScrollItem");
            var item = Instantiate(prefab).GetComponent<LeaderBoardElement>();
            item.transform.SetParent(playerItemParent, false);
            item.InitDependencies(globalContext);
            return item;
        });

        // Bounded by both counts, so this loop leaves any extra items untouched; ranks start at 1.
        for (var i = 0; i < leaderboardScrollItems.Count && i < playerList.Count; i++)
        {
            leaderboardScrollItems[i].Init(playerList[i], i + 1, GetPopupID());
        }

        // The top strip is redrawn from the last tournament list after the scroll list.
        ShowTopPlayers(lastTournamentTopPlayers);
    }

    private void AddAllAllianceElements(List<AllianceSearchInfo> allianceList, List<AllianceSearchInfo> lastTournamentTopAlliances)
    {
        // A list ordered ascending by totalTrophies is reversed in place so the best comes first:
        // with 100 first and 500 last, 500 ends up ranked 1.
        if(allianceList.Count > 0 && allianceList[0].totalTrophies < allianceList[allianceList.Count-1].totalTrophies)
        {
            allianceList.Reverse();
        }

        allianceScrollItemManager.GetScrollItems(allianceScrollItems, allianceList.Count, () =>
        {
            var prefab = prefabPool.LoadPrefab("UI/Alliance/AllianceLeaderboardScrollItem");
            var item = Instantiate(prefab).GetComponent<LeaderboardAllianceElement>();
            item.transform.SetParent(allianceItemParent, false);
            item.InitDependencies(globalContext);
            return item;
        });

        for (var i = 0; i < allianceScrollItems.Count && i < allianceList.Count; i++)
        {
            allianceScrollItems[i].Init(allianceList[i], i + 1, GetPopupID());
        }

        ShowTopAlliances(lastTournamentTopAlliances);
    }

    private void ShowTopPlayers(List<PlayerInfoTO> players)
    {
        // Clears the strip first, whichever board filled it, so no more than TopPlayersToShow
        // entries exist.
        for (var i = 0; i < topPlayerElements.Count; i++)
        {
            if (topPlayerElements[i] != null) Destroy(topPlayerElements[i]);
        }
        topPlayerElements.Clear();

        for (int i = 0; i < TopPlayersToShow && i < players.Count; i++)
        {
            var newTopPlayerElement = Instantiate(topPlayerElementPrefab);
            newTopPlayerElement.transform.SetParent(topPlayerParent, false);

            var topPlayerElement = newTopPlayerElement.GetComponent<LeaderBoardElement>();
            // Each strip element gets its dependencies before Init, like the scroll items.
            topPlayerElement.InitDependencies(globalContext);

            topPlayerElements.Add(newTopPlayerElement);

            topPlayerElement.Init(players[i], i + 1, GetPopupID());
        }
    }

    private void ShowTopAlliances(List<AllianceSearchInfo> alliances)
    {
        // Uses the same list as ShowTopPlayers, so switching boards replaces player entries with
        // alliance ones.
        for (var i = 0; i < topPlayerElements.Count; i++)
        {
            if (topPlayerElements[i] != null) Destroy(topPlayerElements[i]);
        }
        topPlayerElements.Clear();
        for (int i = 0; i < TopPlayersToShow && i < alliances.Count; i++)
        {
            // Uses the alliance prefab under the same topPlayerParent, with a
            // LeaderboardAllianceElement component.
            var newTopPlayerElement = Instantiate(topAllianceElementPrefab);
            newTopPlayerElement.transform.SetParent(topPlayerParent, false);

            var topPlayerElement = newTopPlayerElement.GetComponent<LeaderboardAllianceElement>();
            topPlayerElement.InitDependencies(globalContext);

            topPlayerElements.Add(newTopPlayerElement);

            topPlayerElement.Init(alliances[i], i + 1, GetPopupID());
        }
    }

    public void ShowPlayerLeaderBoard()
    {
        activeLeaderboardType = LeaderboardType.TopPlayers;

        lastMonthBoardTitle.text = localisationRepository.GetTranslation("LastMonthTitle_LeaderboardPopup");

        ShowPlayerPanel();
        // Cached entries are drawn directly with no request; otherwise loading is shown and
        // entries are requested.
        if (playerBoard.globalReady)
        {
            AddAllPlayerElements(playerBoard.globalList, playerBoard.globalLastTournamentTopList);
        }
        else
        {
            ShowLoading();

            var command = new GetGlobalBestTrophyLeaderBoardCommand();
            command.OnResponded = (RespGetGlobalBestTrophyLeaderBoard resp) =>
            {
                // The loading icon is hidden and the list drawn only if the player board is still
                // active; the entries are cached either way.
                if (activeLeaderboardType == LeaderboardType.TopPlayers) HideLoading();
                playerBoard.SetGlobalEntries(resp.leaderBoard.players, resp.leaderBoard.lastTournamentTopPlayers);
                if (activeLeaderboardType == LeaderboardType.TopPlayers) AddAllPlayerElements(playerBoard.globalList, resp.leaderBoard.lastTournamentTopPlayers);

                // The countdown is started only from this response, so it appears once the player
                // board has loaded.
                if(resetTimerRoutine == null)
                {
                    resetTimerRoutine = StartCoroutine(ShowTimeUntilReset(resp.leaderBoard));
                }
            };

            gameRpcService.ExecuteCmd<GetGlobalBestTrophyLeaderBoardCommand>(command, false);
        }

    }

    /// <summary>
    /// Follows the same cache-or-fetch flow as the player board, without starting the countdown.
    /// </summary>
    public void ShowAllianceLeaderboard()
    {
        activeLeaderboardType = LeaderboardType.TopAlliances;

        lastMonthBoardTitle.text = localisationRepository.GetTranslation("LastMonthTitle_AllianceLeaderboardPopup");

        ShowAlliancePanel();
        if (allianceBoard.globalReady)
        {
            AddAllAllianceElements(allianceBoard.globalList, allianceBoard.globalLastTournamentTopList);
        }
        else
        {
            ShowLoading();

            var command = new GetAlliancesLeaderboardCommand();
            command.OnResponded = (RespGetAlliancesLeaderBoard resp) =>
            {
                // Caching before the active check lets a later switch back draw the board without
                // a new request.
                allianceBoard.SetGlobalEntries(resp.alliances, resp.lastTournamentTopAlliances);
                if (activeLeaderboardType != LeaderboardType.TopAlliances) return;
                HideLoading();
                AddAllAllianceElements(allianceBoard.globalList, resp.lastTournamentTopAlliances);
            };

            gameRpcService.ExecuteCmd<GetAlliancesLeaderboardCommand>(command, false);
        }

    }

    public void ShowHallOfFameBoard()
    {
        activeLeaderboardType = LeaderboardType.HallOfFame;

        ShowPlayerPanel();
        // Mirrors the player board flow on its own cache, with no reset countdown.
        if (hallOfFameBoard.globalReady)
        {
            AddAllPlayerElements(hallOfFameBoard.globalList, hallOfFameBoard.globalLastTournamentTopList);
        }
        else
        {
            ShowLoading();

            var command = new GetHallOfFameCommand();
            // The latest stored board is shown.
            command.OnResponded = (RespGetHallOfFame resp) =>
            {
                HideLoading();
                // Keeps the entry with the highest storedTime, and ties keep the first; with no
                // entries, latest stays null and empty lists are passed on.
                HallOfFameTO latest = null;
                foreach (var hallOfFame in resp.hallsOfFame)
                    if (latest == null || hallOfFame.storedTime > latest.storedTime) latest = hallOfFame;
                hallOfFameBoard.SetGlobalEntries(latest != null ? latest.leaderboard.players : new List<PlayerInfoTO>(),
                    latest != null ? latest.leaderboard.lastTournamentTopPlayers : new List<PlayerInfoTO>());
                AddAllPlayerElements(hallOfFameBoard.globalList, hallOfFameBoard.globalLastTournamentTopList);
            };

            gameRpcService.ExecuteCmd<GetHallOfFameCommand>(command, false);
        }
    }

    private void ShowPlayerPanel()
    {
        // Hides the alliance items and shows the player items; the hall of fame board reuses this
        // panel.
        allianceItemParent.gameObject.SetActive(false);
        playerItemParent.gameObject.SetActive(true);
     }

    private void ShowAlliancePanel()
    {
        playerItemParent.gameObject.SetActive(false);
        allianceItemParent.gameObject.SetActive(true);
    }

    private void ShowLoading()
    {
        // The Show methods call this before a request, and the response callbacks hide it.
        loadingIconParent.gameObject.SetActive(true);
    }

    private void HideLoading()
    {
        loadingIconParent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Passed as the popup id to every element Init call.
    /// </summary>
    public override string GetPopupID()
    {
        return "LeaderboardPopup";
    }

}

/// <summary>
/// Base for each board's data: its type, the toggle that Init assigns, and local and global entry
/// sets with ready flags that subclasses implement over untyped IEnumerable inputs.
/// </summary>
public abstract class SubLeaderboard
{
    public LeaderboardType leaderboardType;
    public ToggleButton activationButton;
    public SubLeaderboard(LeaderboardType leaderboardType)
    {
        this.leaderboardType = leaderboardType;
    }

    public abstract void SetLocalEntries(System.Collections.IEnumerable entries, System.Collections.IEnumerable lastTournamentTopEntries);
    public abstract void SetGlobalEntries(System.Collections.IEnumerable entries, System.Collections.IEnumerable lastTournamentTopEntries);

    public abstract bool localReady { get; }
    public abstract bool globalReady { get; }
}
