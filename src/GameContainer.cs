using System;
using System.Collections;
using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;
using snake.game.proto;
using snake.model;
using UnityEngine;

/// <summary>
/// Holds what runs for the whole game beside the screens: the backend service (online or mock,
/// started at login and handed to GlobalContext) and the battle session of the moment: one session at a time
/// (single-player battle, multiplayer battle or replay), each on its own game object under the container, with its
/// own BattleContext.
/// </summary>
public class GameContainer : MonoBehaviour
{
	private GlobalContext globalContext;
	private GameObject gameNet;

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	/// <summary>
	/// Starts the online backend; the caller starts its service (BackendRpcService.StartService).
	/// </summary>
	public BackendRpcService StartGameNet()
	{
		BackendRpcService backendRpcService = CreateGameNet().AddComponent<BackendRpcService>();
		backendRpcService.InitDependencies(globalContext);
		globalContext.BindGameRpcService(backendRpcService);
		return backendRpcService;
	}

	/// <summary>
	/// Starts the offline backend, which answers every command on the device.
	/// </summary>
	public void StartMockGameNet()
	{
#if MOCK_BACKEND
		MockGameRpcService mockGameRpcService = CreateGameNet().AddComponent<MockGameRpcService>();
		mockGameRpcService.InitDependencies(globalContext);
		globalContext.BindGameRpcService(mockGameRpcService);
#endif
	}

	/// <summary>
	/// A backend started again (a reload) replaces the one before, which is disconnected.
	/// </summary>
	private GameObject CreateGameNet()
	{
		if (gameNet != null)
		{
			GameRpcService oldService = gameNet.GetComponent<GameRpcService>();
			if (oldService != null)
			{
				oldService.Disconnect();
			}
			Destroy(gameNet);
		}
		gameNet = new GameObject("GameNet");
		gameNet.transform.SetParent(transform, false);
		return gameNet;
	}

	/// <summary>
	/// A battle built on the device tells its start time the way the server does, as a
	/// BattleStarted notification to the notification listeners (the waiting dialog starts it).
	/// </summary>
	public void SendBattleStartNotification(long startTime)
	{
		NotificationTO notification = new NotificationTO();
		notification.notificationType = NotificationType.BattleStarted;
		notification.battleStartNotificationTO = new BattleStartNotificationTO();
		notification.battleStartNotificationTO.startTime = startTime;
		globalContext.notificationRepository.OnReceived(notification);
	}

	/// <summary>
	/// Drops what the last battle loaded (its hero prefabs and unused assets).
	/// </summary>
	public void ClearBattleCache()
	{
		globalContext.heroPrefabPool.Clear();
		Resources.UnloadUnusedAssets();
	}

	private BattleSession currentBattleSession;

	public BattleSession GetCurrentBattleSession()
	{
		return currentBattleSession;
	}

	/// <summary>
	/// Builds the battle of the selected map level on the device (the participants' bots included)
	/// and prepares its world; the session reports its start time through
	/// SendBattleStartNotification.
	/// </summary>
	public IEnumerator CreateSinglePlayerBattleSession(string battleId, uint seed, List<BattleParticipantTO> participants, BattleStartListener listener)
	{
		EndCurrentBattleSession(false);

		UserProfile localPlayer = globalContext.GetLocalPlayer();
		GameConfig config = globalContext.gameConfigHandler.config;
		MapLevelTemplate mapLevelTemplate = config.GetMapLevelById(localPlayer.player.battle.selectedMapLevelTemplateId);

		BattleSinglePlayerManager manager = new GameObject("BattleSinglePlayerManager").AddComponent<BattleSinglePlayerManager>();
		manager.transform.SetParent(transform, false);
		manager.InitDependencies(globalContext);
		currentBattleSession = manager;

		BattleContext battleContext = GameContext.Create<BattleContext>("BattleContext", globalContext, null);
		BattleConfigHandler battleConfigHandler = battleContext.battleRepositoryFactory.battleConfigHandler;
		battleConfigHandler.config = config;

		BattleData battleData = new BattleData();
		battleData.battleConfigHandler = battleConfigHandler;
		battleData.initBattle = battleContext.battleRepositoryFactory.battleCreationService.CreateNewBattle(battleId,
			localPlayer.player.battle.selectedWorldMapNodeId, seed, participants, mapLevelTemplate, globalContext.gameConfigHandler.GetVersion(), false);

		IEnumerator task = manager.StartBattleManager(battleData, battleContext, listener);
		while (task.MoveNext())
		{
			yield return task.Current;
		}
	}

