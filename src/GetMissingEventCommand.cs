/*
 * Builds its request once, from the given event keys. Each PrepareBattleRpcRequest call serializes
 * that request into the battle request as a GetEvent payload and returns the same request object.
 */
using System.Collections.Generic;
using snake.model.events;
using snake.proto;

/// <summary>
/// Asks the battle server for the events with the given keys.
/// </summary>
public class GetMissingEventCommand : InBattleCommand
{
    private ReqGetMissingEvent req;

    public GetMissingEventCommand(List<EventKey> keys)
    {
        req = new ReqGetMissingEvent();
        req.eventKey.AddRange(keys);
    }

    public override int RpcType()
    {
        return BattleRpcType.GetMissingEvents;
    }

    public override BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest)
    {
        battleRpcRequest.reqType = BattleRequestType.GetEvent;
        battleRpcRequest.reqPayload = protobuf.MessageWriter.ToBytes(req);
        return battleRpcRequest;
    }
}
