/*
 * Sends battle requests to the server and routes the answers. Each public method builds a command,
 * wires the shared network, push and lag callbacks through PrepareCommand, attaches a response
 * callback that maps the status to a fresh command handler or to one of the public Action hooks,
 * and starts the request as a coroutine on the BattleRpcServiceManager. Pushes carried in any
 * response pass through OnRpcResponded, which acknowledges each response id once within an
 * expiring cache and dispatches the push through the commandHandlers table by request type.
 * Handlers are created per use and given the battle context before use.
 */
using System;
using System.Collections.Generic;
using common;
using snake.model;
using snake.model.events;
using snake.proto;
using UnityEngine;

public class BattleRpcService
{
    private BattleContext battleContext;
    private EnvBuildConfig buildConfig;
    private SnakeTicketService ticketService;
    private ClockTime serverTime;
    private RequestTime requestTime;
    private BattleRpcServiceManager rpcService;

    private delegate AbstractCommandHandler CommandHandlerFactory();
    /// <summary>
    /// Maps a pushed request type to a factory that builds a new, context-ready handler each time;
    /// types missing here are ignored by OnRpcResponded.
    /// </summary>
    private Dictionary<BattleRequestType, CommandHandlerFactory> commandHandlers = new Dictionary<BattleRequestType, CommandHandlerFactory>();

    public Action<long> OnLagCalculated;
    public Action OnLeaveBattle;

    public Action OnRejoinBattle;

    public Action<BattleOngoingTO> OnSyncBattleTO;

    public Action OnResponseStatusBad;

    // for unknown, idempotently querying, querying, polling requests types, no continuous modification
    // set id to -1 since no request intended to be rejected due to SeqId
    // required for concurrent request read/modification
    long modificationSeqId = -1;

    
    /// <summary>
    /// Response ids already acknowledged; each entry lives 3 seconds after its acknowledgement.
    /// </summary>
    private SimpleExpiryCache<int, bool> comfirmations = new SimpleExpiryCache<int, bool>();
   
    public BattleRpcService(BattleContext battleContext, BattleRpcServiceManager rpcService, EnvBuildConfig buildConfig, SnakeTicketService ticketService)
    {
        this.battleContext = battleContext;
        this.rpcService = rpcService;
        this.buildConfig = buildConfig;
        this.ticketService = ticketService;
        // Clock and request time are taken from the context once, at construction.
        this.serverTime = battleContext.serverTime;
        this.requestTime = battleContext.requestTime;

        commandHandlers.Add(BattleRequestType.AppleBattleEvent, () => PrepareCommandHandler<ApplyBattleEventCommandHandler>(new ApplyBattleEventCommandHandler()));
        commandHandlers.Add(BattleRequestType.EndBattle, () => PrepareCommandHandler<EndBattleCommandHandler>(new EndBattleCommandHandler()));
        commandHandlers.Add(BattleRequestType.ConfirmSnakeKilled, () => PrepareCommandHandler<ConfirmSnakeKilledCommandHandler>(new ConfirmSnakeKilledCommandHandler()));
    }

    public delegate void OnStartBattleResponded(long serverTimestamp, long responseTime, List<snake.model.events.BattleEvent> missingEvents);

