/*
 * Sends a chat message to a battle room id as type 42 and passes only the reply's timeOfSending to
 * OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class SendBattleChatMessageCommand : GameServiceCommand
{
    public Action<long> OnResponded;

    private ReqSendBattleChatMessage req;

    public SendBattleChatMessageCommand(string roomId, string message) {
        this.req = new ReqSendBattleChatMessage();
        this.req.message = message;
        this.req.roomId = roomId;
    }

    override public int RpcType() {
        return 42;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoding is skipped when no handler is attached.
        if (this.OnResponded != null) {
            RespSendBattleChatMessage resp = MessageReader.MergeFrom<RespSendBattleChatMessage>(new RespSendBattleChatMessage(), bytes);
            this.OnResponded(resp.timeOfSending);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // The room id and the message go together in one serialized request.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
    }
}
