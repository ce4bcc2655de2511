/*
 * Fetches a player's replay list as type 24, passing a last sequence id, and delivers the decoded
 * RespListReplays through OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class ListReplaysCommand : GameServiceCommand
{
    public Action<RespListReplays> OnResponded;

    private ReqListReplays req;

    public ListReplaysCommand(String lastReplaySeqId, String playerId) {
        this.req = new ReqListReplays();
        // The constructor's lastReplaySeqId is stored in the request's lastTimeSeqId field.
        this.req.lastTimeSeqId = lastReplaySeqId;
        this.req.playerId = playerId;
    }

    override public int RpcType() {
        return 24;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoding is skipped when no handler is attached.
        if (this.OnResponded != null) {
            RespListReplays resp = MessageReader.MergeFrom<RespListReplays>(new RespListReplays(), bytes);
            this.OnResponded(resp);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
        // Also sets requestType to RpcType(), 24.
        this.rpcRequest.requestType = RpcType();
    }
}
