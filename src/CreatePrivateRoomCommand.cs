/*
 * Creates a private room of a given type for a world map node and a map level. The request is
 * filled in the constructor and serialized after the base headers.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class CreatePrivateRoomCommand : GameServiceCommand
{
	public Action<RespCreatePrivateRoom> OnResponded;
	private ReqCreatePrivateRoom reqCreatePrivateRoom;

	public CreatePrivateRoomCommand(PrivateRoomType roomType, string worldMapNodeId, string mapLevelTemplateId)
        : base()
    {
        this.reqCreatePrivateRoom = new ReqCreatePrivateRoom();
        this.reqCreatePrivateRoom.roomType = roomType;
        this.reqCreatePrivateRoom.worldMapNodeId = worldMapNodeId;
        this.reqCreatePrivateRoom.mapLevelId = mapLevelTemplateId;
    }
    public override int RpcType()
    {
        return 58;
    }
    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Nothing is decoded or reported when there is no listener or the body is null, so a null
        // body ends the call here instead of reaching the parser.
        if (this.OnResponded != null && bytes != null)
        {
            RespCreatePrivateRoom response = protobuf.MessageReader.MergeFrom<RespCreatePrivateRoom>(new RespCreatePrivateRoom(), bytes);
            this.OnResponded(response);
        }
    }
    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.reqCreatePrivateRoom);
    }
}
