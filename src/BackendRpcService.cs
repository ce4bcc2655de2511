using System;
using System.Collections.Generic;
using gateway.proto;
using net.rpc;
using snake.game.proto;
using UnityEngine;

/// <summary>
/// The online backend: commands and audits go to the game server through RpcService. A command
/// sent while another is on its way waits its turn (or is dropped when discardIfBusy); the
/// gateway's events and a lost link reach the GameReloader on the main thread, its network signals
/// the net panel; while not silent, a poll goes out every PollIntervalSeconds.
/// </summary>
public class BackendRpcService : GameRpcService
{
    private const string ServiceName = "gameservice";
    private const float PollIntervalSeconds = 2f;

    private GlobalContext globalContext;
    private RpcService rpcService;
    private Action onServiceReady;
    private Action<ConfigInfo, Action> onConfigReceived;
    private Action<ConfigInfo> onLocalisationReceived;
    private bool silentMode = true;
    private float timeToPoll;

    private Queue<BackEndServiceCommand> waitingCommands = new Queue<BackEndServiceCommand>();
    private List<IAuditChange> waitingAudits = new List<IAuditChange>();

    /// <summary>
    /// Network callbacks run on the network threads; what they trigger runs here, in Update.
    /// </summary>
    private List<Action> mainThreadActions = new List<Action>();
    private object mainThreadLock = new object();

    public override void InitDependencies(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        EnvBuildConfig buildConfig = globalContext.buildConfig;
        rpcService = new RpcService(buildConfig.rpcServiceConfig, buildConfig.gameNetConfig, globalContext.ticketService);
    }

    public void StartService(Action ready, Action<ConfigInfo, Action> onConfig, Action<ConfigInfo> onLocalisation)
    {
        onServiceReady = ready;
        onConfigReceived = onConfig;
        onLocalisationReceived = onLocalisation;

        rpcService.OnServerConnectedEvent = () => RunOnMainThread(OnServerConnected);
        rpcService.OnServerPushEvent = (push) => RunOnMainThread(() => OnServerPush(push));
        rpcService.OnMaintenanceEvent = () => RunOnMainThread(() => globalContext.GetGameReloader().UnderMaintenance());
        rpcService.OnNewerVersionEvent = (forced, version) => RunOnMainThread(() => OnNewerVersion(forced, version));
        rpcService.OnRedirectHostEvent = (host, port) => RunOnMainThread(() => OnRedirectHost(host, port));
        rpcService.OnReceivingFailureEvent = () => RunOnMainThread(OnConnectionLost);
        rpcService.OnRequestSendingFailureEvent = (cmd) => RunOnMainThread(OnConnectionLost);
        rpcService.OnLoseConnectionEvent = () => RunOnMainThread(OnConnectionLost);
        rpcService.OnSignalNetworkIssueEvent = (signal) => RunOnMainThread(() => globalContext.GetRootUI().netPanel.ShowSignal(signal));

        if (rpcService.IsConnected())
        {
            OnServerConnected();
        }
        else
        {
            rpcService.Connect();
        }
    }

    public override void ExecuteCmd<T>(T cmd, bool discardIfBusy = false)
    {
        cmd.InitDependencies(globalContext);
        cmd.OnConfigInfoReceived = onConfigReceived;
        cmd.OnLocalisationInfoReceived = onLocalisationReceived;
        if (waitingCommands.Count > 0 || !rpcService.SendRpcRequest(cmd))
        {
            if (!discardIfBusy)
            {
                waitingCommands.Enqueue(cmd);
            }
        }
    }

    public override void QueueAuditChange(IAuditChange auditChange)
    {
        if (waitingAudits.Count > 0 || !rpcService.QueueAuditChange(ServiceName, auditChange))
        {
            waitingAudits.Add(auditChange);
        }
    }

    public override void QueueAuditChanges(IEnumerable<IAuditChange> multipleAuditChanges)
    {
        foreach (IAuditChange auditChange in multipleAuditChanges)
        {
            QueueAuditChange(auditChange);
        }
    }

    public override void Disconnect()
    {
        rpcService.Close();
    }

    public override void SwitchOnSilentMode()
    {
        silentMode = true;
    }

    public override void SwitchOffSilentMode()
    {
        silentMode = false;
    }

    void Update()
    {
        if (rpcService == null)
        {
            return;
        }
        List<Action> actions;
        lock (mainThreadLock)
        {
            actions = mainThreadActions;
            mainThreadActions = new List<Action>();
        }
        foreach (Action action in actions)
        {
            action();
        }

        rpcService.Update();

        // Audits first: they were made before the commands now waiting.
        while (waitingAudits.Count > 0 && rpcService.QueueAuditChange(ServiceName, waitingAudits[0]))
        {
            waitingAudits.RemoveAt(0);
        }
        if (waitingAudits.Count == 0 && waitingCommands.Count > 0 && rpcService.SendRpcRequest(waitingCommands.Peek()))
        {
            waitingCommands.Dequeue();
        }

        if (!silentMode)
        {
            timeToPoll -= Time.deltaTime;
            if (timeToPoll <= 0f)
            {
                timeToPoll = PollIntervalSeconds;
                if (!rpcService.HasOutgoingRequest())
                {
                    ExecuteCmd(new PollCommand(), true);
                }
            }
        }
    }

    void OnDestroy()
    {
        if (rpcService != null)
        {
            rpcService.Close();
        }
    }

    private void RunOnMainThread(Action action)
    {
        lock (mainThreadLock)
        {
            mainThreadActions.Add(action);
        }
    }

    private void OnServerConnected()
    {
        if (onServiceReady != null)
        {
            Action ready = onServiceReady;
            onServiceReady = null;
            ready();
        }
    }

    /// <summary>
    /// A push carries reply headers only (notifications, chat, player); a poll command applies them.
    /// </summary>
    private void OnServerPush(sharedlibs.rpc.RpcResponse push)
    {
        PollCommand cmd = new PollCommand();
        cmd.InitDependencies(globalContext);
        cmd.OnConfigInfoReceived = onConfigReceived;
        cmd.OnLocalisationInfoReceived = onLocalisationReceived;
        cmd.ReceivedResponseBody(push);
    }

    /// <summary>
    /// The link broke, a request could not be sent, or the link did not come back in time: the game is
    /// reloaded once the player has read why; RpcService reconnects meanwhile.
    /// </summary>
    private void OnConnectionLost()
    {
        globalContext.GetGameReloader().ReloadGame(globalContext.localisationRepository.GetTranslation("Disconnected_Message"), true);
    }

    private void OnNewerVersion(bool forcedUpgrade, VersionInfoTO newVersion)
    {
        if (forcedUpgrade)
        {
            globalContext.GetGameReloader().ForceUpgrade(newVersion);
        }
        else
        {
            globalContext.GetGameReloader().NewVersionPopup(newVersion);
        }
    }

    private void OnRedirectHost(string host, int port)
    {
        globalContext.buildConfig.gameNetConfig.host = host;
        globalContext.buildConfig.gameNetConfig.port = port;
        rpcService.Connect(true);
    }
}
