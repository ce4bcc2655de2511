/*
 * Requests the hall of fame from the game service with an empty request message. PrepareRpcRequest
 * adds only that body to the base headers. The parsed RespGetHallOfFame goes to OnResponded when a
 * listener is attached.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class GetHallOfFameCommand : GameServiceCommand
{
	public Action<RespGetHallOfFame> OnResponded;
	private ReqGetHallOfFame req;

	public GetHallOfFameCommand() : base()
	{
		this.req = new ReqGetHallOfFame();
	}
	public override int RpcType()
	{
		return 17;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespGetHallOfFame response = protobuf.MessageReader.MergeFrom<RespGetHallOfFame>(new RespGetHallOfFame(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(response);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.req);
	}
}
