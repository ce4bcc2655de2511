/*
 * Sends type code 8 with no request body set here, and ignores the response.
 */
using net.rpc;
using sharedlibs.rpc;
using snake.game.proto;

public class LeaveLobbyCommand : GameServiceCommand
{

    public LeaveLobbyCommand() { }

    override public int RpcType() {
        return 8;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
    }
}
