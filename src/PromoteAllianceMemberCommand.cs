/*
 * Asks the game service, as type 31, to promote the alliance member with the given id, and hands
 * the decoded RespPromoteAllianceMember to OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class PromoteAllianceMemberCommand : GameServiceCommand
{

    public Action<RespPromoteAllianceMember> OnResponded;

    private ReqPromoteAllianceMember reqPromoteAllianceMember;

    public PromoteAllianceMemberCommand(string memberId) {
        this.reqPromoteAllianceMember = new ReqPromoteAllianceMember();
        this.reqPromoteAllianceMember.memberId = memberId;
    }

    override public int RpcType() {
        return 31;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoded before the handler check, so it runs even with no listener.
        RespPromoteAllianceMember resp = MessageReader.MergeFrom<RespPromoteAllianceMember>(new RespPromoteAllianceMember(), bytes);
        if(this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }
    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // Sends only the member id, serialized after the base preparation.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.reqPromoteAllianceMember);
    }
}
