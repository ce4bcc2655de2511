/// <summary>
/// Queued notice for one snake killed by another, with priority 1; drawing passes both player ids
/// to the bar's ShowSnakeKilled.
/// </summary>
public class SnakeKillState : KillState
{
    public int killedPlayer;

    public SnakeKillState(int attackerMappedId, int killedPlayer) : base(attackerMappedId)
    {
        this.killedPlayer = killedPlayer;
    }

    public override int priority
    {
        get
        {
            return 1;
        }
    }

    public override void Draw(KillReporter reporter)
    {
        reporter.ShowSnakeKilled(this.attackerMappedId, this.killedPlayer);
    }
}
