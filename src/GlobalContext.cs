using System.Collections;
using System.Collections.Generic;
using common;
using common.unity;
using JsonFx.Json;
using net.rpc;
using snake.game.model;
using snake.gameconfig;
using UnityEngine;

/// <summary>
/// The game's context: everything outside a battle reaches the game through it. It creates the
/// services once, when Game creates it (GameContext.Create), with the build settings of Resources
/// "envBuildConfig" and the bundled or cached game config and translations; Game then binds the
/// local player, the root UI, the game container and the reloader. The backend service is the one
/// the game container started (online or mock).
/// </summary>
public class GlobalContext : GameContext
{
	private const string LogglyUrl = "http://logs-01.loggly.com/inputs/LOGGLY_CUSTOMER_TOKEN/tag/Unity3D";
	private static readonly List<string> BattleSpritesheets = new List<string> { "HeroIcons", "SpellIcons", "CommonUI" };

	public EnvBuildConfig buildConfig;
	public RpcServiceConfig gameRpcServiceConfig;
	public ServerTime serverTime;
	public TimeService timeService;
	public SnakeTicketService ticketService;
	public FlagsService flagsService;
	public NotificationRepository notificationRepository;
	public PullingRepository pullingRepository;
	public SecureStorage secureStorage;
	public GameEventNotifier eventNotifier;

	public GameConfigHandler gameConfigHandler;
	public LocalisationRepository localisationRepository;

	public PrefabPool prefabPool;
	public PrefabPool heroPrefabPool;
	public SpritesheetPool spritesheetPool;
	public AudioClipPool audioClipPool;
	public UIHelper uiHelper;
	public PlayerHeroViewService playerViewService;

	public HeroStatsService heroStatsService;
	public BattleInitializerHelper battleInitializerHelper;
	public PlayerBasicService playerBasicService;
	public PlayerBattleProgressService playerBattleProgressService;

	public AnalyticsHelper analyticsHelper;
	public CoroutineRepository coroutineRepository;
	public GooglePlayComponent googlePlayComponent;
	public FacebookComponent facebookComponent;
	public FyberComponent fyberComponent;
	private AppsFlyerComponent appsFlyerComponent;

	private GameLogicHandler gameLogicHandler;
	private FindBattleDialogViewService findBattleDialogViewService;

	private UserProfile localPlayer;
	private RootUI rootUI;
	private GameContainer gameContainer;
	private GameReloader gameReloader;
	private GameRpcService gameRpcService;

	protected override void Bind(GameContext parent)
	{
		TextAsset buildConfigAsset = Resources.Load("envBuildConfig") as TextAsset;
		buildConfig = JsonReader.Deserialize<EnvBuildConfig>(buildConfigAsset.text);
		gameRpcServiceConfig = buildConfig.rpcServiceConfig;

		serverTime = new ServerTime();
		timeService = new TimeService(serverTime);
		ticketService = new SnakeTicketService();
		flagsService = new FlagsService();
		notificationRepository = new NotificationRepository();
		pullingRepository = new PullingRepository();
		secureStorage = new SecureStorage();
		eventNotifier = new GameEventNotifier();

		gameConfigHandler = new GameConfigHandler();
		localisationRepository = new LocalisationRepository();

		prefabPool = new PrefabPool();
		heroPrefabPool = new PrefabPool();
		spritesheetPool = new SpritesheetPool();
		audioClipPool = new AudioClipPool();
		uiHelper = new UIHelper(new SpritePool(), spritesheetPool, prefabPool);
		playerViewService = new PlayerHeroViewService(heroPrefabPool);

		heroStatsService = new HeroStatsService();
		battleInitializerHelper = new BattleInitializerHelper();
		playerBasicService = new PlayerBasicService(eventNotifier);
		playerBattleProgressService = new PlayerBattleProgressService();
		gameLogicHandler = new GameLogicHandler(this);
		findBattleDialogViewService = new FindBattleDialogViewService();

		analyticsHelper = new AnalyticsHelper();
		coroutineRepository = gameObject.AddComponent<CoroutineRepository>();
		googlePlayComponent = gameObject.AddComponent<GooglePlayComponent>();
		googlePlayComponent.AwakeInit();
		facebookComponent = gameObject.AddComponent<FacebookComponent>();
		fyberComponent = gameObject.AddComponent<FyberComponent>();
		fyberComponent.AwakeInit(analyticsHelper, localisationRepository);
		appsFlyerComponent = gameObject.AddComponent<AppsFlyerComponent>();
	}

	public void BindLocalPlayer(UserProfile localPlayer)
	{
		this.localPlayer = localPlayer;
	}

	public void BindRootUI(RootUI rootUI)
	{
		this.rootUI = rootUI;
	}

	public void BindGameContainer(GameContainer gameContainer)
	{
		this.gameContainer = gameContainer;
	}

