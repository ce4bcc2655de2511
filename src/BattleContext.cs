/*
 * Holds the services and state of one battle. Bind runs with the global context as its parent. It
 * keeps that context, reuses a userProfile that was set earlier or falls back to the local player,
 * and copies the RPC service and clock. It then builds the view-side services in dependency order,
 * passing each one the services made before it. The Bind... methods that follow only store
 * references the battle session supplies later. They do no checks, and calling one again
 * overwrites the earlier value.
 */
using common;
using UnityEngine;

/// <summary>
/// The context of one battle (its parent is the global context): it builds the battle's services
/// when created, and holds what the session binds later (model, view, HUD, RPC service, event
/// batchers, clock).
/// </summary>
public class BattleContext : GameContext
{
	public GlobalContext globalContext;
	public BattleRepositoryFactory battleRepositoryFactory;
	public BattleTimeMultiplier battleTimeMultiplier;
	public CoroutineRepository coroutineRepository;
	public GameRpcService gameRpcService;
	public UserProfile userProfile;
	public RequestTime requestTime;

	public ViewCreatingService viewCreatingService;
	public BattleViewService battleViewService;
	public BattleWorldInitializer battleWorldInitializer;
	public TurnIndicationService turnIndicationService;
	public SnakeWorldService snakeWorldService;
	public BattleUIService battleUIService;
	public ActionEventServiceRepository actionEventServiceRepository;

	public BattleModel battleModel;
	public BattleView battleView;
	public BattleSession battleSession;
	public BattleRpcService battleRpcService;
	public BattleEventBatcher battleEventBatcher;
	public MissingEventBatcher missingEventBatcher;
	public ClockTime serverTime;
	public BattleHud battleHud;
	public TutorialBattleHud tutorialBattleHud;

	protected override void Bind(GameContext parent)
	{
		globalContext = (GlobalContext)parent;
		// A profile set through BindUserProfile before Bind is kept. Otherwise the device's local
		// player is used.
		if (userProfile == null)
		{
			userProfile = globalContext.GetLocalPlayer();
		}
		gameRpcService = globalContext.GetGameRpcService();
		// This is the global clock at first. BindServerTime can replace it later.
		serverTime = globalContext.serverTime;
		requestTime = new RequestTime();

		battleRepositoryFactory = new BattleRepositoryFactory();
		battleTimeMultiplier = new BattleTimeMultiplier();
		// CoroutineRepository is a component, so it is added to this context's own GameObject and
		// shares its lifetime.
		coroutineRepository = gameObject.AddComponent<CoroutineRepository>();

		// Sound settings and tutorial progress are the device player's, also while a replay shows
		// someone else's battle (userProfile).
		UserProfile devicePlayer = globalContext.GetLocalPlayer();
		VFXService vfxService = new VFXService(globalContext.prefabPool, new VFXRepository(), globalContext.flagsService, devicePlayer);
		// viewCreatingService must exist before HeroViewRepository and BattleWorldInitializer are
		// built, because both take it.
		viewCreatingService = new ViewCreatingService(globalContext.prefabPool, globalContext.heroPrefabPool, battleRepositoryFactory, battleTimeMultiplier, globalContext.uiHelper, vfxService);
		HeroViewService heroViewService = new HeroViewService(new HeroViewRepository(battleRepositoryFactory, globalContext.prefabPool, viewCreatingService));
		WeaponViewService weaponViewService = new WeaponViewService(new ProjectileRepository(), vfxService, battleRepositoryFactory.battleModelHelper);
		// BattleViewService receives this context itself rather than copies of its fields, so it
		// sees whatever is bound to the context afterwards.
		battleViewService = new BattleViewService(this, globalContext.buildConfig, globalContext.flagsService, heroViewService, weaponViewService, new MapViewService());
		battleWorldInitializer = new BattleWorldInitializer(globalContext, globalContext.prefabPool, battleViewService, viewCreatingService, battleRepositoryFactory, vfxService);
		turnIndicationService = new TurnIndicationService(battleRepositoryFactory);
		snakeWorldService = new SnakeWorldService(battleRepositoryFactory.battleEventFactory, turnIndicationService);
		battleUIService = new BattleUIService(this);
		// This takes devicePlayer rather than userProfile, the same as the VFX service.
		actionEventServiceRepository = new ActionEventServiceRepository(battleViewService, weaponViewService, battleUIService, battleTimeMultiplier,
			devicePlayer, coroutineRepository, globalContext.analyticsHelper, globalContext.LogOnLoggly);
	}

	public void BindUserProfile(UserProfile userProfile)
	{
		// If this runs before Bind, Bind keeps this profile instead of the local player.
		this.userProfile = userProfile;
	}

	public void BindBattleSession(BattleSession battleSession)
	{
		this.battleSession = battleSession;
	}

	public void BindBattleRpcService(BattleRpcService battleRpcService)
	{
		this.battleRpcService = battleRpcService;
	}

	public void BindMissingEventBatcher(MissingEventBatcher missingEventBatcher)
	{
		this.missingEventBatcher = missingEventBatcher;
	}

	public void BindBattleEventBatcher(BattleEventBatcher battleEventBatcher)
	{
		this.battleEventBatcher = battleEventBatcher;
	}

	public void BindServerTime(ClockTime serverTime)
	{
		this.serverTime = serverTime;
	}

	public void BindBattleModel(BattleModel battleModel)
	{
		this.battleModel = battleModel;
	}

	public void BindBattleView(BattleView battleView)
	{
		this.battleView = battleView;
	}

	public void BindBattleHud(BattleHud battleHud)
	{
		this.battleHud = battleHud;
	}

	public void BindTutorialBattleHud(TutorialBattleHud tutorialBattleHud)
	{
		this.tutorialBattleHud = tutorialBattleHud;
	}
}
