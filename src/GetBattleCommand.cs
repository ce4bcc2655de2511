/*
 * Looks up a battle by its ticket through the game service. The ticket is the only request field;
 * it is serialized as the body after the base headers are written. The parsed RespGetBattle is
 * handed to OnResponded.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class GetBattleCommand : GameServiceCommand
{
	public Action<RespGetBattle> OnResponded;

	private ReqGetBattle reqGetBattle;

	public GetBattleCommand(string battleTicket)
		: base()
	{
		this.reqGetBattle = new ReqGetBattle();
		this.reqGetBattle.battleTicket = battleTicket;
	}
	public override int RpcType()
	{
		return 5;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespGetBattle resp = protobuf.MessageReader.MergeFrom<RespGetBattle>(new RespGetBattle(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.reqGetBattle);
	}
}
