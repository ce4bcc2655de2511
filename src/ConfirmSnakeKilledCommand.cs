using snake.proto;

/// <summary>
/// Confirms to the battle server that a snake was killed at the given tick.
/// </summary>
public class ConfirmSnakeKilledCommand : InBattleCommand
{
    private ReqConfirmSnakeKilled req;

    public ConfirmSnakeKilledCommand(long tickNum, int snakeId, int killedByMappedPlayerId)
    {
        req = new ReqConfirmSnakeKilled();
        req.respawnTick = tickNum;
        req.snakeId = snakeId;
        req.killedByMappedPlayerId = killedByMappedPlayerId;
    }

    public override int RpcType()
    {
        return BattleRpcType.ConfirmSnakeKilled;
    }

    public override BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest)
    {
        battleRpcRequest.reqType = BattleRequestType.ConfirmSnakeKilled;
        battleRpcRequest.reqPayload = protobuf.MessageWriter.ToBytes(req);
        return battleRpcRequest;
    }
}
