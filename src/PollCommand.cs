/*
 * Sends type code 1 with no body set here; errors go to OnRequestFailure and successful payloads
 * are ignored.
 */
using net.rpc;
using sharedlibs.rpc;
using snake.game.proto;

public class PollCommand : GameServiceCommand
{

    public PollCommand() {
    }

    override public int RpcType() {
        return 1;
    }

    /// <summary>
    /// Forwards the failed response unchanged, and skips the call when no failure handler is
    /// attached.
    /// </summary>
    public override void ReceivedError(RpcResponse rpcResponse)
    {
        if (this.OnRequestFailure != null) {
            this.OnRequestFailure(rpcResponse);
        }
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
    }
}
