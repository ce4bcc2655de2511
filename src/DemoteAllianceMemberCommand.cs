/*
 * Demotes an alliance member, identified by member id, through the game service. The id is placed
 * in ReqDemoteAllianceMember at construction and serialized as the body after the base headers.
 * The reply is always parsed, then passed to OnResponded if one is set.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class DemoteAllianceMemberCommand : GameServiceCommand
{
	public Action<RespDemoteAllianceMember> OnResponded;

	private ReqDemoteAllianceMember reqDemoteAllianceMember;

	public DemoteAllianceMemberCommand(string memberId)
		: base()
	{
		this.reqDemoteAllianceMember = new ReqDemoteAllianceMember();
		this.reqDemoteAllianceMember.memberId = memberId;
	}

	public override int RpcType()
	{
		return 32;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespDemoteAllianceMember resp = protobuf.MessageReader.MergeFrom<RespDemoteAllianceMember>(new RespDemoteAllianceMember(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.reqDemoteAllianceMember);
	}
}
