/*
 * Latches connection events from the RPC services and fires the matching callback once, on the
 * next Update. A leave-battle state runs the rejoin executor, a connected state runs serviceReady,
 * and both then return to Normal.
 */
using System;
using net.rpc;

public class RpcStateUpdateListener : StateUpdateListener
{
    public Action serviceReady;
    public OnRejoinBattleRequired rejoinBattleExecutor;
    private RpcState rpcState;

    public void SetRejoinBattleState()
    {
        // A SetRpcConnected call before the next Update overwrites this, so only the last state
        // set is acted on.
        rpcState = RpcState.LeaveBattle;
    }

    public void SetRpcConnected()
    {
        rpcState = RpcState.Connected;
    }

    public override void Update()
    {
        if (rpcState == RpcState.LeaveBattle)
        {
            rpcState = RpcState.Normal;
            if (rejoinBattleExecutor != null)
                rejoinBattleExecutor();
        }
        else if (rpcState == RpcState.Connected)
        {
            rpcState = RpcState.Normal;
            if (serviceReady != null)
                serviceReady();
        }
    }
}