	public void BindGameReloader(GameReloader gameReloader)
	{
		this.gameReloader = gameReloader;
	}

	/// <summary>
	/// Called by the game container when it starts a backend service (online or mock).
	/// </summary>
	public void BindGameRpcService(GameRpcService gameRpcService)
	{
		this.gameRpcService = gameRpcService;
	}

	public UserProfile GetLocalPlayer()
	{
		return localPlayer;
	}

	public RootUI GetRootUI()
	{
		return rootUI;
	}

	public GameContainer GetGameContainer()
	{
		return gameContainer;
	}

	public GameReloader GetGameReloader()
	{
		return gameReloader;
	}

	/// <summary>
	/// Null until the game container has started the backend service.
	/// </summary>
	public GameRpcService GetGameRpcService()
	{
		return gameRpcService;
	}

	public GameLogicHandler GetGameLogicHandler()
	{
		return gameLogicHandler;
	}

	/// <summary>
	/// Developer builds (devMode) are the non-production ones.
	/// </summary>
	public bool IsProduction()
	{
		return !buildConfig.devMode;
	}

	/// <summary>
	/// Drives the login dialog while the content is made ready: the config and translations (the
	/// bundled ones, or the newer ones cached from the server, loaded when this context was made)
	/// and the interface's sprite sheets. Once the dialog has shown the end of loading, it gets
	/// the full bar, which lets it log in or show its buttons.
	/// </summary>
	public IEnumerator CacheAssets(LoginDialogBase loginDialog)
	{
		bool contentFinished = false;
		loginDialog.StartLoadingContent(() => { contentFinished = true; });
		yield return null;

		loginDialog.UpdateLoadingProgress(0.5f);
		spritesheetPool.RefreshCache(new List<string> { "HeroIcons", "SpellIcons", "AllianceAndPlayerIcons", "CommonUI", "Popups", "WorldMapNodeImages" }, null);
		yield return null;

		loginDialog.FinishedContentLoading();
		while (!contentFinished)
		{
			yield return null;
		}
		loginDialog.UpdateLoadingProgress(1f);
	}

	/// <summary>
	/// Runs once the player is known (after login or the mock profile): starts analytics and the
	/// SDK components for this player.
	/// </summary>
	public void InitComponentsAfterLogin()
	{
		analyticsHelper.InitDependencies(localPlayer.player, IsProduction());
		fyberComponent.StartFyberWithUser(localPlayer.playerId);
		appsFlyerComponent.Init(buildConfig.devMode, localPlayer.playerId);
	}

	/// <summary>
	/// A single-player battle (adventure map or the battle tutorial) goes through the waiting
	/// dialog like a lobby that is ready at once: it builds the battle with these participants and
	/// starts it when the battle reports its start time.
	/// </summary>
	public void StartSinglePlayerBattle(string mapLevelId, string worldMapNodeId, List<BattleParticipantTO> participants)
	{
		MapLevelTemplate mapLevelTemplate = gameConfigHandler.config.GetMapLevelById(mapLevelId);
		WorldMapNode worldMapNode = gameConfigHandler.config.worldNodes[worldMapNodeId];

		BattleWaitingNotificationTO notification = findBattleDialogViewService.CreateBattleWaitingNotificationOffline(localPlayer.player, true);
		notification.participants = participants;

		var waitingForPlayersDialog = rootUI.ShowDialogByDefault<WaitingForPlayersDialog>("UI/BattleWaitingLobby/WaitingforPlayersDialog");
		waitingForPlayersDialog.Init(MatchMakingType.ExactNumOfPlayers, null, worldMapNode, mapLevelTemplate, false, false, notification.battleId);
		waitingForPlayersDialog.UpdateWaiting(notification);
	}

	/// <summary>
	/// The battle view takes its sprites from a few sheets only; the others are dropped from the
	/// cache while the battle runs.
	/// </summary>
	public void PrepareSpritesheetsForBattleOnly()
	{
		spritesheetPool.RefreshCache(BattleSpritesheets, null);
	}

	/// <summary>
	/// Sends one log line of the given channel to the remote log.
	/// </summary>
	public void LogOnLoggly(string channel, string message)
	{
		WWWForm form = new WWWForm();
		if (localPlayer != null && localPlayer.playerId != null)
		{
			form.AddField("UserID", localPlayer.playerId);
		}
		form.AddField("VERSION", buildConfig.clientVersion);
		form.AddField("LEVEL", channel);
		form.AddField("Message", message);
		form.AddField("Device_Model", SystemInfo.deviceModel);
		StartCoroutine(SendLog(form));
	}

	private IEnumerator SendLog(WWWForm form)
	{
		WWW sendLog = new WWW(LogglyUrl, form);
		yield return sendLog;
	}
}
