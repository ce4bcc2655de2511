/*
 * Asks the game service for one replay by replay id and player id, and hands the decoded
 * RespGetReplay to OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class GetReplayCommand : GameServiceCommand
{
    /// <summary>
    /// Optional; when it is null the response bytes are not decoded at all.
    /// </summary>
    public Action<RespGetReplay> OnResponded;

    private ReqGetReplay req;

    public GetReplayCommand(String replayId, String playerId) {
        this.req = new ReqGetReplay();
        this.req.replayId = replayId;
        this.req.playerId = playerId;
    }

    override public int RpcType() {
        return 23;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        if (this.OnResponded != null) {
            RespGetReplay resp = MessageReader.MergeFrom<RespGetReplay>(new RespGetReplay(), bytes);
            this.OnResponded(resp);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
        // Besides the body, this copies RpcType(), 23, into requestType after the base preparation
        // has run.
        this.rpcRequest.requestType = RpcType();
    }
}
