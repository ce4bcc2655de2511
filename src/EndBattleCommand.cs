using snake.proto;

/// <summary>
/// Tells the battle server the battle ended at the given tick.
/// </summary>
public class EndBattleCommand : InBattleCommand
{
    private ReqEndBattle req;

    public EndBattleCommand(int currentTick)
    {
        req = new ReqEndBattle();
        req.currentTick = currentTick;
    }

    public override int RpcType()
    {
        return BattleRpcType.EndBattle;
    }

    public override BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest)
    {
        battleRpcRequest.reqType = BattleRequestType.EndBattle;
        battleRpcRequest.reqPayload = protobuf.MessageWriter.ToBytes(req);
        return battleRpcRequest;
    }
}
