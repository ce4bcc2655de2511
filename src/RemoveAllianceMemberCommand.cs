/*
 * Removes the alliance member with the given id via type 30 and gives the decoded
 * RespRemoveAllianceMember to OnResponded if one is set.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class RemoveAllianceMemberCommand : GameServiceCommand
{

    public Action<RespRemoveAllianceMember> OnResponded;

    private ReqRemoveAllianceMember reqRemoveAllianceMember;

    public RemoveAllianceMemberCommand(string memberId) {
        this.reqRemoveAllianceMember = new ReqRemoveAllianceMember();
        this.reqRemoveAllianceMember.memberId = memberId;
    }

    override public int RpcType() {
        return 30;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Parsing comes before the null check, so it runs even when nothing listens.
        RespRemoveAllianceMember resp = MessageReader.MergeFrom<RespRemoveAllianceMember>(new RespRemoveAllianceMember(), bytes);
        if(this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }
    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // The body carries just the member id, serialized after the base preparation.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.reqRemoveAllianceMember);
    }
}
