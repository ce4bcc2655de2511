/*
 * Runs a multiplayer battle on this device in two phases. StartBattleManager, a coroutine, wires
 * the battle network client, the event batchers, the recording and the model into the
 * BattleContext, then builds the world. After that it either starts a rejoined battle at once or
 * sends BattleReadyCommand and waits. StartPreparedBattle adds the events the server reports
 * missing, shows the HUD, and lets the simulator catch up with the server time and keep ticking.
 * EndBattle and LeaveBattle wind the session down, and OnDestroy closes the simulator and the
 * network client.
 */
using System.Collections;
using System.Collections.Generic;
using common;
using snake.game.proto;
using snake.model;
using snake.model.events;
using UnityEngine;

/// <summary>
/// Multiplayer battle session: every player's device builds the same battle and simulates it,
/// while the battle server (through the context's BattleRpcService) relays the players' events and
/// ends the battle. The clock is the server time.
/// </summary>
public class BattleManager : MonoBehaviour, BattleSession
{
	private GlobalContext globalContext;
	private RootUI rootUI;
	private UserProfile localPlayer;
	private EnvBuildConfig buildConfig;
	private GameContainer gameContainer;
	private GameRpcService gameRpcService;

	private BattleContext battleContext;
	private BattleModel battleModel;
	private IBattleWorld battleWorld;
	private BattleSimulator battleSimulator;
	private BattleRecordingRepository battleRecordingRepository;
	private BattleRpcServiceManager rpcServiceManager;
	private BattleRpcService battleRpcService;
	private BattleHud battleHud;

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		rootUI = globalContext.GetRootUI();
		localPlayer = globalContext.GetLocalPlayer();
		buildConfig = globalContext.buildConfig;
		gameContainer = globalContext.GetGameContainer();
		gameRpcService = globalContext.GetGameRpcService();
	}

	void OnDestroy()
	{
		// Both objects are created partway through starting, so either one may still be null if
		// this object is destroyed early.
		if (battleSimulator != null)
			battleSimulator.Close();

		if (rpcServiceManager != null)
			rpcServiceManager.Close();
	}

	/// <summary>
	/// Connects to the battle server, builds the model and the world, then tells the game server
	/// this player is ready; the start time comes back as a BattleStarted notification
	/// (StartPreparedBattle). A rejoined battle (its progress past tick 0) starts at once.
	/// </summary>
	public IEnumerator StartBattleManager(BattleData battleData, BattleContext bc, BattleStartListener battleStartListener)
	{
		battleContext = bc;
		battleContext.gameObject.transform.SetParent(gameObject.transform);
		battleContext.BindBattleSession(this);
		battleContext.BindServerTime(globalContext.serverTime);

		BattleNetworkConfig netConfig = buildConfig.battleNetConfig;
		// isTcp picks the transport. Both managers are used below through the
		// BattleRpcServiceManager type.
		if (netConfig.isTcp)
			rpcServiceManager = gameObject.AddComponent<BattleRpcServiceTcpManager>();
		else
			rpcServiceManager = gameObject.AddComponent<BattleRpcServiceUdpManager>();
		rpcServiceManager.Init(netConfig, globalContext.ticketService, globalContext.serverTime);
		rpcServiceManager.RegisterRpcStateUpdateListener(new RpcStateUpdateListener());
		rpcServiceManager.StartService(globalContext.gameRpcServiceConfig);

		battleRpcService = new BattleRpcService(battleContext, rpcServiceManager, buildConfig, globalContext.ticketService);
		battleRpcService.OnLeaveBattle = () => gameContainer.EndCurrentBattleSession(true);
		// Server pushes go straight to the battle RPC service, which is bound to the context
		// before the batchers that wrap it.
		rpcServiceManager.RegisterServerPushReceiver(battleRpcService.OnRpcResponded);
		battleContext.BindBattleRpcService(battleRpcService);
		BattleEventBatcher battleEventBatcher = new BattleEventBatcher(battleRpcService);
		battleEventBatcher.sendingFailureAction = OnSendingFailure;
		battleContext.BindBattleEventBatcher(battleEventBatcher);
		battleContext.BindMissingEventBatcher(new MissingEventBatcher(battleRpcService));

		if (battleStartListener != null)
			battleStartListener.OnNextStep(BattleStartListener.BattleStartSteps.RpcServiceCreated);

		BattleTO battleTO = battleData.initBattle;
		battleRecordingRepository = new BattleRecordingRepository();
		battleRecordingRepository.RecordLocalPlayer(localPlayer.playerId);
		battleRecordingRepository.RecordInitBattle(battleTO);
		battleRecordingRepository.RecordGameConfig(battleData.battleConfigHandler.config);

		// Saved progress at tick 0 counts as a fresh start, so such a battle still goes through
		// the ready handshake.
		bool rejoined = battleData.progress != null && battleData.progress.tickNum > 0;
		if (rejoined)
		{
			battleTO.progress = battleData.progress;
		}

		battleModel = new BattleModel(battleTO, battleData.battleConfigHandler, localPlayer.playerId, globalContext.battleInitializerHelper, buildConfig.quadTreeDefaultCapacity);
		// Every event the model takes in is also recorded, next to the local player, the init
		// battle and the config already stored.
		battleModel.OnReceivedBattleEvent = battleRecordingRepository.RecordEvent;
		// The generator is seeded from the battle's randomSeed before the world is built and
		// before any tick runs.
		battleContext.battleRepositoryFactory.randomNumberGenerator.Seed((uint)battleModel.battle.progress.randomSeed);
		battleContext.BindBattleModel(battleModel);

		if (battleStartListener != null)
			battleStartListener.OnNextStep(BattleStartListener.BattleStartSteps.ModelCreated);

		battleWorld = gameObject.AddComponent<BattleWorld>();
		battleWorld.InitDependencies(battleContext);
		IEnumerator taskStartBattle = battleWorld.StartBattle(battleModel);
		// Stepping the inner enumerator and yielding each Current runs the world's setup inside
		// this coroutine, frame by frame.
		while (taskStartBattle.MoveNext())
		{
			yield return taskStartBattle.Current;
		}

		if (battleStartListener != null)
			battleStartListener.OnNextStep(BattleStartListener.BattleStartSteps.WorldCreated);

		if (rejoined)
		{
			// A rejoined battle reuses its stored start time instead of waiting for the server's
			// notice.
			StartPreparedBattle(battleTO.initSettings.startTime);
			yield break;
		}

		BattleReadyCommand readyCommand = new BattleReadyCommand(battleTO.initSettings.battleId, new BattlePingStatsTO());
		gameRpcService.ExecuteCmd(readyCommand);

		if (battleStartListener != null)
			battleStartListener.OnNextStep(BattleStartListener.BattleStartSteps.ReadyCommandSent);
	}

	/// <summary>
	/// The events a rejoining player missed, taken in before the battle goes on.
	/// </summary>
	public void AddEventsBeforeRejoin(List<BattleEvent> receivedEvents)
	{
		foreach (BattleEvent battleEvent in receivedEvents)
		{
			battleModel.AddBattleEventBeforeRejoin(battleEvent);
		}
	}

	/// <summary>
	/// The battle server confirms the start and hands over the events sent meanwhile; the
	/// simulator then catches up with the start time and keeps ticking.
	/// </summary>
	public void StartPreparedBattle(long startTime)
	{
		// In silent mode the backend stops its periodic polls during the battle. LeaveBattle
		// switches silent mode off again.
		gameRpcService.SwitchOnSilentMode();
		battleModel.battle.initSettings.startTime = startTime;

		// The model's current event sequence id goes to the server. The callback's missing events
		// are added before the stage turns to BattleStarted.
		battleRpcService.StartBattle(battleModel.GetCurrentEventSeqId(), (serverTimestamp, responseTime, missingEvents) =>
		{
			foreach (BattleEvent missingEvent in missingEvents)
			{
				battleModel.AddBattleEvent(missingEvent);
			}
			battleModel.battleStage = BattleStage.BattleStarted;

			battleHud = rootUI.ShowBattleDialog<BattleHud>("UI/BattleHud/BattleHud", battleContext);
			battleContext.BindBattleHud(battleHud);
			battleHud.Init(battleModel.battle.initSettings.durationInTicks, false, () => { });

			battleSimulator = new BattleSimulator(globalContext.serverTime, battleContext.battleRepositoryFactory, battleContext.missingEventBatcher);
			// This brings the model up to the current server time before the world starts
			// updating, so a late start or a rejoin catches up first.
			battleSimulator.TickToTime(globalContext.serverTime.GetCurrentTimeLongMs(), battleModel);
			// Action events produced during catch-up are dropped and replaced by a single
			// ResyncViewEvent, so the view redraws from the model state instead of playing each
			// one.
			battleModel.actionEvents.Clear();
			battleModel.actionEvents.Enqueue(new ResyncViewEvent());
			battleWorld.StartUpdate();
			// The tick routine runs on the battle context's coroutine host, not on this object.
			battleContext.StartCoroutine(battleSimulator.Tick_Routine(battleModel));
		});
	}

	private void OnSendingFailure()
	{
		if (battleHud != null)
		{
			battleHud.SignalBadConnection();
		}
	}

	public BattleHud GetBattleHud()
	{
		return battleHud;
	}

	/// <summary>
	/// The battle server decides the result; it is shown when the end battle reply comes.
	/// </summary>
	public void EndBattle(int endTick)
	{
		// The flag makes only the first call send EndBattle to the server. Later calls do nothing.
		if (!battleModel.isBattleResultDialogShown)
		{
			battleModel.isBattleResultDialogShown = true;
			battleRpcService.EndBattle(endTick);
		}
	}

	public void LeaveBattle(bool clearBattleCache)
	{
		// The Equals(null) checks also catch Unity objects that are already destroyed, which
		// compare equal to null while the C# reference is still set.
		if (battleHud != null && !battleHud.Equals(null))
			battleHud.Close();

		if (gameRpcService != null && !gameRpcService.Equals(null))
			gameRpcService.SwitchOffSilentMode();

		if (battleRpcService != null)
			battleRpcService.TerminateBattle();

		if (!this.Equals(null) && gameObject != null)
			Destroy(gameObject);

		// The battle cache is cleared after this object is scheduled for destruction, and only on
		// request.
		if (clearBattleCache)
			gameContainer.ClearBattleCache();
	}

	public void HideBattleHub()
	{
		if (battleHud)
			battleHud.Hide();
	}

	public BattleRecordingRepository GetBattleRecordingRepository()
	{
		return battleRecordingRepository;
	}

	public BattleRecordingTO GetBattleRecording()
	{
		return battleRecordingRepository.battleRecording;
	}

	public BattleRpcService GetBattleRpcService()
	{
		return battleRpcService;
	}
}
