/*
 * Sends a Game Center id to the game service in an attach-login request. The id is wrapped in
 * ReqAttachGameCenterLogin at construction and written as the body during PrepareRpcRequest. When
 * the reply arrives it is always parsed, then given to OnResponded only if a listener is attached.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class AttachGameCenterCommand : GameServiceCommand
{
	public Action<RespAttachGameCenterLogin> OnResponded;

	private ReqAttachGameCenterLogin reqAttachGameCenterLogin;

	public AttachGameCenterCommand(string gameCenterId)
		: base()
	{
		this.reqAttachGameCenterLogin = new ReqAttachGameCenterLogin();
		this.reqAttachGameCenterLogin.gameCenterId = gameCenterId;
	}

	public override int RpcType()
	{
		return 204;
	}

	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespAttachGameCenterLogin resp = protobuf.MessageReader.MergeFrom<RespAttachGameCenterLogin>(new RespAttachGameCenterLogin(), bytes);
		if (OnResponded != null)
		{
			OnResponded(resp);
		}
	}

	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(reqAttachGameCenterLogin);
	}
}
