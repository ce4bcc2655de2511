/*
 * Defines numeric RPC type ids for battle requests and three commands that fill a
 * BattleRpcRequest. The start-battle command carries the client's current event sequence id as a
 * serialized payload. The sync and terminate commands set only the request type.
 */
using snake.proto;

/// <summary>
/// These ids key the offline response table and are sent as requestType by the UDP service; they
/// are not listed in numeric order.
/// </summary>
public static class BattleRpcType
{
    public const int StartBattle = 1;
    public const int Ping = 2;
    public const int Sync = 3;
    public const int Poll = 7;
    public const int ConfirmRemotePush = 13;
    public const int BattleEvent = 4;
    public const int TerminateBattle = 15;
    public const int GetMissingEvents = 5;
    public const int EndBattle = 11;
    public const int ConfirmSnakeKilled = 12;
}


public class StartBattleCommand : AbstractBattleCommand
{
    private ReqStartBattle req;

    /// <summary>
    /// The sequence id is stored in the request message at construction, and
    /// PrepareBattleRpcRequest serializes it.
    /// </summary>
    public StartBattleCommand(int currentEventSeqId)
    {
        req = new ReqStartBattle();
        req.currentEventSeqId = currentEventSeqId;
    }

    public override int RpcType()
    {
        return BattleRpcType.StartBattle;
    }

    public override BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest)
    {
        battleRpcRequest.reqType = BattleRequestType.StartBattle;
        // The payload is rebuilt from req every time the request is prepared, including each UDP
        // resend.
        battleRpcRequest.reqPayload = protobuf.MessageWriter.ToBytes(req);
        return battleRpcRequest;
    }
}


public class SyncBattleCommand : AbstractBattleCommand
{
    public SyncBattleCommand()
    {
    }

    public override int RpcType()
    {
        return BattleRpcType.Sync;
    }

    public override BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest)
    {
        // Sync sends no payload; reqPayload is left as it was on the incoming request.
        battleRpcRequest.reqType = BattleRequestType.Sync;
        return battleRpcRequest;
    }
}

public class TerminateBattleCommand : InBattleCommand
{
    public TerminateBattleCommand()
    {
    }

    public override int RpcType()
    {
        return BattleRpcType.TerminateBattle;
    }

    public override BattleRpcRequest PrepareBattleRpcRequest(BattleRpcRequest battleRpcRequest)
    {
        battleRpcRequest.reqType = BattleRequestType.TerminateBattle;
        return battleRpcRequest;
    }
}
