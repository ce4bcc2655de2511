/*
 * Sends a lobby update carrying a battle id as type 7; the reply is ignored and no callback is
 * offered.
 */
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class UpdateLobbyCommand : GameServiceCommand
{
    private ReqUpdateLobby updateLobby;

    public UpdateLobbyCommand(string battleId) {
        this.updateLobby = new ReqUpdateLobby();
        this.updateLobby.battleId = battleId;
    }

    override public int RpcType() {
        return 7;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // The body holds just the battle id.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.updateLobby);
    }
}
