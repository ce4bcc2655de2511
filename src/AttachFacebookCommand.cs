/*
 * Sends a Facebook id to the game service in an attach-login request. The constructor stores the
 * id in the request message, and PrepareRpcRequest serializes it after the base class has written
 * the headers. The reply is decoded into RespAttachFacebookLogin and forwarded to OnResponded if a
 * handler is set.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class AttachFacebookCommand : GameServiceCommand
{
	public Action<RespAttachFacebookLogin> OnResponded;

	private ReqAttachFacebookLogin reqAttachFacebookLogin;

	public AttachFacebookCommand(string facebookId)
		: base()
	{
		this.reqAttachFacebookLogin = new ReqAttachFacebookLogin();
		this.reqAttachFacebookLogin.facebookId = facebookId;
	}
	public override int RpcType()
	{
		return 202;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespAttachFacebookLogin resp = protobuf.MessageReader.MergeFrom<RespAttachFacebookLogin>(new RespAttachFacebookLogin(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.reqAttachFacebookLogin);
	}
}
