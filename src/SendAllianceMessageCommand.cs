/*
 * Posts a text message to the alliance chat as type 48 and reports the server's time of sending
 * and notification id through OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class SendAllianceMessageCommand : GameServiceCommand
{

    /// <summary>
    /// Arguments are resp.timeOfSending and then resp.notificationId.
    /// </summary>
    public Action<long, string> OnResponded;

    private ReqSendAllianceMessage req;

    public SendAllianceMessageCommand(string message) {
        this.req = new ReqSendAllianceMessage();
        this.req.message = message;
    }

    override public int RpcType() {
        return 48;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoding is skipped when no handler is attached.
        if (this.OnResponded != null) {
            RespSendAllianceMessage resp = MessageReader.MergeFrom<RespSendAllianceMessage>(new RespSendAllianceMessage(), bytes);
            this.OnResponded(resp.timeOfSending, resp.notificationId);
        }
    }
    public override void PrepareRpcRequest(){
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
    }
    /// <summary>
    /// Returns the text stored in the request at construction.
    /// </summary>
    public string GetMessage() {
        return this.req.message;
    }
}
