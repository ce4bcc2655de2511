/*
 * Sends an empty ReqSync as type 3 and forwards the decoded RespSync to OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class SyncCommand : GameServiceCommand
{
    public Action<RespSync> OnResponded;

    private ReqSync reqSync;

    public SyncCommand() {
        // No fields are set, so the body is a default ReqSync.
        this.reqSync =  new ReqSync();
    }

    override public int RpcType() {
        return 3;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoded even when OnResponded is null.
        RespSync resp = MessageReader.MergeFrom<RespSync>(new RespSync(), bytes);
        if(this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.reqSync);
    }
}
