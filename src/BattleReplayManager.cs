/*
 * Replays a recorded battle offline. StartBattleWorld keeps the recording, builds a BattleContext
 * under this object with a SimulatedTime clock and the recorded config, then
 * OnStartBattleResponded creates the model, a fresh recording repository, an RPC service on an
 * offline manager, the replay world, the HUD and the tick coroutine. Update advances the clock by
 * frame time times the battle time multiplier, and the simulator ticks up to whatever tick that
 * clock has reached. Recorded events reach the model either all before ticking or tick by tick
 * through TickEvent, depending on withReverting.
 */
using System.Collections;
using System.Collections.Generic;
using common;
using snake.model;
using UnityEngine;

public class BattleReplayManager : MonoBehaviour, BattleSession
{
    private GlobalContext globalContext;
    private RootUI rootUI;
    public bool isPostBattleReplay { get; private set; }

    private ServerTime serverTime;
    private EnvBuildConfig buildConfig;
    private BattleInitializerHelper battleInitializerHelper;

    public void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        this.rootUI = globalContext.GetRootUI();
        this.gameContainer = globalContext.GetGameContainer();
        this.serverTime = globalContext.serverTime;
        this.buildConfig = globalContext.buildConfig;
        this.battleInitializerHelper = globalContext.battleInitializerHelper;
    }

    private GameContainer gameContainer;
    private BattleRecordingRepository battleRecordingRepository;
    private BattleConfigHandler battleConfigHandler;

    private BattleContext battleContext;
    private BattleModel battleModel;
    private BattleReplayWorld battleWorld;
    private BattleSimulator battleSimulator;
    private BattleHud battleHud;
    private UserProfile localPlayer;
    public BattleRecordingTO recording;

    bool withReverting;

    SimulatedTime clockTime;

    BattleRecordingTO originalRecordingBackup;
    BattleRpcService battleRpcService;

    public IEnumerator StartBattleWorld(BattleRecordingTO recording, bool withReverting, bool postBattleReplay = false, int tickToNum = 0)
    {
        this.recording = recording;
        // GetBattleRecording hands out this clone rather than the recording field, whose battleTO
        // result is overwritten below.
        this.originalRecordingBackup = this.recording.Clone();
        this.withReverting = withReverting;
        this.isPostBattleReplay = postBattleReplay;
        // Only the mapped id of the init entry matching the recording's player is kept.
        spectatingMappedPlayerId = battleInitializerHelper.GetInitPlayer(recording.playerId, recording.battleTO.initSettings.players).mappedPlayerId;

        // PreContextBinding reads this.recording, so the field must be assigned before this call.
        battleContext = GameContext.Create<BattleContext>("BattleContext", globalContext, PreContextBinding);
        battleContext.gameObject.transform.SetParent(gameObject.transform);
        battleContext.BindBattleSession(this);

        clockTime = new SimulatedTime();
        // The replay clock starts at the current server time; after this only Update, MoveOneTick
        // and ReplayToTick move it.
        clockTime.time = serverTime.GetCurrentTimeLongMs();
        battleContext.BindServerTime(clockTime);

        battleConfigHandler = battleContext.battleRepositoryFactory.battleConfigHandler;
        battleConfigHandler.config = recording.gameConfig;
        battleWorld = gameObject.AddComponent<BattleReplayWorld>();

        // bindings done

        battleWorld.InitDependencies(battleContext, this);

        recording.battleTO.progress.result = recording.battleResult;
        // The inner coroutine is stepped by hand and each yielded value forwarded, so the caller
        // waits exactly as the inner one asks.
        var task = OnStartBattleResponded(recording.battleTO, clockTime.GetCurrentTimeLongMs(), tickToNum);
        while (task.MoveNext())
        {
            yield return task.Current;
        }
    }

    private void PreContextBinding(BattleContext context)
    {
        localPlayer = new UserProfile();
        localPlayer.playerId = recording.playerId;
        context.BindUserProfile(localPlayer);
    }

    IEnumerator OnStartBattleResponded(BattleTO battleTO, long serverTimestamp, int tickToNum)
    {
        // recording part
        battleRecordingRepository = new BattleRecordingRepository();
        battleRecordingRepository.RecordLocalPlayer(recording.playerId);

        // prepare battle and related stuff

        battleModel = new BattleModel(battleTO, battleConfigHandler, localPlayer.playerId, new BattleInitializerHelper(), buildConfig.quadTreeDefaultCapacity);

        battleContext.BindBattleModel(battleModel);

        // recording part
        battleRecordingRepository.RecordInitBattle(battleTO);
        battleRecordingRepository.RecordGameConfig(battleConfigHandler.config);
        battleRecordingRepository.RecordBattleResult(recording.battleResult);
        battleRecordingRepository.RecordBattlePlayerDetails(recording.playerLevel, recording.playerExprPoints);

        // Events the model reports through this hook land in the new repository that
        // GetBattleRecordingRepository exposes.
        battleModel.OnReceivedBattleEvent = battleRecordingRepository.RecordEvent;

        // Without reverting, every recorded event is queued before the first tick; with it,
        // TickEvent adds each tick's events just before that tick runs.
        if (!withReverting)
        {
            foreach (BattleRecordedEvent eachRecord in recording.events)
            {
                battleModel.AddBattleEvent(eachRecord.battleEvent);
            }
        }

        BattleRpcServiceOfflineManager rpcServiceManager = gameObject.AddComponent<BattleRpcServiceOfflineManager>();
        battleRpcService = new BattleRpcService(battleContext, rpcServiceManager, buildConfig, battleContext.globalContext.ticketService);
        battleContext.BindBattleRpcService(battleRpcService);

        var eventBatcher = new BattleEventBatcher(battleRpcService);
        eventBatcher.sendingFailureAction = this.MockSendingFailureAction;
        battleContext.BindBattleEventBatcher(eventBatcher);

        var missingEventBatcher = new MissingEventBatcher(battleRpcService);
        battleContext.BindMissingEventBatcher(missingEventBatcher);

        var taskStartBattle = battleWorld.StartBattle(battleModel, battleConfigHandler, localPlayer);
        while (taskStartBattle.MoveNext()) yield return taskStartBattle.Current;

        // The simulator reads the same clockTime that Update advances, and TickEvent runs before
        // every simulated tick.
        battleSimulator = new BattleSimulator(clockTime, battleContext.battleRepositoryFactory, missingEventBatcher);
        battleSimulator.OnPreTicking = TickEvent;

        BattleInitTO initSettings = battleModel.battle.initSettings;
        // Setting startTime to the clock's current value lines tick 0 up with now, so
        // Tick_Routine's first wait is near zero and (clock - startTime) / interval gives the tick
        // to reach.
        initSettings.startTime = clockTime.GetCurrentTimeLongMs();
        battleModel.battleStage = BattleStage.BattleStarted;

        // Must run before PauseReplay below, which writes to the HUD this creates.
        StartViewSimulator(battleTO);

        // Seeding with the recorded seed before any tick, fast-forward included, makes random
        // results repeat the recording's.
        battleContext.battleRepositoryFactory.randomNumberGenerator.Seed((uint)battleTO.progress.randomSeed);

        if (tickToNum > 0)
        {
            // Fast-forwards synchronously before the tick coroutine starts, then leaves the replay
            // paused on that tick.
            ReplayToTick(tickToNum);
            PauseReplay();
        }

        battleContext.StartCoroutine(battleSimulator.Tick_Routine(battleModel));
    }

    private void ReplayToTick(int tickToNum)
    {
        // Actions queued during the jump are dropped for one ResyncViewEvent, so the view gets a
        // single resync instead of every intermediate action.
        battleSimulator.TickToTickNum(tickToNum, battleModel);
        battleModel.actionEvents.Clear();
        battleModel.actionEvents.Enqueue(new ResyncViewEvent());
        // Keeps TickToTime on the same tick: with a 50 ms interval and tickToNum 200 the clock
        // gains 10000 ms, and (clock - startTime) / 50 gives 200.
        clockTime.time = clockTime.GetCurrentTimeLongMs() + tickToNum * battleModel.tickConstants.tickIntervalMs;
    }

    private void PauseReplay()
    {
        // Update scales the clock's advance by this multiplier; the HUD flag records the paused
        // state.
        battleContext.battleTimeMultiplier.Pause();
        battleHud.isReplayPaused = true;
    }

    public void HideBattleHub()
    {
        if (battleHud)
        {
            battleHud.Hide();
        }
    }

    private void StartViewSimulator(BattleTO battleTO)
    {
        battleHud = rootUI.ShowBattleDialog<BattleHud>("UI/BattleHud/BattleHud", battleContext);
        battleContext.BindBattleHud(battleHud);

        battleHud.OnOneTickClickedEvent = MoveOneTick;

        if (battleTO != null)
        {
            // The HUD callback enqueues a BattleEndEvent at the configured battle length.
            int targetTick = battleTO.initSettings.durationInTicks;
            battleHud.Init(targetTick, true, () => {
                battleModel.actionEvents.Enqueue(new BattleEndEvent(targetTick));
            });
        }

    }

    private void TickEvent(BattleModel tickBattleModel)
    {
        if (withReverting)
        {
            // Picks the recorded events for the tick about to be simulated and adds them first.
            long numOfTick = tickBattleModel.GetCurrentTickNum();
            List<BattleRecordedEvent> events = RecordingHelper.GetEventsAt(recording.events, numOfTick);
            foreach (BattleRecordedEvent eachEvent in events)
            {
                tickBattleModel.AddBattleEvent(eachEvent.battleEvent);
            }
        }
    }

    public void EndBattle(int tickAtEnd)
    {
        // Stage Paused makes Tick_Routine's main loop wait instead of ticking; the view stops
        // updating.
        battleModel.battleStage = BattleStage.Paused;
        battleContext.battleView.shouldUpdate = false;

        // The end is handled locally with a handler told the battle ended; no request is sent.
        EndBattleCommandHandler handler = new EndBattleCommandHandler();
        handler.InitDependencies(battleContext);
        handler.OnCommandResponded(true);
    }

    public void LeaveBattle(bool clearBattleCache)
    {
        if (battleHud != null)
        {
            battleHud.Close();
        }

        if (gameObject != null)
        {
            // Destroying this object also removes the child BattleContext and the
            // BattleReplayWorld component, and OnDestroy closes the simulator.
            Destroy(gameObject);
        }

        if (clearBattleCache)
        {
            gameContainer.ClearBattleCache();
        }
    }

    void Update()
    {
        if (clockTime != null)
        {
            // Example: a 0.02 s frame at multiplier 2 adds 40 ms; the int cast drops fractions, so
            // 16.7 ms becomes 16.
            clockTime.time += (int)(Time.deltaTime * battleContext.battleTimeMultiplier.GetTimeMultiplier() * 1000);
        }
    }

    public void MockSendingFailureAction()
    {
        FPLogger.ErrorCh("replay", 10011, "Don't expect sending failure in replay");
    }

    private void MoveOneTick()
    {
        if (clockTime != null)
        {
            // Uses the config's tick interval; the simulator runs the extra tick on its next frame
            // if the stage is not Paused.
            clockTime.time += battleConfigHandler.config.root.battleConfig.battleTickIntervalMs;
        }
    }

    void OnDestroy()
    {
        if (battleSimulator != null)
        {
            battleSimulator.Close();
        }
    }

    public BattleRecordingRepository GetBattleRecordingRepository()
    {
        return battleRecordingRepository;
    }

    public BattleRecordingTO GetBattleRecording()
    {
        return originalRecordingBackup;
    }

    public void StartPreparedBattle(long startTime)
    {

    }

    public BattleRpcService GetBattleRpcService(){
        return battleRpcService;
    }

    public BattleHud GetBattleHud() {
        return battleHud;
    }

    private GameObject gameNet;

    public int spectatingMappedPlayerId;
}
