using System.Collections.Generic;
using common;
using protobuf;
using snake.model.events;
using snake.proto;

/// <summary>
/// Adds the fetched missing events to the battle model.
/// </summary>
public class GetMissingEventCommandHandler : AbstractCommandHandler
{
    public override void OnCommandResponded(int fromPlayerId, byte[] reqPayload, byte[] respPayload)
    {
        ReqGetMissingEvent req = MessageReader.MergeFrom(new ReqGetMissingEvent(), reqPayload);
        RespGetMissingEvent resp = MessageReader.MergeFrom(new RespGetMissingEvent(), respPayload);
        OnCommandResponded(fromPlayerId, req.eventKey, resp.battleEvent);
    }

    public void OnCommandResponded(int mappedPlayerId, List<EventKey> keys, List<BattleEvent> events)
    {
        foreach (BattleEvent battleEvent in events)
        {
            battleContext.battleModel.AddBattleEvent(battleEvent);
        }
    }

    /// <summary>
    /// The keys stay in the model's missed events, so they are asked for again.
    /// </summary>
    public void OnFailedProcessRequest(int mappedPlayerId, List<EventKey> keys)
    {
        FPLogger.Warn("failed to get " + keys.Count + " missing events of player " + mappedPlayerId);
    }
}
