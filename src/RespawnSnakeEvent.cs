/// <summary>
/// A dead snake of a player respawned at the tick.
/// </summary>
public class RespawnSnakeEvent : ActionEvent
{
    private readonly int respawnTickNum;
    private readonly int mappedPlayerId;
    private readonly int snakeId;
    /// <summary>
    /// The mapped player credited with the kill; the HUD gets it as its first argument.
    /// </summary>
    private readonly int killerMappedPlayerId;

    public RespawnSnakeEvent(int respawnTickNum, int mappedPlayerId, int snakeId, int killerMappedPlayerId)
    {
        this.respawnTickNum = respawnTickNum;
        this.mappedPlayerId = mappedPlayerId;
        this.snakeId = snakeId;
        this.killerMappedPlayerId = killerMappedPlayerId;
    }

    public override void DoView()
    {
        BattleHud battleHud = battleSession.GetBattleHud();
        // Without a battle HUD the event shows nothing at all.
        if (battleHud != null)
        {
            // Killer first, then the dead snake's mapped player and the tick at which it comes
            // back.
            battleHud.ShowKilledSnake(killerMappedPlayerId, mappedPlayerId, respawnTickNum);
        }
    }
}
