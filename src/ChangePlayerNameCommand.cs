/*
 * Asks the game service to change the player name, sending both the current name and the new name.
 * Like BattleReadyCommand, it only decodes the RespChangePlayerName reply when OnResponded is set;
 * otherwise the body bytes are ignored.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class ChangePlayerNameCommand : GameServiceCommand
{
	public Action<RespChangePlayerName> OnResponded;

	private ReqChangePlayerName changePlayerName;

	public ChangePlayerNameCommand(string currentPlayerName, string newPlayerName)
		: base()
	{
		this.changePlayerName = new ReqChangePlayerName();
		this.changePlayerName.currentPlayerName = currentPlayerName;
		this.changePlayerName.newPlayerName = newPlayerName;
	}
	public override int RpcType()
	{
		return 38;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		if (this.OnResponded != null)
		{
			RespChangePlayerName resp = protobuf.MessageReader.MergeFrom<RespChangePlayerName>(new RespChangePlayerName(), bytes);
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.changePlayerName);
	}
}
