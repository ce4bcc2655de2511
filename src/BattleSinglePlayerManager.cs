/*
 * Runs a battle locally as a Unity component that also acts as the BattleSession. InitDependencies
 * takes services from the global context. StartBattleManager then binds this session and a
 * simulated clock to the BattleContext, builds the model and world, and announces the start time.
 * StartPreparedBattle later starts the simulator, the waiting dialog and the HUD. The
 * SimulatedTime clock is shared with the context and advanced in Update by frame time scaled by
 * the battle's time multiplier. A recording repository captures the init data, the config and each
 * received battle event. The three methods must run in that order.
 */
using common;
using common.unity;
using MNSCoreSDK;
using System;
using System.Collections;
using UnityEngine;

public class BattleSinglePlayerManager : MonoBehaviour, BattleSession
{
	private RootUI rootUI;
	private ClockTime serverTime;
	private UserProfile localPlayer;
	private EnvBuildConfig buildConfig;
	private BattleInitializerHelper battleInitializerHelper;
	private GameContainer gameContainer;
	private GameRpcService gameRpcService;
	private LocalisationRepository localisationRepository;

	private BattleHud battleHud;
	private WaitingToStartDialog waitingToStartDialog;

	private BattleContext battleContext;
	private DebugBattleConsole debugBattleConsole;

	internal BattleModel battleModel;
	/// <summary>
	/// Set only at the end of StartPreparedBattle; CreateBattleHud polls it, so the HUD is built
	/// only after the simulator has been ticked to the start time and the world has started
	/// updating.
	/// </summary>
	private bool battleModelInitialized = false;
	private IBattleWorld battleWorld;
	private BattleSimulator battleSimulator;
	private BattleRecordingRepository battleRecordingRepository;
	/// <summary>
	/// The battle's clock, bound into the context as its server time; it starts at the real server
	/// time and afterwards advances only in Update, so a paused multiplier freezes it.
	/// </summary>
	private SimulatedTime clockTime;

	public BattleSinglePlayerManager()
    {
	}

	/// <summary>
	/// Must run before StartBattleManager: the clock seed, the local player id, the build config
	/// and the tutorial stage are all read from fields set here.
	/// </summary>
	public void InitDependencies(GlobalContext globalContext)
	{
		this.rootUI = globalContext.GetRootUI();
		this.serverTime = globalContext.serverTime;
		this.localPlayer = globalContext.GetLocalPlayer();
		this.buildConfig = globalContext.buildConfig;
		this.battleInitializerHelper = globalContext.battleInitializerHelper;
		this.gameContainer = globalContext.GetGameContainer();
		this.gameRpcService = globalContext.GetGameRpcService();
		this.localisationRepository = globalContext.localisationRepository;
	}

	/// <summary>
	/// Either object may still be null if this component is destroyed before StartPreparedBattle or
	/// ShowWaitingDialog ran, hence the checks.
	/// </summary>
	void OnDestroy()
	{
		if (battleSimulator != null)
			battleSimulator.Close();

		if (this.waitingToStartDialog != null)
			this.waitingToStartDialog.Close();
	}

	/// <summary>
	/// Drives OnInitBattleModel by forwarding each value it yields, so the caller's coroutine waits
	/// on exactly the same frames.
	/// </summary>
	public IEnumerator StartBattleManager(BattleData battleData, BattleContext bc, BattleStartListener battleStartListener)
	{
		this.battleContext = bc;

		// Parenting the context under this GameObject means the Destroy in LeaveBattle takes the
		// context's object down with it.
		battleContext.gameObject.transform.SetParent(this.gameObject.transform);

		battleContext.BindBattleSession(this);
		// No RPC service or event batchers are bound here, which matches GetBattleRpcService
		// returning null.
		battleContext.BindBattleRpcService(null);
		battleContext.BindMissingEventBatcher(null);
		battleContext.BindBattleEventBatcher(null);

		clockTime = new SimulatedTime();
		clockTime.time = serverTime.GetCurrentTimeLongMs();
		battleContext.BindServerTime(clockTime);

		if (battleStartListener != null)
			battleStartListener.OnNextStep(BattleStartListener.BattleStartSteps.RpcServiceCreated);

		var taskInitBattleModel = OnInitBattleModel(battleData, battleStartListener);

		while (taskInitBattleModel.MoveNext())
		{
			yield return taskInitBattleModel.Current;
		}
	}

	/// <summary>
	/// Pausing the multiplier makes GetTimeMultiplier return 0, so Update stops the clock until
	/// CreateBattleHud unpauses it once the tutorial HUD exists.
	/// </summary>
	private void InitializeTutorial(snake.model.BattleTO battleTO, BattleConfigHandler battleConfigHandler)
	{
		var template = battleConfigHandler.config.GetMapLevelById(battleTO.initSettings.mapLevelTemplateId);
		if (template.tutorialConfig != null)
		{
            battleContext.battleRepositoryFactory.tutorialService.InitializeTutorial(battleTO, localPlayer.player.battleProgress.lastCompletedTutorialStage);
            battleContext.battleTimeMultiplier.Pause();
        }
	}

