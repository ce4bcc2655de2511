/*
 * Sends a ready request for a battle to the game service, carrying the battle id and ping
 * statistics. The response is only decoded when OnResponded has a listener, so a command without a
 * handler skips parsing entirely.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class BattleReadyCommand : GameServiceCommand
{
	public Action<RespBattleReady> OnResponded;
	private ReqBattleReady req;

	public BattleReadyCommand(string battleId, BattlePingStatsTO statsTO) : base()
	{
		this.req = new ReqBattleReady();
		this.req.battleId = battleId;
		this.req.pingStats = statsTO;
	}

	public override int RpcType()
	{
		return 22;
	}

	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		if (this.OnResponded != null)
		{
			RespBattleReady response = protobuf.MessageReader.MergeFrom<RespBattleReady>(new RespBattleReady(), bytes);
			this.OnResponded(response);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.req);
	}
}
