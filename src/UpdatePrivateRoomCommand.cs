/*
 * Updates a private room by id as type 62, with a flag to start the battle, and forwards the
 * decoded RespUpdatePrivateRoom to OnResponded.
 */
using protobuf;
using sharedlibs.rpc;
using System;
using net.rpc;
using snake.game.proto;

public class UpdatePrivateRoomCommand : GameServiceCommand
{

    public Action<RespUpdatePrivateRoom> OnResponded;

    /// <summary>
    /// Public, so callers can read the request that will be sent.
    /// </summary>
    public readonly ReqUpdatePrivateRoom req;

    public UpdatePrivateRoomCommand(String roomId, bool startBattle) {
        this.req = new ReqUpdatePrivateRoom();
        this.req.startBattle = startBattle;
        this.req.roomId = roomId;
    }

    override public int RpcType() {
        return 62;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoded before the handler check, even when nothing listens.
        RespUpdatePrivateRoom resp = MessageReader.MergeFrom<RespUpdatePrivateRoom>(new RespUpdatePrivateRoom(), bytes);
        if(this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
    }
}
