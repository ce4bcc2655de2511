/*
 * Makes a battle ping: its RPC type is Ping, and its request payload is the field ReqPing written
 * out as bytes.
 */
using snake.proto;

/// <summary>
/// Measures the round trip to the battle server.
/// </summary>
public class BattlePingCommand : AbstractBattleCommand
{
    private ReqPing req = new ReqPing();

    public override int RpcType()
    {
        return BattleRpcType.Ping;
    }

    /// <summary>
    /// Sets the type and payload on the request it is given, then returns that same object.
    /// </summary>
    public override BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest)
    {
        battleRpcRequest.reqType = BattleRequestType.Ping;
        battleRpcRequest.reqPayload = protobuf.MessageWriter.ToBytes(req);
        return battleRpcRequest;
    }
}
