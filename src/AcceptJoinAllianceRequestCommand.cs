/*
 * Sends a game-service request that accepts a pending request to join a private alliance,
 * identified by a notification id. The constructor fills the request message, and
 * PrepareRpcRequest serializes it once the base headers are set. ReceivedResponseBodyPayload
 * parses the reply and hands it to OnResponded.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class AcceptJoinAllianceRequestCommand : GameServiceCommand
{
	public Action<RespAcceptRequestJoinPrivateAlliance> OnResponded;

	private ReqAcceptRequestJoinPrivateAlliance reqAcceptRequestJoinPrivateAlliance;

	public AcceptJoinAllianceRequestCommand(string notificationId)
		: base()
	{
		this.reqAcceptRequestJoinPrivateAlliance = new ReqAcceptRequestJoinPrivateAlliance();
		this.reqAcceptRequestJoinPrivateAlliance.notificationId = notificationId;
	}
	public override int RpcType()
	{
		return 36;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespAcceptRequestJoinPrivateAlliance resp = protobuf.MessageReader.MergeFrom<RespAcceptRequestJoinPrivateAlliance>(new RespAcceptRequestJoinPrivateAlliance(), bytes);
		// The reply is parsed even when no listener is attached.
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.reqAcceptRequestJoinPrivateAlliance);
	}
}
