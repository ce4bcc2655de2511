/*
 * Fetches one alliance by id, optionally with its number of online members. The constructor fills
 * the request, and the two getters read the same values back from it.
 */
using sharedlibs.rpc;
using snake.game.proto;
using System;

public class GetAllianceCommand : GameServiceCommand
{
	public Action<RespGetAlliance> OnResponded;

	private ReqGetAlliance reqGetAlliance;

	public GetAllianceCommand(string allianceId, bool withNumberOfOnlineMembers) : base()
	{
		this.reqGetAlliance = new ReqGetAlliance();
		this.reqGetAlliance.id = allianceId;
		this.reqGetAlliance.withNumberOfOnlineMembers = withNumberOfOnlineMembers;
	}

	public override int RpcType()
	{
		return 28;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespGetAlliance resp = protobuf.MessageReader.MergeFrom<RespGetAlliance>(new RespGetAlliance(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.reqGetAlliance);
	}
	public string GetAllianceId()
	{
		return this.reqGetAlliance.id;
	}
	/// <summary>
	/// Returns the online-members flag, not a member list.
	/// </summary>
	public bool IsGetWithMemebers()
	{
		return this.reqGetAlliance.withNumberOfOnlineMembers;
	}
}
