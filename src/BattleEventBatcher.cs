using System;
using System.Collections.Generic;
using snake.model.events;

/// <summary>
/// Sends the local player's battle events to the battle server. An event is sent when it is
/// batched (its tick already lies a batch of ticks ahead); a send the server refuses calls
/// sendingFailureAction.
/// </summary>
public class BattleEventBatcher
{
	private readonly BattleRpcService battleRpcService;

	public Action sendingFailureAction;

	public BattleEventBatcher(BattleRpcService battleRpcService)
	{
		this.battleRpcService = battleRpcService;
		battleRpcService.OnResponseStatusBad = OnSendingFailure;
	}

	public void BatchEvent(BattleEvent battleEvent)
	{
		List<BattleEvent> batch = new List<BattleEvent>();
		batch.Add(battleEvent);
		battleRpcService.ApplyBattleEvents(battleEvent.eventKey.mappedPlayerId, batch);
	}

	private void OnSendingFailure()
	{
		if (sendingFailureAction != null)
		{
			sendingFailureAction();
		}
	}
}
