using System;
using System.Collections;
using snake.game.model;
using snake.game.proto;

/// <summary>
/// Private rooms (friendly and ranked battles among invited players): creating one (58) or joining
/// one (59) opens the room dialog; the room is then polled and started through updates (62). A
/// lobby notice that concerns the room stores the battle it announces on the local player, where
/// the waiting dialog takes it from, and says whether the battle is ready or the lobby joined.
/// </summary>
public class RoomCreationService
{
	private GameRpcService gameRpcService;
	private GameConfigHandler gameConfigHandler;
	private UserProfile localPlayer;
	private EnvBuildConfig buildConfig;
	private CoroutineRepository coroutineRepository;
	private RootUI rootUI;
	private LocalisationRepository localisationRepository;

	public RoomCreationService(GameRpcService gameRpcService, GameConfigHandler gameConfigHandler, UserProfile localPlayer, EnvBuildConfig buildConfig,
		CoroutineRepository coroutineRepository, RootUI rootUI, LocalisationRepository localisationRepository)
	{
		this.gameRpcService = gameRpcService;
		this.gameConfigHandler = gameConfigHandler;
		this.localPlayer = localPlayer;
		this.buildConfig = buildConfig;
		this.coroutineRepository = coroutineRepository;
		this.rootUI = rootUI;
		this.localisationRepository = localisationRepository;
	}

	/// <summary>
	/// The room dialog opens at once and gets the room when the server has made it, with the local
	/// player as its leader; a failed request closes it again.
	/// </summary>
	public void CreatePrivateRoom(string worldMapNodeId, string battleSlotId, string mapLevelId, PrivateRoomType roomType)
	{
		MatchmakingRoomDialog roomDialog = ShowRoomDialog(roomType, battleSlotId, worldMapNodeId, mapLevelId);

		CreatePrivateRoomCommand cmd = new CreatePrivateRoomCommand(roomType, worldMapNodeId, mapLevelId);
		cmd.OnResponded = (RespCreatePrivateRoom resp) =>
		{
			roomDialog.InitRoom(resp.roomId, localPlayer.playerId);
		};
		cmd.OnRequestFailure = (sharedlibs.rpc.RpcResponse response) =>
		{
			roomDialog.ReturnToMainDialog();
		};
		gameRpcService.ExecuteCmd(cmd);
	}

	/// <summary>
	/// A room that takes the player opens its dialog; a full or missing room tells why.
	/// </summary>
	public void JoinPrivateRoom(string roomId)
	{
		JoinPrivateRoomCommand cmd = new JoinPrivateRoomCommand(roomId);
		cmd.OnResponded = (RespJoinPrivateRoom resp) =>
		{
			if (resp.rejectCode != JoinPrivateRoomRejectCode.NotRejected || resp.privateRoomTO == null)
			{
				ConfirmationPopup popup = rootUI.ShowConfirmationPopup(null);
				popup.InitOKMessage(string.Empty, resp.rejectMessage);
				return;
			}
			PrivateRoomTO room = resp.privateRoomTO;
			MatchmakingRoomDialog roomDialog = ShowRoomDialog(room.privateRoomType, room.battleSlotId, room.worldMapNodeId, room.mapLevelId);
			roomDialog.InitRoom(room.roomId, room.leadPlayerId);
		};
		gameRpcService.ExecuteCmd(cmd);
	}

	public void UpdatePrivateRoom(string roomId, Action onKicked, Action onRoomNoLongerExists, Action<BattleWaitingNotificationTO> updateWaitingList,
		Action onBattleReady, Action onLobbyJoined)
	{
		SendUpdatePrivateRoom(roomId, false, onKicked, onRoomNoLongerExists, updateWaitingList, onBattleReady, onLobbyJoined);
	}

	public void StartBattleFromPrivateRoom(string roomId, Action onKicked, Action onRoomNoLongerExists, Action<BattleWaitingNotificationTO> updateWaitingList,
		Action onBattleReady, Action onLobbyJoined)
	{
		SendUpdatePrivateRoom(roomId, true, onKicked, onRoomNoLongerExists, updateWaitingList, onBattleReady, onLobbyJoined);
	}

	/// <summary>
	/// The local player kicked out of the room ends there; otherwise the battle the notice
	/// announces is stored on the local player, and a ready battle or a joined lobby is reported.
	/// </summary>
	public void HandleLobbyNotification(BattleWaitingNotificationTO notification, Action onKicked, Action onBattleReady, Action onLobbyJoined)
	{
		if (notification == null)
		{
			return;
		}
		if (notification.kickedPlayerId != null && notification.kickedPlayerId == localPlayer.playerId)
		{
			onKicked();
			return;
		}

		PlayerBattleTO battle = localPlayer.player.battle;
		if (notification.battleHost != null)
		{
			battle.battleHost = notification.battleHost;
		}
		if (notification.battlePort > 0)
		{
			battle.battlePort = notification.battlePort;
		}
		if (notification.battleId != null)
		{
			battle.lastBattleId = notification.battleId;
		}
		battle.battleSeed = notification.battleSeed;
		if (notification.configInfo != null)
		{
			battle.lastBattleConfigInfo = notification.configInfo;
		}
		if (notification.participants.Count > 0)
		{
			battle.lastBattleParticipants = notification.participants;
		}

		if (notification.ready)
		{
			onBattleReady();
		}
		else if (notification.joinedBattleLobby)
		{
			onLobbyJoined();
			// Offline, as for the public lobby, a locally built ready notice is pushed to the lobby after a short delay.
			if (!localPlayer.isOnline)
			{
				coroutineRepository.StartCoroutine(SendBattleWaitingNotificationWithReadyFlag());
			}
		}
	}

	private IEnumerator SendBattleWaitingNotificationWithReadyFlag()
	{
		yield return new UnityEngine.WaitForSeconds(0.5f);

		BattleWaitingNotificationTO notification = new FindBattleDialogViewService().CreateBattleWaitingNotificationOffline(localPlayer.player, true);
		rootUI.ShowDialogByDefault<WaitingForPlayersDialog>("UI/BattleWaitingLobby/WaitingforPlayersDialog").UpdateWaiting(notification);
	}

	/// <summary>
	/// A rejected update or one without a lobby notice means the room is gone.
	/// </summary>
	private void SendUpdatePrivateRoom(string roomId, bool startBattle, Action onKicked, Action onRoomNoLongerExists,
		Action<BattleWaitingNotificationTO> updateWaitingList, Action onBattleReady, Action onLobbyJoined)
	{
		UpdatePrivateRoomCommand cmd = new UpdatePrivateRoomCommand(roomId, startBattle);
		cmd.OnResponded = (RespUpdatePrivateRoom resp) =>
		{
			if (resp.rejectCode != JoinPrivateRoomRejectCode.NotRejected || resp.notification == null)
			{
				onRoomNoLongerExists();
				return;
			}
			updateWaitingList(resp.notification);
			HandleLobbyNotification(resp.notification, onKicked, onBattleReady, onLobbyJoined);
		};
		gameRpcService.ExecuteCmd(cmd);
	}

	private MatchmakingRoomDialog ShowRoomDialog(PrivateRoomType roomType, string battleSlotId, string worldMapNodeId, string mapLevelId)
	{
		MatchmakingRoomDialog roomDialog = rootUI.ShowDialogByDefault<MatchmakingRoomDialog>(GameConfigConstants.MatchmakingRoomDialogUI);
		roomDialog.Init(roomType, battleSlotId, worldMapNodeId, mapLevelId);
		return roomDialog;
	}
}
