/*
 * Battle RPC manager over TCP that wraps an RpcService created in StartService. StartService reads
 * the config, the ticket service and the state listener, so Init and
 * RegisterRpcStateUpdateListener must run before it. Connection loss and send failures set the
 * rejoin state, a completed connection marks the listener connected, and server pushes go to the
 * base decoder. Each frame, Update pumps the service and then the state and signal listeners, so
 * their callbacks run in Unity's update loop.
 */
using System;
using System.Collections;
using net.rpc;
using UnityEngine;

public class BattleRpcServiceTcpManager : BattleRpcServiceManager
{
    private RpcService rpcService;

    public BattleRpcServiceTcpManager()
    {

    }

    /// <summary>
    /// Closes the service when the component is destroyed, the same way Close does.
    /// </summary>
    private void OnDestroy()
    {
        if (rpcService != null)
            rpcService.Close();
    }

    public override void Close()
    {
        if (rpcService != null)
            rpcService.Close();
    }

    public override void StartService(RpcServiceConfig rpcServiceConfig)
    {
        rpcService = new RpcService(rpcServiceConfig, config, ticketService);
        rpcService.OnLoseConnectionEvent = OnLoseConnection;
        rpcService.OnRequestSendingFailureEvent = OnRequestSendingFailure;
        rpcService.OnServerPushEvent = OnServerPush;
        rpcService.OnServerConnectedEvent = rpcStateUpdateListener.SetRpcConnected;
        rpcService.Connect(false);
    }

    /// <summary>
    /// Relays every step of the service's send coroutine, so the caller's coroutine waits on the
    /// same yields.
    /// </summary>
    public override IEnumerator RpcRequestTask<T>(T cmd) { 
        IEnumerator task = rpcService.SendRpcRequestCoroutine(cmd);
        while (task.MoveNext())
        {
            yield return task.Current;
        }
    }

    public override void SendSingletonRpc<T>(T cmd)
    {
        rpcService.SendSingletonRpc(cmd);
    }

    public override void RegisterOnBadSignalListener(Action OnBadSignal)
    {
    }

    /// <summary>
    /// The failed command is ignored; any send failure leads to a rejoin.
    /// </summary>
    private void OnRequestSendingFailure(IRpcCommand cmd)
    {
        rpcStateUpdateListener.SetRejoinBattleState();
    }

    private void OnReceivingFailure()
    {
        rpcStateUpdateListener.SetRejoinBattleState();
    }

    private void OnResume()
    {
        if (rpcService != null)
        {
            rpcService.OnResume();
        }
    }

    private void OnPause()
    {
        if (rpcService != null)
            rpcService.OnPause();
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
        if (signalListener != null)
        {
            signalListener.Update();
        }
    }
}
