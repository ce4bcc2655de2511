/*
 * Popup that lists the map levels of one world node for a chosen difficulty, with boss levels in
 * their own scroll items placed after the regular ones. Init sets the node, the difficulty
 * toggles, their lock state and the completion stars from highestCompletedDifficulty.
 * ShowMapLevelsForDifficulty fills two lists of level ids, which ShowMapLevels turns into scroll
 * items. A level click first checks the player's deck, then passes the node and level ids to the
 * callback given to Init.
 */
using snake.gameconfig;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class SinglePlayerMapMenu : UIPopup
{
	private GlobalContext globalContext;

	// Model
	private LocalisationRepository localisationRepository;
	private UserProfile localPlayer;
	private RootUI rootUI;
	private GameConfigHandler gameConfigHandler;

	[SerializeField] private Image mapImage = null;
	[SerializeField] private TextMeshProUGUI mapNameText = null;
	[SerializeField] private MapLevelScrollItem mapLevelItemPrefab = null;
	[SerializeField] private MapLevelScrollItem bossScrollItemPrefab = null;
	[SerializeField] private Transform mapLevelItemParent = null;
	[SerializeField] private ToggleButtonGroup difficultyButtonGroup = null;
	[SerializeField] private TextMeshProUGUI comingSoonLabel = null;

	[SerializeField] private Graphic[] mapColouredGraphics = null;
	[SerializeField] private Toggle[] completionStars = null;
	/// <summary>
	/// Starts out of range, so the first Init clamps it to 0; later Init calls keep the last chosen
	/// difficulty.
	/// </summary>
	private int currentDifficulty = -100;

	private WorldMapNode worldMapNode;
	private Action<string, string, string> mapLevelChosenAction;

	private ScrollItemManager<MapLevelScrollItem> mapLevelScrollItemManager = new ScrollItemManager<MapLevelScrollItem>();
	private List<MapLevelScrollItem> mapLevelScrollItems = new List<MapLevelScrollItem>();
	private ScrollItemManager<MapLevelScrollItem> bossLevelScrollItemManager = new ScrollItemManager<MapLevelScrollItem>();
	private List<MapLevelScrollItem> bossLevelScrollItems = new List<MapLevelScrollItem>();


	private List<string> mapLevelsToShow = new List<string>();
	private List<string> bossLevelsToShow = new List<string>();

	public override void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;

		localisationRepository = globalContext.localisationRepository;
		localPlayer = globalContext.GetLocalPlayer();
		rootUI = globalContext.GetRootUI();
		gameConfigHandler = globalContext.gameConfigHandler;
	}

	public void Init(string worldMapNodeId, Action<string, string, string> onMapLevelClicked, int highestCompletedDifficulty)
	{
		this.worldMapNode = globalContext.gameConfigHandler.config.worldNodes[worldMapNodeId];

		mapNameText.text = localisationRepository.GetWorldMapNodeName(worldMapNode.id);

		if (mapImage != null)
			globalContext.uiHelper.SetSpriteImage("WorldMapNodeImages", worldMapNode.spriteName, mapImage);

		currentDifficulty = Mathf.Clamp(currentDifficulty, 0, difficultyButtonGroup.toggleCount);
		difficultyButtonGroup.GetToggleButtonByIndex(currentDifficulty).isOn = true;

		// Listeners are replaced rather than added, so calling Init again does not stack handlers.
		difficultyButtonGroup.onMemberChanged.RemoveAllListeners();
		difficultyButtonGroup.onMemberChanged.AddListener(OnDifficultyButtonClicked);

		for (int i = 0; i < UILabelConstants.Difficulties.Length && i < difficultyButtonGroup.toggleCount; i++)
		{
			difficultyButtonGroup.GetToggleButtonByIndex(i).SetAllLabels(localisationRepository.GetTranslation(UILabelConstants.Difficulties[i]));
			LockableToggleButton lockableToggleButton = difficultyButtonGroup.GetToggleButtonByIndex(i) as LockableToggleButton;
			if (lockableToggleButton != null)
			{
				// Difficulty 0 is always open, and each other one opens once the one before it is
				// completed. Example: -1 leaves only 0 open, 0 opens 0 and 1, and 1 opens up to 2.
				lockableToggleButton.locked = i > highestCompletedDifficulty + 1 && i > 0;
			}
		}

		// Map Nodes display
		ShowMapLevelsForDifficulty(currentDifficulty);

		// Assigned after the levels are shown; items only read it through OnMapLevelClicked when
		// clicked.
		this.mapLevelChosenAction = onMapLevelClicked;
		for (int i = 0; i < completionStars.Length; ++i)
		{
			// Star i is on for each difficulty up to highestCompletedDifficulty, and its target
			// graphic is hidden while it is on. Example: 1 turns on stars 0 and 1.
			completionStars[i].isOn = i <= highestCompletedDifficulty;
			completionStars[i].targetGraphic.enabled = !completionStars[i].isOn;
		}

		for (int i = 0; i < mapColouredGraphics.Length; ++i)
		{
			mapColouredGraphics[i].color = ColorX.FromHex(worldMapNode.color);
		}

		comingSoonLabel.text = localisationRepository.GetTranslation("ComingSoon");
	}

	private void OnDifficultyButtonClicked(int childIndex)
	{
		// Selecting the current toggle again does not rebuild the list.
		if (childIndex == currentDifficulty)
		{
			return;
		}

		ShowMapLevelsForDifficulty(childIndex);
	}

	private void ShowMapLevelsForDifficulty(int newDifficulty)
	{
		currentDifficulty = Mathf.Clamp(newDifficulty, 0, difficultyButtonGroup.toggleCount);

		mapLevelsToShow.Clear();
		bossLevelsToShow.Clear();

		// Any difficulty other than Hell or Hard falls back to the easy list.
		if (currentDifficulty == (int) CombatDifficulty.Hell)
		{
			mapLevelsToShow.AddRange(worldMapNode.hellMapLevels);
		}
		else if (currentDifficulty == (int) CombatDifficulty.Hard)
		{
			mapLevelsToShow.AddRange(worldMapNode.hardMapLevels);
		}
		else
		{
			for (int i = 0; i < worldMapNode.easyMapLevels.Count; i++)
			{
				mapLevelsToShow.Add(worldMapNode.easyMapLevels[i]);
			}
		}

		// transfer boss level to new list
		for (int i = mapLevelsToShow.Count - 1; i >= 0; --i)
		{
			// The loop walks backwards so RemoveAt never shifts an index not yet visited, which
			// puts boss levels in reverse config order. Example: a, B1, c, B2 leaves a, c as map
			// levels and B2, B1 as boss levels.
			MapLevelTemplate mlt = gameConfigHandler.config.GetMapLevelById(mapLevelsToShow[i]);
			if (mlt != null && mlt.IsBossMap())
			{
				bossLevelsToShow.Add(mapLevelsToShow[i]);
				mapLevelsToShow.RemoveAt(i);
			}
		}

		ShowMapLevels();
	}

	public void ShowMapLevels()
	{
		// Only the regular list decides this, so a node with nothing but boss levels still shows
		// the coming-soon label.
		comingSoonLabel.gameObject.SetActive(mapLevelsToShow.Count == 0);

		// The factory lambda creates the prefab under the shared parent and injects its
		// dependencies; both managers use the same parent.
		mapLevelScrollItemManager.GetScrollItems(mapLevelScrollItems, mapLevelsToShow.Count, () =>
		{
			var mapLevel = GameObject.Instantiate(mapLevelItemPrefab);
			mapLevel.transform.SetParent(mapLevelItemParent, false);

			mapLevel.InitDependencies(globalContext);
			return mapLevel;
		});

		bossLevelScrollItemManager.GetScrollItems(bossLevelScrollItems, bossLevelsToShow.Count, () =>
		{
			var mapLevel = GameObject.Instantiate(bossScrollItemPrefab);
			mapLevel.transform.SetParent(mapLevelItemParent, false);

			mapLevel.InitDependencies(globalContext);
			return mapLevel;
		});

		// Stops at the shorter of the item list and the level id list.
		for (int i = 0; i < mapLevelScrollItems.Count && i < mapLevelsToShow.Count; i++)
		{
			mapLevelScrollItems[i].InitMapLevel(mapLevelsToShow[i], OnMapLevelClicked, currentDifficulty);
		}

		for (int i = 0; i < bossLevelScrollItems.Count && i < bossLevelsToShow.Count; i++)
		{
			bossLevelScrollItems[i].InitMapLevel(bossLevelsToShow[i], OnMapLevelClicked, currentDifficulty);
			// Moving each boss item to the end keeps it below the regular items under the shared
			// parent.
			bossLevelScrollItems[i].transform.SetAsLastSibling();
		}

		int index = 0;
		// Only the first unlocked regular item is selected; the flag ends the loop after it.
		for (bool foundUnlocked = false; index < this.mapLevelScrollItems.Count && !foundUnlocked; ++index)
		if (this.mapLevelScrollItems[index].unlocked)
		{
			foundUnlocked = true;
			this.mapLevelScrollItems[index].selected = true;
		}
	}

	void OnMapLevelClicked(string mapLevelId)
	{
		// An empty deck blocks the level and shows an OK popup. Closing the popup scrolls the main
		// dialog to its deck panel, if that dialog exists.
		if (localPlayer.player != null && localPlayer.player.battle.IsCurrentPlayerDeckEmpty())
		{
			var po = rootUI.ShowConfirmationPopup(null);
			var str = localisationRepository.GetTranslation("BattleDeck_Empty");
			po.InitOKMessage(string.Empty, str, promptCloseManual: () =>
			{
				var mainDialogGO = rootUI.GetDialog("MainDialog");
				if (mainDialogGO != null)
				{
					var mainDialog = mainDialogGO.GetComponent<MainDialog>();
					mainDialog.ScrollToPanel(MainDialog.PanelType.Deck, false);
				}
			});
			return;
		}

		// From this menu the first argument is always null.
		mapLevelChosenAction(null, worldMapNode.id, mapLevelId);
	}

	private GameObject GetMapLevelButton(int index)
	{
		// Out-of-range indices return null.
		if (index >= 0 && index < mapLevelScrollItems.Count)
		{
			return mapLevelScrollItems[index].gameObject;
		}

		return null;
	}
}
