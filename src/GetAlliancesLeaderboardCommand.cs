/*
 * Fetches the alliance leaderboard. No request fields are set, so only the RpcType and the base
 * headers identify the call. The reply is parsed into RespGetAlliancesLeaderBoard and passed to
 * OnResponded.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class GetAlliancesLeaderboardCommand : GameServiceCommand
{
	public Action<RespGetAlliancesLeaderBoard> OnResponded;
	private ReqGetAlliancesLeaderBoard req;

	public GetAlliancesLeaderboardCommand () : base()
	{
		this.req = new ReqGetAlliancesLeaderBoard();
	}
	public override int RpcType()
	{
		return 54;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespGetAlliancesLeaderBoard resp = protobuf.MessageReader.MergeFrom<RespGetAlliancesLeaderBoard>(new RespGetAlliancesLeaderBoard(), bytes);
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
}
