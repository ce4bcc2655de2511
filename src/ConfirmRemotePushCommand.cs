/*
 * Builds the acknowledgement of a relayed push. The constructor fills the request with the
 * sender's player id and the answered push's id. PrepareBattleRpcRequest sets the request type and
 * writes that message into the payload as bytes.
 */
using snake.proto;

/// <summary>
/// Acknowledges a push the battle server relayed from another player.
/// </summary>
public class ConfirmRemotePushCommand : InBattleCommand
{
    private ReqConfirmRemotePush req;

    public ConfirmRemotePushCommand(int fromPlayerId, int responseId)
    {
        req = new ReqConfirmRemotePush();
        req.fromPlayerId = fromPlayerId;
        // The responseId argument is stored as requestId.
        req.requestId = responseId;
    }

    public override int RpcType()
    {
        return BattleRpcType.ConfirmRemotePush;
    }

    public override BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest)
    {
        battleRpcRequest.reqType = BattleRequestType.ConfirmRemotePush;
        battleRpcRequest.reqPayload = protobuf.MessageWriter.ToBytes(req);
        return battleRpcRequest;
    }
}
