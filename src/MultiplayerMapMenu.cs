/*
 * Builds the popup for a multiplayer world map node. Init resolves the node, its map level and its
 * map from config, then wires three buttons: start battle, replay and create room. It also sets
 * the hero-slot icons and fills the coin slider from the player's progress in that battle mode.
 * Init clears earlier listeners before adding new ones, so the popup can be re-initialised for
 * another node. Start battle first checks that the player's deck is not empty. If it is empty, an
 * OK prompt leads to the deck panel.
 */
using snake.gameconfig;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using snake.game.model;

public class MultiplayerMapMenu : UIPopup {

	private GlobalContext globalContext;
	private LocalisationRepository localisationRepository;

	private UIHelper uiHelper;
	private UserProfile localPlayer;
	private GameConfigHandler gameConfigHandler;
	private RootUI rootUI;
	private GameLogicHandler gameLogicHandler;
	protected GameRpcService gameRpcService;
	
	[SerializeField]
	private BattleModeInfo battleModeInfo;
	[SerializeField]
	private Button startBattleButton;
	[SerializeField]
	private TextMeshProUGUI descriptionText;
	[SerializeField]
	private Button showReplayButton;

	[SerializeField]
	private Button createRoomButton;

	[Space]
	[SerializeField]
	private UpgradeBar coinSlider;
	[SerializeField]
	private List<Image> maxHeroIcons;

	private MapLevelTemplate mapLevelTemplate;
	private MapTemplate mapTemplate;
	private string battleSlotId;
	private WorldMapNode worldMapNode;
	private string mapLevelTemplateId;
    private Action<string, string, string> battleClickedAction;

    /// <summary>
    /// This method must run before Init, which uses every service cached here.
    /// </summary>
    public override void InitDependencies(GlobalContext globalContext) {
		this.globalContext = globalContext;
		localisationRepository = globalContext.localisationRepository;
		uiHelper = globalContext.uiHelper;
		localPlayer = globalContext.GetLocalPlayer();
		gameConfigHandler = globalContext.gameConfigHandler;
		rootUI = globalContext.GetRootUI();
		gameLogicHandler = globalContext.GetGameLogicHandler();
		coinSlider.InitDependencies(globalContext.prefabPool);
		gameRpcService = globalContext.GetGameRpcService();
		battleModeInfo.InitDependencies(globalContext);
	}

	public void Init(string battleSlotId, string worldMapNodeId, Action<string, string, string> onBattleClicked, Action onCreateRoomClicked) {
		this.battleSlotId = battleSlotId;
		worldMapNode = globalContext.gameConfigHandler.config.worldNodes[worldMapNodeId];
        // Old listeners are cleared so that re-initialising for another node does not fire earlier
        // callbacks.
        startBattleButton.onClick.RemoveAllListeners();
		uiHelper.SetControlLabel(startBattleButton.gameObject, "Battle_MapPanel", localisationRepository);
        mapLevelTemplateId = worldMapNode.mapLevelTemplateId;
        
		mapLevelTemplate = gameConfigHandler.config.GetMapLevelById(mapLevelTemplateId);
        mapTemplate = gameConfigHandler.config.MapById(mapLevelTemplate.mapId);
		
		battleModeInfo.Init(worldMapNode, mapLevelTemplate);
        
		BattleModeProgressTO battleModeProgress;
		// If the player has no progress for this battle mode, TryGetValue leaves the value null,
		// and the slider is shown empty further down.
		localPlayer.player.battleProgress.battleModeProgress.TryGetValue(worldMapNode.battleMode, out battleModeProgress);
		// With a null callback, the start button keeps no listener after the clear above, so
		// pressing it does nothing.
		if(onBattleClicked != null) {
            battleClickedAction = onBattleClicked;
            startBattleButton.onClick.AddListener(OnBattleClicked);
		}

        createRoomButton.onClick.RemoveAllListeners();
        // The two listeners run in the order added: the caller's callback first, then the popup
        // closes.
        createRoomButton.onClick.AddListener(() => {
            onCreateRoomClicked();
        });
        createRoomButton.onClick.AddListener(() => {
            Close();
        });
        // Room creation is enabled only for team maps. For example, a limit of 1 player per team
        // disables the button, while 2 enables it.
        createRoomButton.interactable = mapTemplate.GetMaxPlayerNumPerTeam() > 1;
        DisplayButtons();

        // maxHeroIcons must hold at least maxHeroesInTeam entries. Icons past that count are
        // deactivated here, so no icon keeps its earlier state.
        for (int i = 0; i < maxHeroIcons.Count; ++i) {
			maxHeroIcons[i].gameObject.SetActive(i < mapTemplate.maxHeroesInTeam);
		}

        if(worldMapNode != null) {
            if(battleModeProgress != null) {
                // Arguments are the maximum, the current amount and a full flag. For example, 500
                // coins out of 500 sets the flag.
                coinSlider.Init(worldMapNode.maxCoins, battleModeProgress.coinsGained, battleModeProgress.coinsGained >= worldMapNode.maxCoins);
                // This needs exact equality. A gain above the maximum still sets the full flag,
                // but it keeps the slider's own value text.
                if(worldMapNode.maxCoins == battleModeProgress.coinsGained) {
                    coinSlider.valueText.text = localisationRepository.GetTranslation("AllResourcesCollectedSlider_MapPanel");
                }
            }
            else {
                coinSlider.Init(0, 0, false);
            }
		}
        else {
            coinSlider.Init(0, 0, false);
        }
    }
	
	private void DisplayButtons() 
    {
        showReplayButton.onClick.RemoveAllListeners();
        showReplayButton.onClick.AddListener(OnReplayClicked);

        // The translated description pattern gets the translated node name as its argument.
        descriptionText.text = string.Format(localisationRepository.GetTranslation(worldMapNode.battleDescId), localisationRepository.GetTranslation(worldMapNode.nameTxtId));
        
		uiHelper.SetControlLabel(showReplayButton.gameObject, "ReplayButton_MapPanel", localisationRepository);
        uiHelper.SetControlLabel(createRoomButton.gameObject, "CreateRoomButton_MapPanel", localisationRepository);
        

    }

    private void OnReplayClicked() {
        // The replay popup opens as a child of this popup and is initialised with the node's
        // battle mode.
        rootUI.ShowPopupAsChild(GetPopupID(), "UI/Replay/ReplayPopup",
        false, (ReplayPopup replayPopup) => {
            replayPopup.Init(worldMapNode.battleMode);
        });
    }

    private void OnBattleClicked() {
		// An empty deck shows an OK message whose action scrolls the main dialog to the Deck
		// panel, and no battle starts. If there is no player object, the check is skipped.
		if (localPlayer.player != null && localPlayer.player.battle.IsCurrentPlayerDeckEmpty()) {
			var confirmationPopup = rootUI.ShowConfirmationPopup();
			confirmationPopup.InitOKMessage(string.Empty, localisationRepository.GetTranslation("BattleDeck_Empty"), () => {
				var dialog = rootUI.GetDialog("MainDialog");
				if(dialog != null) {
					var mainDialog = dialog.GetComponent<MainDialog>();
					mainDialog.ScrollToPanel(MainDialog.PanelType.Deck, false);
				}
			}); 
			return;
		}
		
        // The stored callback gets the battle slot, the node ID and the map level ID captured
        // during Init.
        battleClickedAction(battleSlotId, worldMapNode.id, mapLevelTemplateId);
	}

	public override string GetPopupID() {
		return "MultiplayerMapPopup";
	}
}