	private IEnumerator OnInitBattleModel(BattleData battleData, BattleStartListener battleStartListener)
	{
		var battleConfigHandler = battleData.battleConfigHandler;
		var battleTO = battleData.initBattle;

		// Thrown before anything is recorded or bound, so a failed start leaves no model in the
		// context.
		if (battleTO == null)
		{
			throw new Exception("no battle data is provided");
		}

		this.battleRecordingRepository = new BattleRecordingRepository();
		battleRecordingRepository.RecordLocalPlayer(localPlayer.playerId);
		battleRecordingRepository.RecordInitBattle(battleTO);
		battleRecordingRepository.RecordGameConfig(battleConfigHandler.config);

		// Only progress with at least one tick replaces the init progress; saved progress at tick
		// 120 resumes there, while a tickNum of 0 keeps the progress inside battleTO.
		if (battleData.progress != null && battleData.progress.tickNum > 0)
		{
			battleTO.progress = battleData.progress;
		}

		this.battleModel = new BattleModel(battleTO, battleConfigHandler, localPlayer.playerId, battleInitializerHelper, buildConfig.quadTreeDefaultCapacity);
		this.battleModel.onPlayerNotFoundEvent = this.OnPlayerNotFound;
		// Every battle event the model receives is also appended to the recording.
		this.battleModel.OnReceivedBattleEvent = this.battleRecordingRepository.RecordEvent;

		var battleRepositoryFactory = battleContext.battleRepositoryFactory;
		// Seeded after the progress override, so a resumed battle uses its saved seed; the cast to
		// uint keeps the low 32 bits of the seed.
		battleRepositoryFactory.randomNumberGenerator.Seed((uint)battleModel.battle.progress.randomSeed);

		battleContext.BindBattleModel(battleModel);

		if (battleStartListener != null)
			battleStartListener.OnNextStep(BattleStartListener.BattleStartSteps.ModelCreated);

		// A map level with a tutorial config gets the tutorial world and the paused multiplier;
		// any other map gets the plain BattleWorld component.
		if (battleModel.mapLevelTemplate.tutorialConfig == null)
		{
			battleWorld = this.gameObject.AddComponent<BattleWorld>();
		}
		else
		{
			InitializeTutorial(battleTO, battleConfigHandler);
			battleWorld = this.gameObject.AddComponent<BattleTutorialWorld>();
		}

		// The world's dependencies must be bound before StartBattle, whose yields are forwarded
		// like the model setup above.
		battleWorld.InitDependencies(battleContext);

		var taskStartBattle = battleWorld.StartBattle(battleModel);
		while (taskStartBattle.MoveNext())
		{
			yield return taskStartBattle.Current;
		}

		if (battleStartListener != null)
			battleStartListener.OnNextStep(BattleStartListener.BattleStartSteps.WorldCreated);

		// WorldCreated and ReadyCommandSent are reported back to back, so the loading bar jumps
		// from 0.6 to 0.7 in the same frame.
		if (battleStartListener != null)
			battleStartListener.OnNextStep(BattleStartListener.BattleStartSteps.ReadyCommandSent);

		// The start is announced as the simulated clock's current time plus the preparation time;
		// with a clock at 1,000,000 ms and battlePrepareSecs 5, the value sent is 1,005,000 ms.
		gameContainer.SendBattleStartNotification(clockTime.GetCurrentTimeLongMs() + battleModel.mapTemplate.battlePrepareSecs * 1000);
	}

	public void StartPreparedBattle(long startTime)
	{
		gameRpcService.SwitchOnSilentMode();

		// Stored before the waiting dialog and simulator use the model, so both see the agreed
		// start time.
		this.battleModel.battle.initSettings.startTime = startTime;
		ShowWaitingDialog();

		var followTarget = Camera.main.gameObject.GetComponent<FollowTarget>();
		if (followTarget != null)
		{
			// With 4 seconds until the start, the camera move gets 4 as its first argument and 2
			// as its second.
			var timeUntilSeconds = (float)battleContext.globalContext.timeService.GetTimeUntilSeconds(startTime);
			followTarget.MoveToTarget(timeUntilSeconds, timeUntilSeconds / 2);
		}

		// Started before the flag is set below, so its first pass yields and the HUD is built on a
		// later frame.
		battleContext.StartCoroutine(CreateBattleHud());

		this.battleSimulator = new BattleSimulator(this.clockTime, battleContext.battleRepositoryFactory, null);
		// The simulator shares this clock and is ticked up to the start time before the world
		// begins updating.
		this.battleSimulator.TickToTime(startTime, this.battleModel);

		// Any action events already in the model are dropped here, before the world starts
		// consuming them.
		battleModel.actionEvents.Clear();
		this.battleWorld.StartUpdate();

		this.battleModelInitialized = true;

		// The ongoing tick loop runs as a coroutine on the context's MonoBehaviour, not on this
		// component.
		battleContext.StartCoroutine(this.battleSimulator.Tick_Routine(battleModel));

		// The debug console is created only when the global context is not production; LeaveBattle
		// destroys it if present.
		if (!battleContext.globalContext.IsProduction())
		{
			this.debugBattleConsole = new DebugBattleConsole();
			this.debugBattleConsole.InitDependencies(battleContext);
		}
	}

