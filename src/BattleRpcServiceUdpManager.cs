using System;
using System.Collections;
using net.rpc;
using snake.proto;
using UnityEngine;

public class BattleRpcServiceUdpManager : BattleRpcServiceManager
{
    private RestrictedUdpRpcService rpcService;

    public BattleRpcServiceUdpManager()
    {

    }

    private void OnDestroy()
    {
        if (rpcService != null)
            rpcService.Stop();
    }

    public override IEnumerator RpcRequestTask<T>(T cmd)
    {
        // Queues the command and yields once; the response reaches the command later, when a
        // frame's Update processes it.
        rpcService.SendRpcRequest(cmd);
        yield return null;
    }

    public override void SendSingletonRpc<T>(T cmd)
    {
        rpcService.SendSingletonRpc(cmd);
    }

    public override void Close()
    {
        if (rpcService != null)
        {
            rpcService.Stop();
            rpcService.Destroy();
        }
    }

    public override void StartService(RpcServiceConfig rpcServiceConfig)
    {
        rpcService = new RestrictedUdpRpcService(rpcServiceConfig, config);
        rpcService.OnLoseConnectionEvent = OnLoseConnection;
        rpcService.OnServerPushEvent = OnServerPush;
        // The connected state is set directly because UDP has no handshake to wait for.
        rpcStateUpdateListener.SetRpcConnected();
    }

    void Update()
    {
        if (rpcService != null)
        {
            rpcService.Update();
        }

        if (rpcStateUpdateListener != null)
        {
            rpcStateUpdateListener.Update();
        }
    }

    public override void RegisterOnBadSignalListener(Action OnBadSignal)
    {
        // Must follow StartService, because rpcService is null before it.
        rpcService.OnBadConnectionWarning = OnBadSignal;
    }
}
