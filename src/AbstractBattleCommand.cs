/*
 * Builds and answers one battle RPC. InitDependencies supplies the clock, the request-time record,
 * the ticket service and the config. PrepareRpcRequest fills the shared rpcRequest through the
 * subclass's RpcType and PrepareBattleRpcRequest, and ReceivedResponseBody or ReceivedError then
 * report back through the public callbacks. PrepareRpcRequest has to run before a response is
 * read, because the reqStartTime it sets is the base of the lag figure.
 */
using System;
using common;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.proto;

/// <summary>
/// Base of the battle server commands. The request body is a BattleRpcRequest carrying the battle
/// ticket and the request time; the reply body is a BattleRpcResponse, handed first to
/// OnRpcResponded (its remote pushes) and then to OnCommandResponded.
/// </summary>
public abstract class AbstractBattleCommand : IRpcCommand
{
    public Action<int, string> OnNetworkIssue;
    public Action<int, BattleRpcResponse> OnRpcResponded;
    public Action<long> OnLagCalculated;
    public Action<BattleRpcResponse> OnCommandResponded;

    protected ClockTime serverTime;
    protected RequestTime requestTime;
    protected SnakeTicketService ticketService;
    protected EnvBuildConfig buildConfig;

    /// <summary>
    /// One request object serves the command for its whole life, and each prepare overwrites its
    /// type and body.
    /// </summary>
    private RpcRequest rpcRequest = new RpcRequest();
    private long reqStartTime;

    public void InitDependencies(ClockTime serverTime, RequestTime requestTime, SnakeTicketService ticketService, EnvBuildConfig buildConfig)
    {
        this.serverTime = serverTime;
        this.requestTime = requestTime;
        this.ticketService = ticketService;
        this.buildConfig = buildConfig;
    }

    public abstract int RpcType();

    public abstract BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest);

    public string ServiceName()
    {
        return "battleservice";
    }

    public RpcRequest GetRpcRequest()
    {
        return rpcRequest;
    }

    /// <summary>
    /// Rebuilt on every send, so a resend carries the latest ticket and time.
    /// </summary>
    public void PrepareRpcRequest()
    {
        BattleRpcRequest battleRpcRequest = new BattleRpcRequest();
        // Each dependency is optional: a null one leaves that field as the new BattleRpcRequest
        // made it.
        if (ticketService != null)
        {
            battleRpcRequest.battleTicket = ticketService.battleTicket;
        }
        if (serverTime != null)
        {
            battleRpcRequest.timestamp = serverTime.GetCurrentTimeLongMs();
        }
        // requestTime keeps the same timestamp the request carries.
        if (requestTime != null)
        {
            requestTime.timestamp = battleRpcRequest.timestamp;
        }
        battleRpcRequest = PrepareBattleRpcRequest(battleRpcRequest);
        rpcRequest.requestType = RpcType();
        rpcRequest.requestBody = MessageWriter.ToBytes(battleRpcRequest);
        // The send time comes from the local UTC clock, not from serverTime, so the lag is a local
        // round trip: prepared at 1000 ms and answered at 1120 ms, it reports 120.
        reqStartTime = DateUtils.DateTimeToUnixMs(DateTime.UtcNow);
    }

    public void ReceivedError(RpcResponse rpcResponse)
    {
        // An error with no error object, or with no listener, is dropped without any report.
        if (OnNetworkIssue != null && rpcResponse.error != null)
        {
            OnNetworkIssue(rpcResponse.error.code, rpcResponse.error.message);
        }
    }

    public void ReceivedResponseBody(RpcResponse rpcResponse)
    {
        // Lag is reported before the body is decoded, so it still goes out if decoding throws.
        if (OnLagCalculated != null)
        {
            OnLagCalculated(DateUtils.DateTimeToUnixMs(DateTime.UtcNow) - reqStartTime);
        }
        BattleRpcResponse resp = MessageReader.MergeFrom(new BattleRpcResponse(), rpcResponse.responseBody);
        if (OnRpcResponded != null)
        {
            OnRpcResponded(rpcResponse.id, resp);
        }
        if (OnCommandResponded != null)
        {
            OnCommandResponded(resp);
        }
    }
}
