/*
 * Asks the game service, as type 60, to remove one player from a private room; any response body
 * is ignored and no callback is offered.
 */
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class KickMemberFromPrivateRoomCommand : GameServiceCommand
{

    private ReqKickPlayerFromPrivateRoom req;

    public KickMemberFromPrivateRoomCommand(string roomId, string playerIdToBeKicked)
    {
        this.req = new ReqKickPlayerFromPrivateRoom();
        this.req.playerIdToBeKicked = playerIdToBeKicked;
        this.req.roomId = roomId;
    }

    override public int RpcType()
    {
        return 60;
    }

    /// <summary>
    /// Empty: nothing in a successful reply is read by this command.
    /// </summary>
    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
    }
}