    public void StartBattle(int currentEventSeqId, OnStartBattleResponded responded)
    {
        StartBattleCommand cmd = new StartBattleCommand(currentEventSeqId);
        PrepareCommand(cmd);
        // Round trip is measured on the local UTC wall clock, not the server clock.
        long requestTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
        cmd.OnCommandResponded = new Action<BattleRpcResponse>(resp =>
        {
            // Example: sent at 1000 ms and answered at 1180 ms gives 180.
            long responseTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow) - requestTime;
            // BattleActorExists counts as a successful start; an empty payload means no missing
            // events.
            if (resp.status == BattleRequestResultStatus.OK || resp.status == BattleRequestResultStatus.BattleActorExists)
            {
                if (resp.respPayload == null || resp.respPayload.Length == 0)
                {
                    responded(resp.serverTime, responseTime, new List<snake.model.events.BattleEvent>());
                }
                else
                {
                    RespStartBattle payload = protobuf.MessageReader.MergeFrom(new RespStartBattle(), resp.respPayload);
                    responded(resp.serverTime, responseTime, payload.missingEvents);
                }
            }
            else if (resp.status == BattleRequestResultStatus.BattleActorNotReady)
            {
                // Re-sends the same request with the same callback, repeating until another status
                // arrives.
                StartBattle(currentEventSeqId, responded);
            }
            else if (resp.status == BattleRequestResultStatus.BattleIsEnded)
            {
                // trigger end battle procedure
                EndBattleCommandHandler endBattleCommandHandler = PrepareCommandHandler<EndBattleCommandHandler>(new EndBattleCommandHandler());
                // The battle is treated as already over and is ended locally.
                endBattleCommandHandler.OnCommandResponded(true);
            }
            else
            {
                FPLogger.Error(2, "start battle failed(" + resp.errorMessage + ") " + JsonFx.Json.JsonWriter.Serialize(resp));
                // Any other status is logged and OnLeaveBattle is raised if set.
                LeaveBattleHandling();
            }
        });
        