	/// <summary>
	/// Builds a multiplayer battle on the device as every participant's device does (same id,
	/// seed, participants and config), and joins it on the battle server.
	/// </summary>
	public IEnumerator CreateBattleSession(string battleId, uint seed, ConfigInfo battleConfigInfo, List<BattleParticipantTO> participants, BattleStartListener listener, bool isFriendlyBattle)
	{
		EndCurrentBattleSession(false);

		UserProfile localPlayer = globalContext.GetLocalPlayer();
		BattleManager manager = CreateBattleManager();
		BattleContext battleContext = GameContext.Create<BattleContext>("BattleContext", globalContext, null);
		BattleConfigHandler battleConfigHandler = battleContext.battleRepositoryFactory.battleConfigHandler;
		battleConfigHandler.config = globalContext.gameConfigHandler.config;

		BattleData battleData = new BattleData();
		battleData.battleConfigHandler = battleConfigHandler;
		battleData.initBattle = battleContext.battleRepositoryFactory.battleCreationService.CreateNewBattle(battleId,
			localPlayer.player.battle.selectedWorldMapNodeId, seed, participants,
			battleConfigHandler.config.GetMapLevelById(localPlayer.player.battle.selectedMapLevelTemplateId), battleConfigInfo, isFriendlyBattle);

		IEnumerator task = manager.StartBattleManager(battleData, battleContext, listener);
		while (task.MoveNext())
		{
			yield return task.Current;
		}
	}

	/// <summary>
	/// Asks the game server for the battle of the ticket; a battle still running is joined again
	/// where it is. onResponded gets the server's answer either way.
	/// </summary>
	public void RejoinBattleSession(string battleTicket, Action<GetBattleRespStatus> onResponded)
	{
		GetBattleCommand cmd = new GetBattleCommand(battleTicket);
		cmd.OnResponded = resp =>
		{
			if (resp.status == GetBattleRespStatus.BattleStarted)
			{
				StartCoroutine(RejoinBattleRoutine(resp));
			}
			onResponded(resp.status);
		};
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}

	private IEnumerator RejoinBattleRoutine(RespGetBattle resp)
	{
		EndCurrentBattleSession(false);

		PlayerBattleTO playerBattle = globalContext.GetLocalPlayer().player.battle;
		if (playerBattle.battleHost != null)
		{
			globalContext.buildConfig.battleNetConfig.host = playerBattle.battleHost;
		}
		if (playerBattle.battlePort > 0)
		{
			globalContext.buildConfig.battleNetConfig.port = playerBattle.battlePort;
		}

		BattleManager manager = CreateBattleManager();
		BattleContext battleContext = GameContext.Create<BattleContext>("BattleContext", globalContext, null);
		BattleConfigHandler battleConfigHandler = battleContext.battleRepositoryFactory.battleConfigHandler;
		battleConfigHandler.config = globalContext.gameConfigHandler.config;

		BattleData battleData = new BattleData();
		battleData.battleConfigHandler = battleConfigHandler;
		battleData.initBattle = resp.initialBattle;
		battleData.progress = resp.progress;

		IEnumerator task = manager.StartBattleManager(battleData, battleContext, null);
		while (task.MoveNext())
		{
			yield return task.Current;
		}
		manager.AddEventsBeforeRejoin(resp.receivedEvents);
	}

	private BattleManager CreateBattleManager()
	{
		BattleManager manager = new GameObject("BattleManager").AddComponent<BattleManager>();
		manager.transform.SetParent(transform, false);
		manager.InitDependencies(globalContext);
		currentBattleSession = manager;
		return manager;
	}

	public void StartPreparedBattleSession(long startTime)
	{
		if (currentBattleSession != null)
		{
			currentBattleSession.StartPreparedBattle(startTime);
		}
	}

	/// <summary>
	/// Plays a recorded battle; onStarted (may be null) runs once the replay world is up.
	/// </summary>
	public void StartBattleReplay(BattleRecordingTO recording, bool withReverting, bool postBattleReplay, int tickToNum, Action onStarted = null)
	{
		EndCurrentBattleSession(false);

		BattleReplayManager manager = new GameObject("BattleReplayManager").AddComponent<BattleReplayManager>();
		manager.transform.SetParent(transform, false);
		manager.InitDependencies(globalContext);
		currentBattleSession = manager;
		StartCoroutine(StartBattleReplayRoutine(manager, recording, withReverting, postBattleReplay, tickToNum, onStarted));
	}

	private IEnumerator StartBattleReplayRoutine(BattleReplayManager manager, BattleRecordingTO recording, bool withReverting, bool postBattleReplay, int tickToNum, Action onStarted)
	{
		IEnumerator task = manager.StartBattleWorld(recording, withReverting, postBattleReplay, tickToNum);
		while (task.MoveNext())
		{
			yield return task.Current;
		}
		if (onStarted != null)
		{
			onStarted();
		}
	}

	/// <summary>
	/// Leaves the current session, if any (ending with none is allowed: several screens end it on
	/// their way out).
	/// </summary>
	public void EndCurrentBattleSession(bool clearBattleCache)
	{
		BattleSession session = currentBattleSession;
		currentBattleSession = null;
		if (session != null)
		{
			session.LeaveBattle(clearBattleCache);
		}
	}
}
