/// <summary>
/// Applies a battle server reply or a relayed push to the battle. The raw form takes the request
/// and response payloads of a push; subclasses decode them and call their typed form.
/// </summary>
public abstract class AbstractCommandHandler
{
    protected BattleContext battleContext;

    public void InitDependencies(BattleContext battleContext)
    {
        this.battleContext = battleContext;
    }

    public abstract void OnCommandResponded(int fromPlayerId, byte[] reqPayload, byte[] respPayload);
}
