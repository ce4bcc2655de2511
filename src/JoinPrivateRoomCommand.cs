/*
 * Sends a join request for a private room id as type 59 and forwards the decoded
 * RespJoinPrivateRoom to OnResponded.
 */
using protobuf;
using sharedlibs.rpc;
using System;
using net.rpc;
using snake.game.proto;

public class JoinPrivateRoomCommand : GameServiceCommand
{
    public Action<RespJoinPrivateRoom> OnResponded;

    private ReqJoinPrivateRoom req;

    public JoinPrivateRoomCommand(string roomId) {
        this.req = new ReqJoinPrivateRoom();
        this.req.roomId = roomId;
    }

    override public int RpcType() {
        return 59;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decodes before checking OnResponded, so parsing happens even without a listener.
        RespJoinPrivateRoom resp = MessageReader.MergeFrom<RespJoinPrivateRoom>(new RespJoinPrivateRoom(), bytes);
        if (this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // Serialized after the base preparation, from the request built in the constructor.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
    }
}
