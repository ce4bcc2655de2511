/*
 * Sends a global chat message as type 41 and hands the reply's timeOfSending to OnResponded;
 * decoding is skipped without a listener.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class SendGlobalChatMessageCommand : GameServiceCommand
{
    public Action<long> OnResponded;

    private ReqSendGlobalChatMessage req;

    public SendGlobalChatMessageCommand(String message) {
        this.req = new ReqSendGlobalChatMessage();
        this.req.message = message;
    }

    override public int RpcType() {
        return 41;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        if (this.OnResponded != null) {
            RespSendGlobalChatMessage resp = MessageReader.MergeFrom<RespSendGlobalChatMessage>(new RespSendGlobalChatMessage(), bytes);
            // The rest of the response is dropped; only the send time reaches the handler.
            this.OnResponded(resp.timeOfSending);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
    }
}
