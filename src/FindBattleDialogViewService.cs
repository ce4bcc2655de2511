using System;
using System.Collections.Generic;
using snake.game.model;
using snake.gameconfig;

/// <summary>
/// Builds, without the server, what matchmaking would hand the waiting dialog: the local player as
/// the participant of a single-player battle, and the lobby notice of an offline battle (a new
/// battle id and seed, the local player as the only participant).
/// </summary>
public class FindBattleDialogViewService
{
	public List<BattleParticipantTO> CreateBattleParticipantForSinglePlayer(PlayerTO player)
	{
		return new List<BattleParticipantTO> { player.AsParticipantInBattle(BattleModeType.PvELevel) };
	}

	public BattleWaitingNotificationTO CreateBattleWaitingNotificationOffline(PlayerTO player, bool ready)
	{
		BattleWaitingNotificationTO notification = new BattleWaitingNotificationTO();
		notification.ready = ready;
		notification.battleId = "offline-" + Guid.NewGuid().ToString("N");
		notification.battleSeed = UnityEngine.Random.Range(1, int.MaxValue);
		notification.participants = CreateBattleParticipantForSinglePlayer(player);
		return notification;
	}
}