        // The Equals check also catches a destroyed Unity object; if the manager is gone, nothing
        // is sent and the callback never runs.
        if (rpcService != null && !rpcService.Equals(null))
        {
            rpcService.StartCoroutine(rpcService.RpcRequestTask(cmd));
        }
    }

    public void BattlePoll()
    {
        if (rpcService != null && !rpcService.Equals(null))
        {
            BattlePollCommand cmd = new BattlePollCommand();
            // Skips PrepareCommand, so no response, push or lag callbacks from this class are
            // attached to the poll.
            cmd.InitDependencies(serverTime, requestTime, ticketService, buildConfig);
            rpcService.SendSingletonRpc(cmd);
        }
    }

    public void ApplyBattleEvents(int playerId, List<BattleEvent> events)
    {
        ApplyBattleEventCommand cmd = new ApplyBattleEventCommand(events);
        PrepareCommand(cmd);
        cmd.OnCommandResponded = new Action<BattleRpcResponse>(resp =>
        {
            // Rejoin and failure raise the public hooks; only OK reaches the handler, with the
            // sent events and the response payload.
            if (resp.status == BattleRequestResultStatus.RejoinBattleRequired)
            {
                if (OnRejoinBattle!=null)
                    OnRejoinBattle();
            }
            else if (resp.status != BattleRequestResultStatus.OK)
            {
                if(OnResponseStatusBad != null)
                {
                    OnResponseStatusBad();
                }
                FPLogger.Warn("failed to apply battle " + resp.status);
            }
            else
            {
                ApplyBattleEventCommandHandler handler = PrepareCommandHandler<ApplyBattleEventCommandHandler>(new ApplyBattleEventCommandHandler());
                // The handler gets the same bad-status hook so it can report failures while
                // processing.
                handler.OnResponseStatusBad = OnResponseStatusBad;
                handler.OnCommandResponded(playerId, events, resp.respPayload);
            }
        });
        
        if (rpcService != null && !rpcService.Equals(null))
        {
            rpcService.StartCoroutine(rpcService.RpcRequestTask(cmd));
        }
    }

    public void GetMissingEvent(int mappedPlayerId, List<EventKey> keys)
    {
        if (keys.Count == 0)
        {
            return;
        }
        // Example: with a fetch size of 10, 10 keys go as one request, while 25 keys are grouped
        // by that size and each group sent separately.
        if(keys.Count <= buildConfig.missingEventFetchSize)
        {
            GetMissingEventInBatch(mappedPlayerId, keys);
        }else
        {
            List<List<snake.model.events.EventKey>> batchedKeys = CollectionUtil.GroupBySize(keys, buildConfig.missingEventFetchSize);
            foreach (List<snake.model.events.EventKey> eachBatch in batchedKeys)
            {
                GetMissingEventInBatch(mappedPlayerId, eachBatch);
            }
        }
    }

    private void GetMissingEventInBatch(int mappedPlayerId, List<EventKey> keys)
    {
        GetMissingEventCommand cmd = new GetMissingEventCommand(keys);
        PrepareCommand(cmd);
        cmd.OnCommandResponded = new Action<BattleRpcResponse>(resp =>
        {
            GetMissingEventCommandHandler handler = PrepareCommandHandler<GetMissingEventCommandHandler>(new GetMissingEventCommandHandler());
            // A non-OK status or a missing payload both report the same keys as failed.
            if (resp.status != BattleRequestResultStatus.OK)
            {
                handler.OnFailedProcessRequest(mappedPlayerId, keys);
            }
            else
            {
                if(resp.respPayload != null)
                {
                    RespGetMissingEvent payload = protobuf.MessageReader.MergeFrom(new RespGetMissingEvent(), resp.respPayload);
                    handler.OnCommandResponded(mappedPlayerId, keys, payload.battleEvent);
                }else
                {
                    handler.OnFailedProcessRequest(mappedPlayerId, keys);
                }
            }
        });
        if (rpcService != null && !rpcService.Equals(null))
        {
            rpcService.StartCoroutine(rpcService.RpcRequestTask(cmd));
        }
    }

    public void ConfirmSnakeKilled(long tickNum, int playerId, int snakeId, int killedByMappedPlayerId)
    {
        ConfirmSnakeKilledCommand cmd = new ConfirmSnakeKilledCommand(tickNum, snakeId, killedByMappedPlayerId);
        PrepareCommand(cmd);
        
        cmd.OnCommandResponded = (resp) =>
        {
            // Statuses other than rejoin and OK are ignored.
            if (resp.status == BattleRequestResultStatus.RejoinBattleRequired)
            {
                if (OnRejoinBattle != null)
                    OnRejoinBattle();
            }
            else if (resp.status == BattleRequestResultStatus.OK)
            {
                ConfirmSnakeKilledCommandHandler handler = PrepareCommandHandler<ConfirmSnakeKilledCommandHandler>(new ConfirmSnakeKilledCommandHandler());
                handler.OnCommandResponded(playerId, snakeId, killedByMappedPlayerId, tickNum);
            }
        };
        
        if (rpcService != null && !rpcService.Equals(null))
        {
            rpcService.StartCoroutine(rpcService.RpcRequestTask(cmd));
        }
    }

    public void EndBattle(int currentTick)
    {
        // View updates stop before the request is sent, whatever the answer.
        battleContext.battleView.shouldUpdate = false;
        EndBattleCommand cmd = new EndBattleCommand(currentTick);
        PrepareCommand(cmd);
        cmd.OnCommandResponded = delegate (BattleRpcResponse resp)
        {
            if (resp.status == BattleRequestResultStatus.OK)
            {
                EndBattleCommandHandler handler = PrepareCommandHandler<EndBattleCommandHandler>(new EndBattleCommandHandler());
                // OK without payload reports not ended; with payload, the server's ended flag
                // decides; BattleIsEnded reports ended; any other status reports not ended.
                if (resp.respPayload == null)
                {
                    handler.OnCommandResponded(false);
                }
                else
                {
                    RespEndBattle payload = protobuf.MessageReader.MergeFrom(new RespEndBattle(), resp.respPayload);
                    handler.OnCommandResponded(payload.ended);
                }
            }
            else if (resp.status == BattleRequestResultStatus.BattleIsEnded)
            {
                EndBattleCommandHandler handler = PrepareCommandHandler<EndBattleCommandHandler>(new EndBattleCommandHandler());
                handler.OnCommandResponded(true);
            }
            else
            {
                EndBattleCommandHandler handler = PrepareCommandHandler<EndBattleCommandHandler>(new EndBattleCommandHandler());
                handler.OnCommandResponded(false);
            }
        };


        if (rpcService != null && !rpcService.Equals(null))
        {
            rpcService.StartCoroutine(rpcService.RpcRequestTask(cmd));
        }
    }
    
    public void TerminateBattle()
    {
        TerminateBattleCommand cmd = new TerminateBattleCommand();
        PrepareCommand(cmd);
        cmd.OnCommandResponded = delegate (BattleRpcResponse resp)
        {
            // just for processing response, no action needed for now
        };


        if (rpcService != null && !rpcService.Equals(null))
        {
            rpcService.StartCoroutine(rpcService.RpcRequestTask(cmd));
        }
    }

    public void RequestPingStats(BattlePingStats stats, long requestTime)
    {
        
        BattlePingCommand cmd = new BattlePingCommand();
        PrepareCommand(cmd);
        cmd.OnCommandResponded = delegate (BattleRpcResponse resp)
        {
            long responseTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow) - requestTime;
            // The clock is reset only when the stats accept this round trip, using the response's
            // server time and the measured delay.
            if(stats.OnReceivedResponse(responseTime))
            {
                // used request time if lowest latency time
                if (serverTime != null)
                {
                    (serverTime as ServerTime).SetCurrentTime(resp.serverTime, responseTime);
                }
            }
        };


        if (rpcService != null && !rpcService.Equals(null))
        {
            rpcService.StartCoroutine(rpcService.RpcRequestTask(cmd));
        }
    }
    private void PrepareCommand<T>(T cmd) where T : AbstractBattleCommand
    {
        // Every prepared command shares these hooks, so pushes in any response reach
        // OnRpcResponded.
        cmd.OnNetworkIssue = OnNetworkIssue;
        cmd.OnRpcResponded = OnRpcResponded;
        cmd.OnLagCalculated = OnLagCalculationHandling;
        cmd.InitDependencies(serverTime, requestTime, ticketService, buildConfig);
    }

    private void OnNetworkIssue(int errorCode, string errorMessage)
    {
    }

    public void OnRpcResponded(int responseId, BattleRpcResponse response)
    {
        foreach(BattleRemotePush push in response.remotePushes)
        {
            // Each push is acknowledged before dispatch, even when no handler exists for its type.
            ServerPushAcknowledge(push.fromPlayerId, responseId);
            if (commandHandlers.ContainsKey(push.reqType))
            {
                commandHandlers[push.reqType]().OnCommandResponded(push.fromPlayerId, push.reqPayload, push.respPayload);
            }
        }
    }

    public void ServerPushAcknowledge(int fromPlayerId, int responseId)  
    {
        // A response id already acknowledged in the last 3 seconds is not acknowledged again.
        if (comfirmations.Get(responseId, false))
            return;
        ConfirmRemotePushCommand cmd = new ConfirmRemotePushCommand(fromPlayerId, responseId);
        cmd.InitDependencies(serverTime, requestTime, ticketService, buildConfig);
        rpcService.StartCoroutine(rpcService.RpcRequestTask(cmd));
        long time = serverTime.GetCurrentTimeLongMs();
        // Old entries are dropped before adding: at time 50000 the id is kept until 53000.
        comfirmations.ExpireAt(time);
        comfirmations.Add(responseId, true, time + 3 * 1000);
        
    }

    private T PrepareCommandHandler<T>(T t) where T:AbstractCommandHandler{
        t.InitDependencies(battleContext);
        return t;
    }

    private void OnLagCalculationHandling(long latency)
    {
        if (OnLagCalculated != null)
        {
            OnLagCalculated(latency);
        }
    }

    private void RejectionHandling(BattleRequestResultStatus errorStatus, BattleOngoingTO battle)
    {
        if (errorStatus == BattleRequestResultStatus.BattleActorNotFound)
        {
            return;
        }
        if (OnSyncBattleTO != null)
        {
            OnSyncBattleTO(battle);
        }
    }

    private void LeaveBattleHandling()
    {
        // Raises OnLeaveBattle only if a listener is set.
        if (OnLeaveBattle != null)
        {
            OnLeaveBattle();
        }
    }

    private bool UpdateModificationSeqId(long id)
    {
        if (modificationSeqId == -1)
            return false;
        if (modificationSeqId >= id)
            return false;
        if (id != modificationSeqId + 1)
        {
            //  fault tolerance for missing rpc reads - this behavior may be logged by error tracer
        }
        return true;
    }
}
