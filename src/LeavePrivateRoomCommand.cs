/*
 * Tells the game service, as type 61, that a private room is being left, passing the room id and
 * the leader player id; the reply is ignored.
 */
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class LeavePrivateRoomCommand : GameServiceCommand
{

    private ReqLeavePrivateRoom req;

    public LeavePrivateRoomCommand(string leaderPlayerId, string roomId)
    {
        this.req = new ReqLeavePrivateRoom();
        // The constructor's leaderPlayerId is stored in the leadPlayerId field.
        this.req.leadPlayerId = leaderPlayerId;
        this.req.roomId = roomId;
    }

    override public int RpcType()
    {
        return 61;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
    }
}