	private void ShowWaitingDialog()
	{
		waitingToStartDialog = rootUI.ShowBattleDialog<WaitingToStartDialog>("UI/WaitingToStart/WaitingToStartDialog", battleContext);
		// When the waiting dialog completes, the model switches to BattleStarted and the HUD is
		// revealed once it has been created.
		waitingToStartDialog.Init(this.battleModel, () =>
		{
			battleModel.battleStage = BattleStage.BattleStarted;
			rootUI.CloseDialog(waitingToStartDialog.GetDialogID());
			battleContext.StartCoroutine(ShowBattleHudAfterWait());
		});
	}

	private IEnumerator ShowBattleHudAfterWait()
	{
		// The waiting dialog can finish before CreateBattleHud has bound the HUD, so this polls
		// once per frame until it is there.
		while (battleContext.battleHud == null)
		{
			yield return null;
		}
		battleContext.battleHud.ShowAfterFlagCheck();
	}

	private IEnumerator CreateBattleHud()
	{
		while (!battleModelInitialized)
		{
			yield return null;
		}

		battleHud = rootUI.ShowBattleDialog<BattleHud>("UI/BattleHud/BattleHud", battleContext);
		battleContext.BindBattleHud(battleHud);

		long targetTick = this.battleModel.battle.initSettings.durationInTicks;
		battleHud.Init(targetTick, false, () =>
		{
		});

		// Kept hidden until the waiting dialog's callback calls ShowAfterFlagCheck.
		battleHud.Hide();

		if (battleModel.mapLevelTemplate.tutorialConfig != null)
		{
			var tutorialBattleHud = rootUI.ShowBattleDialog<TutorialBattleHud>("UI/Tutorial/TutorialBattleHud", battleContext);
			tutorialBattleHud.InitDependencies(battleContext);
			tutorialBattleHud.Init();
			battleContext.BindTutorialBattleHud(tutorialBattleHud);
			this.battleHud.tutorialBattleHud = tutorialBattleHud;

			// This pairs with the Pause in InitializeTutorial, so tutorial time starts only once
			// the tutorial HUD is bound.
			battleContext.battleTimeMultiplier.Unpause();
		}
	}

	private void OnPlayerNotFound(string playerId, string battleId)
	{
		var title = localisationRepository.GetTranslation("PlayerMissing_Title");
		var message = localisationRepository.GetTranslation("PlayerMissing_Message");
		var buttonTitle = localisationRepository.GetTranslation("OK_Default");

		MNPopupHelper.ShowMNPopup(title, message, buttonTitle, new MNPopup.MNPopupAction(() =>
		{
			// Pressing the popup button ends the session with true and then returns to the main
			// dialog.
			gameContainer.EndCurrentBattleSession(true);
			rootUI.ShowMainDialog(true); 
		}));
	}

	public void EndBattle(int endTick)
	{
		// The flag makes ShowMatchOver run at most once per battle, even if EndBattle is called
		// repeatedly.
		if (!battleModel.isBattleResultDialogShown)
		{
			battleModel.isBattleResultDialogShown = true;
			battleContext.battleUIService.ShowMatchOver();
		}
	}

	public void LeaveBattle(bool clearBattleCache)
	{
		// For Unity objects, Equals(null) is also true once the object is destroyed, so
		// already-destroyed objects are skipped as well as null references.
		if (debugBattleConsole != null && !debugBattleConsole.Equals(null))
		    debugBattleConsole.Destroy();

        if (battleHud != null && !battleHud.Equals(null))
		    battleHud.Close();

        if (battleContext.tutorialBattleHud != null && !battleContext.tutorialBattleHud.Equals(null))
		    battleContext.tutorialBattleHud.Close();

        if (gameRpcService != null && !gameRpcService.Equals(null))
		    gameRpcService.SwitchOffSilentMode();

        // Unity carries out Destroy at the end of the frame, so the cache clearing below still
        // runs on this component.
        if(!this.Equals(null) && gameObject != null && !this.gameObject.Equals(null))
		    Destroy(gameObject);

		if(clearBattleCache)
			gameContainer.ClearBattleCache();
	}

    public void HideBattleHub()
    {
		if(battleHud)
			battleHud.Hide();
    }

    public BattleRecordingRepository GetBattleRecordingRepository()
	{
		return battleRecordingRepository;
	}

	public snake.model.BattleRecordingTO GetBattleRecording()
	{
		return battleRecordingRepository.battleRecording;
	}

	public BattleRpcService GetBattleRpcService()
	{
		return null;
	}

    public BattleHud GetBattleHud()
    {
		return battleHud;
    }

    // Update is called once per frame
    private void Update()
	{
		// Frame time is scaled and converted to ms, then truncated to int: 0.0166 s at multiplier
		// 2 adds 33 ms. clockTime is created only after battleContext is set, so this check also
		// guards the context.
		if (clockTime != null)
		{
			clockTime.time += (int)(Time.deltaTime * battleContext.battleTimeMultiplier.GetTimeMultiplier() * 1000);
		}
	}
}
