/*
 * Sends a request to cancel joining a private alliance. The request message has no fields set
 * here, so the body is just the empty serialized message, and the call is told apart only by its
 * RpcType and the base headers. The parsed reply goes to OnResponded.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class CancelJoinPrivateAllianceRequest : GameServiceCommand
{
	public Action<RespCancelRequestJoinPrivateAlliance> OnResponded;

	private ReqCancelRequestJoinPrivateAlliance reqCancelRequestJoinPrivateAlliance;

	public CancelJoinPrivateAllianceRequest()
		: base()
	{
		this.reqCancelRequestJoinPrivateAlliance = new ReqCancelRequestJoinPrivateAlliance();
	}
	public override int RpcType()
	{
		return 35;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespCancelRequestJoinPrivateAlliance resp = protobuf.MessageReader.MergeFrom<RespCancelRequestJoinPrivateAlliance>(new RespCancelRequestJoinPrivateAlliance(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.reqCancelRequestJoinPrivateAlliance);
	}
}
