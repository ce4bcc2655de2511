/*
 * Base behaviour for a scroll item that stands for one world map node. Callers run
 * InitDependencies, then Init, which looks up the node, wires the button and runs
 * InitializeGraphics followed by Refresh. Subclasses supply IsUnlocked and ContainsMapLevel and
 * may override the drawing, click and lock steps. battleModeProgress holds the local player's
 * progress for the node's battle mode and is read again on every redraw, while unlocked changes
 * only through SetLocked.
 */
using common;
using snake.gameconfig;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public abstract class WorldMapNodeScrollItem : MonoBehaviour
{
	protected GlobalContext globalContext;
	protected LocalisationRepository localisationRepository;
	protected UIHelper uiHelper;
	protected UserProfile localPlayer;
	protected GameConfigHandler gameConfigHandler;
	protected ServerTime serverTime;
	protected PlayerBasicService playerBasicService;

	protected WorldMapNode worldMapNode;
	private MapTemplate mapTemplate;

	/// <summary>
	/// Null when the node is null or the player has no progress for its battle mode.
	/// </summary>
	protected snake.game.model.BattleModeProgressTO battleModeProgress;

	[SerializeField] protected Button button = null;

	[Header("Graphics")]
	[SerializeField] protected Image mapImage = null;
	[SerializeField] protected Image battleModeIcon = null;
	[SerializeField] protected Material lockedMaterial = null;
	[SerializeField] protected TextMeshProUGUI mapNameText = null;
	[SerializeField] protected TextMeshProUGUI mapInfoText = null;

	[SerializeField] private GameObject[] lockedOnlyObjects = null;
	[SerializeField] private GameObject[] unlockedOnlyObjects = null;
	[SerializeField]
	private Graphic[] mapColouredGraphics = null;

	public bool unlocked { get; private set; }
	public const string eventColor = "33D9FFFF";
	public const float lockedMultiplyColor = 1f;

	private Action<string> onMapClicked;

	[SerializeField] private Image backgroundImage = null;
	[SerializeField] private Sprite alternateBgSprite = null;
	/// <summary>
	/// Captured in InitDependencies, or lazily by useAlternateBGSprite, so turning the alternate
	/// sprite off restores the first sprite seen.
	/// </summary>
	private Sprite originalBackgroundSprite;

	public string worldMapNodeId
	{
		get
		{
			if (worldMapNode == null)
				return string.Empty;

			return worldMapNode.id;
		}
	}

	protected abstract bool IsUnlocked();
	public abstract bool ContainsMapLevel(string mapLevelTemplateId);

	public bool useAlternateBGSprite
	{
		get { 
			if (originalBackgroundSprite == null)
				originalBackgroundSprite = backgroundImage.sprite;
			return backgroundImage.sprite == alternateBgSprite;
		}
		set
		{
			if (originalBackgroundSprite == null)
				originalBackgroundSprite = backgroundImage.sprite;
			backgroundImage.sprite = value ? alternateBgSprite : originalBackgroundSprite;
		}
	}

	public virtual void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		uiHelper = globalContext.uiHelper;
		localisationRepository = globalContext.localisationRepository;
		gameConfigHandler = globalContext.gameConfigHandler;
		localPlayer = globalContext.GetLocalPlayer();
		serverTime = globalContext.serverTime;
		playerBasicService = globalContext.playerBasicService;
		originalBackgroundSprite = backgroundImage.sprite;
	}

	public virtual void Refresh()
	{
		// Turns the button back on after a subclass has disabled it.
		button.interactable = true;
		if (worldMapNode != null && localPlayer.player != null)
			localPlayer.player.battleProgress.battleModeProgress.TryGetValue(worldMapNode.battleMode, out battleModeProgress);
		InitializeGraphics();
	}

	public virtual void Init(string worldMapNodeId, Action<string> onMapClicked)
	{
		this.worldMapNode = gameConfigHandler.config.worldNodes[worldMapNodeId];

		uiHelper.SetMapIcon(worldMapNode.spriteName, mapImage);

		// Buttons
		button.onClick.RemoveAllListeners();
		// Listeners are cleared first so calling Init again does not double the click handler.
		button.onClick.AddListener(OnClicked);

		InitializeGraphics();

		// Assigned after the first redraw but before Refresh.
		this.onMapClicked = onMapClicked;

		Refresh();
	}

	protected virtual void InitializeGraphics()
	{
		// The subclass rule from IsUnlocked is applied before the rest of the drawing.
		SetLocked(!IsUnlocked());
		if (worldMapNode != null)
		{
			if (string.IsNullOrEmpty(worldMapNode.battleModeSpriteName))
			{
				battleModeIcon.gameObject.SetActive(false);
			}
			else
			{
				battleModeIcon.gameObject.SetActive(true);
				uiHelper.SetSpriteImage("CommonUI", worldMapNode.battleModeSpriteName, battleModeIcon);
			}

			localPlayer.player.battleProgress.battleModeProgress.TryGetValue(worldMapNode.battleMode, out battleModeProgress);

			for (int i = 0; i < mapColouredGraphics.Length; ++i)
			{
				mapColouredGraphics[i].color = ColorX.FromHex(worldMapNode.color);
			}
		}
		else
		{
			battleModeProgress = null;
		}
	}

	protected virtual void OnClicked()
	{
		// Clicks do nothing while the node is locked or before a callback is set.
		if (unlocked && onMapClicked != null)
		{
			onMapClicked(worldMapNodeId);
		}
	}

	protected virtual void SetLocked(bool value)
	{
		// A value of true means locked. The two object arrays are switched opposite to each other,
		// and the battle mode icon copies the map image's material.
		unlocked = !value;

		for (int i = 0; i < lockedOnlyObjects.Length; i++)
		{
			lockedOnlyObjects[i].SetActive(!unlocked);
		}

		for (int i = 0; i < unlockedOnlyObjects.Length; i++)
		{
			unlockedOnlyObjects[i].SetActive(unlocked);
		}

		// Map
		mapImage.material = value ? lockedMaterial : null;
		battleModeIcon.material = mapImage.material;
	}

	public Button GetButton()
	{
		return button;
	}
}
