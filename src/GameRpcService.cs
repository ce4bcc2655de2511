using System.Collections.Generic;
using net.rpc;
using UnityEngine;

/// <summary>
/// The game's backend as the screens see it: commands and audit changes go in here.
/// BackendRpcService talks to the game server, MockGameRpcService answers offline.
/// </summary>
public abstract class GameRpcService : MonoBehaviour
{
    public abstract void InitDependencies(GlobalContext globalContext);

    public abstract void ExecuteCmd<T>(T cmd, bool discardIfBusy = false) where T : BackEndServiceCommand;

    public abstract void QueueAuditChange(IAuditChange auditChange);

    public abstract void QueueAuditChanges(IEnumerable<IAuditChange> multipleAuditChanges);

    public abstract void Disconnect();

    public abstract void SwitchOnSilentMode();

    public abstract void SwitchOffSilentMode();
}
