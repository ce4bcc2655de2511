/*
 * Fetches the global best-trophy leaderboard. It sends an empty request message on top of the base
 * headers and forwards the decoded RespGetGlobalBestTrophyLeaderBoard to OnResponded. The reply is
 * parsed even when no listener is set.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class GetGlobalBestTrophyLeaderBoardCommand : GameServiceCommand
{
	public Action<RespGetGlobalBestTrophyLeaderBoard> OnResponded;
	private ReqGetGlobalBestTrophyLeaderBoard req;

	public GetGlobalBestTrophyLeaderBoardCommand() : base()
	{
		this.req = new ReqGetGlobalBestTrophyLeaderBoard();
	}
	public override int RpcType()
	{
		return 50;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespGetGlobalBestTrophyLeaderBoard resp = protobuf.MessageReader.MergeFrom<RespGetGlobalBestTrophyLeaderBoard>(new RespGetGlobalBestTrophyLeaderBoard(), bytes);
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
