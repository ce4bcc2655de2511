using protobuf;
using snake.proto;

/// <summary>
/// Shows the respawn time of a snake whose kill the battle server confirmed.
/// </summary>
public class ConfirmSnakeKilledCommandHandler : AbstractCommandHandler
{
    public override void OnCommandResponded(int fromPlayerId, byte[] reqPayload, byte[] respPayload)
    {
        ReqConfirmSnakeKilled req = MessageReader.MergeFrom(new ReqConfirmSnakeKilled(), reqPayload);
        OnCommandResponded(fromPlayerId, req.snakeId, req.killedByMappedPlayerId, req.respawnTick);
    }

    public void OnCommandResponded(int playerId, int snakeId, int killedByMappedPlayerId, long tickNum)
    {
        battleContext.battleUIService.ShowSnakeRespawnTime(killedByMappedPlayerId, playerId);
    }
}
