/*
 * Wraps a list of battle events in a ReqApplyBattleEvent once, when the command is built, and
 * every prepare sends that same payload as an event request.
 */
using System.Collections.Generic;
using snake.model.events;
using snake.proto;

/// <summary>
/// Sends the local player's battle events.
/// </summary>
public class ApplyBattleEventCommand : InBattleCommand
{
    private ReqApplyBattleEvent req;

    public ApplyBattleEventCommand(List<BattleEvent> events)
    {
        // The events are copied into the request, so later changes to the caller's list are not
        // sent.
        req = new ReqApplyBattleEvent();
        req.events.AddRange(events);
    }

    public override int RpcType()
    {
        return BattleRpcType.BattleEvent;
    }

    public override BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest)
    {
        battleRpcRequest.reqType = BattleRequestType.AppleBattleEvent;
        battleRpcRequest.reqPayload = protobuf.MessageWriter.ToBytes(req);
        return battleRpcRequest;
    }
}
