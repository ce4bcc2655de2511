/// <summary>
/// Shows the match over once the battle server says the battle has ended.
/// </summary>
public class EndBattleCommandHandler : AbstractCommandHandler
{
    public override void OnCommandResponded(int fromPlayerId, byte[] reqPayload, byte[] respPayload)
    {
        bool ended = true;
        if (respPayload != null && respPayload.Length > 0)
        {
            ended = protobuf.MessageReader.MergeFrom(new snake.proto.RespEndBattle(), respPayload).ended;
        }
        OnCommandResponded(ended);
    }

    public void OnCommandResponded(bool ended)
    {
        if (ended)
        {
            battleContext.battleUIService.ShowMatchOver();
        }
    }
}
