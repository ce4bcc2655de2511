/*
 * Fetches details for a list of player ids. The ids go into the request at construction and are
 * serialized after the base headers. The whole RespGetPlayerDetails is passed to OnResponded.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;
using System.Collections.Generic;

public class GetPlayerDetailsCommand : GameServiceCommand
{
	public Action<RespGetPlayerDetails> OnResponded;
	private ReqGetPlayerDetails req;

	public GetPlayerDetailsCommand(List<string> playerIds) : base()
	{
		this.req = new ReqGetPlayerDetails();
		this.req.playerIds = playerIds;
	}

	public override int RpcType()
	{
		return 51;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespGetPlayerDetails resp = protobuf.MessageReader.MergeFrom<RespGetPlayerDetails>(new RespGetPlayerDetails(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}

	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.req);
	}
	/// <summary>
	/// Reads the ids back from the request message.
	/// </summary>
	public List<string> GetPlayerIds()
	{
		return this.req.playerIds;
	}
}
