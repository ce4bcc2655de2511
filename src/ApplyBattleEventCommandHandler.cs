using System;
using System.Collections.Generic;
using protobuf;
using snake.model.events;
using snake.proto;

/// <summary>
/// Adds a player's events to the battle model, marking those the server rejected.
/// </summary>
public class ApplyBattleEventCommandHandler : AbstractCommandHandler
{
    public Action OnResponseStatusBad;

    public override void OnCommandResponded(int fromPlayerId, byte[] reqPayload, byte[] respPayload)
    {
        ReqApplyBattleEvent req = MessageReader.MergeFrom(new ReqApplyBattleEvent(), reqPayload);
        OnCommandResponded(fromPlayerId, req.events, respPayload);
    }

    public void OnCommandResponded(int fromPlayerId, List<BattleEvent> events, byte[] respPayload)
    {
        RespApplyBattleEvent resp = new RespApplyBattleEvent();
        if (respPayload != null && respPayload.Length > 0)
        {
            resp = MessageReader.MergeFrom(resp, respPayload);
        }
        for (int i = 0; i < events.Count; i++)
        {
            BattleEvent battleEvent = events[i];
            if (i < resp.rejected.Count && resp.rejected[i])
            {
                battleEvent.rejected = true;
            }
            // false: the event is older than every snapshot kept, the battle can't take it in.
            if (!battleContext.battleModel.AddBattleEvent(battleEvent) && OnResponseStatusBad != null)
            {
                OnResponseStatusBad();
            }
        }
    }
}
