/*
 * Transfers alliance ownership to the member with the given id as type 33 and hands the decoded
 * RespTransferAllianceOwnership to OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class TransferAllianceOwnerCommand : GameServiceCommand
{

    public Action<RespTransferAllianceOwnership> OnResponded;

    private ReqTransferAllianceOwnership reqTransferAllianceOwner;

    public TransferAllianceOwnerCommand(string memberId) {
        this.reqTransferAllianceOwner = new ReqTransferAllianceOwnership();
        this.reqTransferAllianceOwner.memberId = memberId;
    }

    override public int RpcType() {
        return 33;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Parsed before the handler check, so decoding runs even without a listener.
        RespTransferAllianceOwnership resp = MessageReader.MergeFrom<RespTransferAllianceOwnership>(new RespTransferAllianceOwnership(), bytes);
        if(this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }
    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // Only the member id is serialized into the body.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.reqTransferAllianceOwner);
    }
}
