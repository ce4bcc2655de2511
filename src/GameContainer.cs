using snake.game.model;
using UnityEngine;

/// <summary>
/// Holds what runs for the whole game beside the screens: the backend service (online or mock,
/// started at login and handed to GlobalContext) and the battle session of the moment.
/// </summary>
public partial class GameContainer : MonoBehaviour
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
}
