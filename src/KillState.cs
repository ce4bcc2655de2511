/// <summary>
/// Base for queued kill notices: an attacker id, a priority used to prune the queue, and a draw
/// call.
/// </summary>
public abstract class KillState
{
    public int attackerMappedId;

    public abstract int priority { get;}

    public abstract void Draw(KillReporter reporter);

    public KillState(int attackerMappedId)
    {
        this.attackerMappedId = attackerMappedId;
    }
}
