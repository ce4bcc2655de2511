using System.Collections.Generic;
using snake.game.model;

/// <summary>
/// The player's progress rules and the backend requests they make. Minimal for now: only what
/// GlobalContext makes it with and what every backend reply needs (the player infos the player's
/// chats and notifications refer to); the rest is still to be written.
/// </summary>
public class GameLogicHandler
{
	private GlobalContext globalContext;
	private bool updatingPlayerInfoCache;

	public GameLogicHandler(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	/// <summary>
	/// Asks the server for the infos of these players and caches them in the local profile. While
	/// one such request is on its way, others are not sent: its reply still lists the ids as
	/// missing until it is cached.
	/// </summary>
	public void UpdatePlayerInfoCache(List<string> playerIds)
	{
		if (updatingPlayerInfoCache)
		{
			return;
		}
		updatingPlayerInfoCache = true;
		UserProfile localPlayer = globalContext.GetLocalPlayer();
		GetPlayerInfosCommand cmd = new GetPlayerInfosCommand(playerIds);
		cmd.OnResponded = (List<PlayerInfoTO> playerInfos, List<string> invalidPlayerIds) =>
		{
			updatingPlayerInfoCache = false;
			localPlayer.CachePlayerInfos(playerInfos, invalidPlayerIds);
		};
		cmd.OnRequestFailure = (sharedlibs.rpc.RpcResponse response) =>
		{
			updatingPlayerInfoCache = false;
		};
		globalContext.GetGameRpcService().ExecuteCmd(cmd);
	}
}
