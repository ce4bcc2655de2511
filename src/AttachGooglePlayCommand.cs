/*
 * Sends a Google Play id to the game service in an attach-login request. It follows the same three
 * steps as the other commands: build the request in the constructor, serialize it as the body
 * after the base headers in PrepareRpcRequest, and parse the reply for OnResponded.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class AttachGooglePlayCommand : GameServiceCommand
{
	public Action<RespAttachGooglePlayLogin> OnResponded;

	private ReqAttachGooglePlayLogin reqAttachgooglePlayLogin;

	public AttachGooglePlayCommand(string googlePlayId)
		: base()
	{
		this.reqAttachgooglePlayLogin = new ReqAttachGooglePlayLogin();
		this.reqAttachgooglePlayLogin.googlePlayId = googlePlayId;
	}
	public override int RpcType()
	{
		return 203;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespAttachGooglePlayLogin resp = protobuf.MessageReader.MergeFrom<RespAttachGooglePlayLogin>(new RespAttachGooglePlayLogin(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.reqAttachgooglePlayLogin);
	}
}
