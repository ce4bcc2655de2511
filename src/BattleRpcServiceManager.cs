/*
 * Base Unity component for battle RPC transports. Init stores the config, ticket service and
 * server clock, and the Register methods store the callbacks that subclasses use; starting,
 * sending and closing are left to each transport. Subclasses pass server pushes into the protected
 * OnServerPush. It decodes the body as a BattleRpcResponse, reports lag by comparing the
 * response's requestTime with the server clock, and then hands the response to the registered
 * receiver. A lost connection becomes a rejoin request on the state listener.
 */
using System;
using System.Collections;
using common;
using net.rpc;
using protobuf;
using snake.proto;
using UnityEngine;

public abstract class BattleRpcServiceManager : MonoBehaviour
{
    protected BattleNetworkConfig config;
    protected SnakeTicketService ticketService;
    protected common.ServerTime serverTime;
    protected RpcStateUpdateListener rpcStateUpdateListener;
    public Action<long> OnLagUpdate;
    protected NetSignalUpdateListener signalListener;
    protected Action OnBadSignal;

    private OnServerPushReceived receiver;

    public abstract void RegisterOnBadSignalListener(Action OnBadSignal);

    public void Init(BattleNetworkConfig config, SnakeTicketService snakeTicketService, common.ServerTime serverTime)
    {
        this.config = config;
        ticketService = snakeTicketService;
        this.serverTime = serverTime;
    }

    public void RegisterServerPushReceiver(OnServerPushReceived receiver)
    {
        this.receiver = receiver;
    }

    public void RegisterRpcStateUpdateListener(RpcStateUpdateListener rpcStateUpdateListener)
    {
        this.rpcStateUpdateListener = rpcStateUpdateListener;
    }

    public void RegisterNetSignalUpdateListener(NetSignalUpdateListener signalListener)
    {
        this.signalListener = signalListener;
    }

    public abstract IEnumerator RpcRequestTask<T>(T cmd) where T : AbstractBattleCommand;

    public abstract void SendSingletonRpc<T>(T cmd) where T : IRpc;

    public abstract void Close();

    public abstract void StartService(RpcServiceConfig rpcServiceConfig);

    /// <summary>
    /// Requires RegisterRpcStateUpdateListener to have run first; the listener acts on the rejoin
    /// state at its next Update.
    /// </summary>
    protected void OnLoseConnection()
    {
        rpcStateUpdateListener.SetRejoinBattleState();
    }

    private void OnServerPush(int responseId, int type, byte[] battleRpcResponsePayload)
    {
        // A null or empty payload is dropped silently, with no lag report and no receiver call.
        if (battleRpcResponsePayload != null && battleRpcResponsePayload.Length > 0)
        {
            try
            {
                BattleRpcResponse resp = MessageReader.MergeFrom(new BattleRpcResponse(), battleRpcResponsePayload);
                if (OnLagUpdate != null)
                {
                    // Example: a server time of 10500 ms and a requestTime of 10380 ms report 120
                    // ms of lag.
                    long battleLagMs = serverTime.NowMs - resp.requestTime;
                    OnLagUpdate(battleLagMs);
                }

                if (receiver != null)
                {
                    receiver(responseId, resp);
                }
            }
            catch (Exception e)
            {
                // Decoding errors and exceptions thrown by the lag or receiver callbacks end here;
                // they are logged with their stack trace and not rethrown.
                FPLogger.Error(FPLogger.Tag.BATTLE, "invalid server push. " + e.StackTrace);
            }
        }
    }

    protected void OnServerPush(sharedlibs.rpc.RpcResponse rpcResponse)
    {
        OnServerPush(rpcResponse.id, rpcResponse.requestType, rpcResponse.responseBody);
    }
}
