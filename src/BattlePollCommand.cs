using snake.proto;

/// <summary>
/// Carries no payload; its replies come back as pushes.
/// </summary>
public class BattlePollCommand : AbstractBattleCommand
{
    public override int RpcType()
    {
        return BattleRpcType.Poll;
    }

    public override BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest)
    {
        battleRpcRequest.reqType = BattleRequestType.Poll;
        return battleRpcRequest;
    }
}
