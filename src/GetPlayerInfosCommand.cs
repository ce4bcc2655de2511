/*
 * Fetches player info records for a list of ids. Unlike GetPlayerDetailsCommand, it splits the
 * reply: OnResponded receives the list of found PlayerInfoTO records and the ids the server marked
 * invalid, rather than the whole response.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;
using System.Collections.Generic;
using snake.game.model;

public class GetPlayerInfosCommand : GameServiceCommand
{
	public Action<List<PlayerInfoTO>, List<string>> OnResponded;
	private ReqGetPlayerInfos req;

	public GetPlayerInfosCommand(List<string> playerIds) : base()
	{
		this.req = new ReqGetPlayerInfos();
		this.req.playerIds = playerIds;
	}

	public override int RpcType()
	{
		return 45;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespGetPlayerInfos resp = protobuf.MessageReader.MergeFrom<RespGetPlayerInfos>(new RespGetPlayerInfos(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp.playerInfos, resp.invalidPlayerIds);
		}
	}

	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.req);
	}
	/// <summary>
	/// Reads the requested ids back from the request message.
	/// </summary>
	public List<string> GetPlayerIds()
	{
		return this.req.playerIds;
	}
}
