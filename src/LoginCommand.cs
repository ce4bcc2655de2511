/*
 * Sends a prebuilt ReqLogin to the identity service as type 200 and reports the ticket and guest
 * UUID from the reply through OnLoggedIn.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class LoginCommand : IdentityServiceCommand
{

    /// <summary>
    /// Arguments are, in order, RespLogin.ticket and then RespLogin.guestUUID.
    /// </summary>
    public Action<String, String> OnLoggedIn;

    private ReqLogin req;

    public LoginCommand(ReqLogin req) {
        this.req = req;
    }

    public override int RpcType() {
        return 200;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoded before the handler check, so parsing runs even without a listener.
        var respLogin = MessageReader.MergeFrom<RespLogin>(new RespLogin(), bytes);
        if(this.OnLoggedIn != null) {
            this.OnLoggedIn(respLogin.ticket, respLogin.guestUUID);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // The request passed to the constructor is serialized only here, not at construction.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(req);
    }
}
