/*
 * Sends a battle description to the game service to create a battle. The BattleTO is wrapped in
 * ReqCreateBattle at construction and serialized after the base headers. The decoded
 * RespCreateBattle is passed to OnResponded when a listener exists.
 */
using sharedlibs.rpc;
using snake.game.proto;
using snake.model;
using System;

public class CreateBattleCommand : GameServiceCommand
{
	public Action<RespCreateBattle> OnResponded;
	private ReqCreateBattle req;

	public CreateBattleCommand(BattleTO battleTO) : base()
	{
		this.req = new ReqCreateBattle();
		this.req.battle = battleTO;
	}

	public override int RpcType()
	{
		return 21;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespCreateBattle resp = protobuf.MessageReader.MergeFrom<RespCreateBattle>(new RespCreateBattle(), bytes);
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
