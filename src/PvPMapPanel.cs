/*
 * Multiplayer version of the map panel: it lists only nodes that have a mapLevelTemplateId, opens
 * a MultiplayerMapMenu routed through OnBattleClicked, and lets players create private rooms. It
 * also shows progress towards a coin-priced gacha. InitPanel picks that gacha and sets the bar
 * from the player's coins, then Update moves the bar whenever the coin count changes. A successful
 * purchase disables the buy button until the purchaser's response arrives.
 */
using snake.game.model;
using snake.game.proto;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PvPMapPanel : MapPanel
{
    [SerializeField] 
    private GameObject panelContainer;

    [SerializeField]
    private QuestController questController;

    [Header("Stardust gacha progress")]
    [SerializeField]
    private UpgradeBar stardustGachaBar;
    [SerializeField]
    private TextMeshProUGUI numPurchasableGachasText;
    [SerializeField]
    private GameObject gachaAvailableObject;

    [SerializeField]
    private Button stardustGachaButton;
    private string stardustGachaTemplateId;
    private int stardustGachaCost = -1;

    int numberOfPlayerCoins = -1;

    [SerializeField]
    private Button createRoomButton;

    /// <summary>
    /// base.InitPanel runs first so that localisationRepository, localPlayer and gameConfigHandler
    /// are set before the listeners and the bar use them.
    /// </summary>
    protected override void InitPanel()
    {
        base.InitPanel();
        globalContext.uiHelper.SetControlLabel(createRoomButton.gameObject, "CreateRoomButton_MapPanel", localisationRepository);

        createRoomButton.onClick.AddListener(() =>
        {
            // An empty deck blocks room creation and offers to scroll to the deck panel instead.
            if (localPlayer.player != null && localPlayer.player.battle.IsCurrentPlayerDeckEmpty())
            {
                var confirmationPopup = rootUI.ShowConfirmationPopup();
                confirmationPopup.InitOKMessage(string.Empty, localisationRepository.GetTranslation("BattleDeck_Empty"),
                    () => { mainDialog.ScrollToPanel(MainDialog.PanelType.Deck, false); });
            }
            else
            {
                rootUI.ShowPopup<CreateRoomPopup>("UI/MatchmakingRoom/CreateRoomPopup", false);
            }
        });

        questController.InitDependencies(globalContext);
        
        // Enabled so Unity calls Update, which drives both the list refresh checks and the coin
        // bar.
        enabled = true;

        // If several gachas cost coins, the last one enumerated wins; if none does, the id stays
        // null and the cost stays -1, and the gacha button then does nothing.
        foreach (GatchaTemplate gacha in gameConfigHandler.config.availableGatchas.Values)
        {
            if (gacha.costCoins > 0)
            {
                stardustGachaTemplateId = gacha.gatchaId;
                stardustGachaCost = gacha.costCoins;
            }
        }

        // Clearing first keeps a repeated InitPanel from registering the click handler twice.
        stardustGachaButton.onClick.RemoveAllListeners();
        stardustGachaButton.onClick.AddListener(OnKeyGachaButtonClicked);
        
        mainDialog.gachaPurchaser.AddResponseListener(OnStardustGachaOpenResponsed);

        int playerStardust =
            globalContext.playerBasicService.GetCurrency(localPlayer.player.coreInfo, CurrencyType.Coins).amount;
        stardustGachaBar.Init(stardustGachaCost, playerStardust, playerStardust >= stardustGachaCost);
        // Affordable gachas rounded down, e.g. 250 coins at a cost of 100 shows 2.
        numPurchasableGachasText.text = Mathf.FloorToInt((float)playerStardust / stardustGachaCost).ToString();
        gachaAvailableObject.SetActive(playerStardust >= stardustGachaCost);
        // Remembered so the bar is touched only when the amount changes.
        numberOfPlayerCoins = playerStardust;
    }

    /// <summary>
    /// Re-enables the button after any purchase response.
    /// </summary>
    private void OnStardustGachaOpenResponsed(RespPlayGatcha resp)
    {
        stardustGachaButton.interactable = true;
    }
    
    protected override WorldMapNodeScrollItem CreateWorldMapNodeScrollItem()
    {
        var worldMapNodeItemPvP = worldMapNodeItemPrefab as PVPMapNodeScrollItem;
        var scrollItem = Instantiate(worldMapNodeItemPvP);
        scrollItem.transform.SetParent(worldMapNodeItemParent, false);
        scrollItem.InitDependencies(globalContext);
        return scrollItem;
    }

    protected override void InitWorldMapNodeScrollItem(WorldMapNodeScrollItem scrollItem, string battleSlotId, string worldMapNodeId)
    {
        var pvpMapScrollItem = scrollItem as PVPMapNodeScrollItem;
        if (pvpMapScrollItem == null) return;
        // PvP items also get RefreshMapNodeList as a callback, so they can ask for a rebuild.
        pvpMapScrollItem.Init(battleSlotId, worldMapNodeId, OnMapItemClicked, RefreshMapNodeList);
    }

    protected override bool IsNodeInRightMode(WorldMapNode node)
    {
        return !string.IsNullOrEmpty(node.mapLevelTemplateId);
    }

    #region Key gacha

    public void OnKeyGachaButtonClicked () 
	{
        if (string.IsNullOrEmpty(stardustGachaTemplateId))
        {
            return;
        }
        
        // The button stays disabled only after an accepted purchase, until
        // OnStardustGachaOpenResponsed enables it again.
        bool success = mainDialog.gachaPurchaser.BuyGachaWithCurrencyCheck(stardustGachaTemplateId);
        if (success)
        {
            stardustGachaButton.interactable = false;
        }
	}
    
    private void UpdateStartdustGachaBar()
    { 
        if (localPlayer.player == null || localPlayer.player.coreInfo == null)
        {
            return;
        }
        
        int playerStardust = globalContext.playerBasicService.GetCurrency(localPlayer.player.coreInfo, CurrencyType.Coins).amount;
        if (numberOfPlayerCoins != playerStardust)
        {
            // Gains animate over one second; losses, such as spending on a gacha, set the new
            // value straight away.
            if (playerStardust > numberOfPlayerCoins)
            {
                stardustGachaBar.AnimateToValue(playerStardust, 1.0f);
            }
            else
            {
                stardustGachaBar.currentValue = playerStardust;
            }
            numPurchasableGachasText.text = Mathf.FloorToInt((float)playerStardust / stardustGachaCost).ToString();
            gachaAvailableObject.SetActive(playerStardust >= stardustGachaCost);
            numberOfPlayerCoins = playerStardust;
        }
    }

    #endregion

    /// <summary>
    /// The create-room action uses the node's PvP level template and creates a ranked room with no
    /// battle slot.
    /// </summary>
    protected override void OpenMenu(WorldMapNodeScrollItem node)
    {
        var selectedNode = node as PVPMapNodeScrollItem;
        if (ShouldBlockOpenMenu(selectedNode))
        {
            return;
        }
        
        MultiplayerMapMenu multiplayerMapMenu;
        if (!localPlayer.HasFinishedTutorial())
        {
            multiplayerMapMenu = rootUI
                .ShowTutorialPopupImmediate<MultiplayerMapMenu>("UI/MapPanel/PVPBattlePopup");
        }
        else
        {
            multiplayerMapMenu = rootUI
                .ShowPopupImmediate<MultiplayerMapMenu>("UI/MapPanel/PVPBattlePopup");
        }
        
        multiplayerMapMenu.Init(selectedNode.battleSlotId, selectedNode.worldMapNodeId,
            OnBattleClicked, () => OnCreateRoomClicked(selectedNode.worldMapNodeId, selectedNode.GetPvpMapLevelTemplateId()));

        selectedNodeMenu = multiplayerMapMenu;
    }

    protected void OnCreateRoomClicked(string worldMapNodeId, string mapLevelTemplateId)
    {
        roomCreationService.CreatePrivateRoom(worldMapNodeId, null, mapLevelTemplateId, PrivateRoomType.Ranked);
    }
    
    /// <summary>
    /// Returns the first listed item whose PvP level template matches, or null.
    /// </summary>
    public WorldMapNodeScrollItem GetPvPWorldMapNodeById(string pvpMapLevelTemplateId)
    {
        if (worldMapScrollItems.Count > 0)
        {
            foreach (var wMapNode in worldMapScrollItems.Values)
            {
                if ((wMapNode as PVPMapNodeScrollItem).GetPvpMapLevelTemplateId() == pvpMapLevelTemplateId)
                {
                    return wMapNode;
                }
            }
        }

        return null;
    }
    
    /// <summary>
    /// Returns the first listed item that has a PvP level template and is unlocked; dictionary
    /// enumeration order decides which one.
    /// </summary>
    public WorldMapNodeScrollItem GetFirstUnlockedWorldMapNode()
    {
        foreach (var wMapNode in worldMapScrollItems.Values)
        {
            if (!string.IsNullOrEmpty((wMapNode as PVPMapNodeScrollItem).GetPvpMapLevelTemplateId()) && wMapNode.unlocked)
            {
                return wMapNode;
            }
        }

        return null;   
    }

    /// <summary>
    /// The base check runs first, so any list rebuild happens before the coin bar update in the
    /// same frame.
    /// </summary>
    protected override void Update()
    {
        base.Update();
        UpdateStartdustGachaBar();
    }

    public GameObject GetKeyGachaButton()
    {
        return stardustGachaButton.gameObject;
    }

    public RectTransform GetGachaCurrencyTarget()
    {
        return stardustGachaBar.GetComponent<RectTransform>();
    }
}
