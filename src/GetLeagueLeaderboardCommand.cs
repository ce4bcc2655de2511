/*
 * Requests the league leaderboard with an empty request message. The base class supplies the
 * headers and timing, this class supplies the body, and the parsed RespGetLeagueLeaderboard is
 * passed to OnResponded if one is set.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class GetLeagueLeaderboardCommand : GameServiceCommand
{
	public Action<RespGetLeagueLeaderboard> OnResponded;
	private ReqGetLeagueLeaderboard req;

	public GetLeagueLeaderboardCommand() : base()
	{
		this.req = new ReqGetLeagueLeaderboard();
	}
	public override int RpcType()
	{
		return 63;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespGetLeagueLeaderboard resp = protobuf.MessageReader.MergeFrom<RespGetLeagueLeaderboard>(new RespGetLeagueLeaderboard(), bytes);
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
