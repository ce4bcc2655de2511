/*
 * Creates an alliance through the game service. It sends the name, description, location, type,
 * badge, required trophies, and the currency lists from before and after creation. Every value is
 * assigned to ReqCreateAlliance in the constructor, so the command carries one fixed request.
 * PrepareRpcRequest serializes that request after the base headers, and the parsed
 * RespCreateAlliance goes to OnResponded.
 */
using sharedlibs.rpc;
using snake.game.proto;
using snake.game.model;
using System;
using System.Collections.Generic;

public class CreateAllianceCommand : GameServiceCommand
{
	public Action<RespCreateAlliance> OnResponded;

	private ReqCreateAlliance reqCreateAlliance;

	public CreateAllianceCommand(string name, string description, string location, AllianceType type, string badgeId, int requiredTrophies,
	                           List<Currency> currenciesBefore, List<Currency> currenciesAfter)
	                           : base()
	{
		this.reqCreateAlliance = new ReqCreateAlliance();
		this.reqCreateAlliance.name = name;
		this.reqCreateAlliance.description = description;
		this.reqCreateAlliance.location = location;
		this.reqCreateAlliance.allianceType = type;
		this.reqCreateAlliance.badgeId = badgeId;
		// requiredTrophies is sent as given; this class checks no range.
		this.reqCreateAlliance.requiredTrophies = requiredTrophies;
		this.reqCreateAlliance.currenciesBefore = currenciesBefore;
		this.reqCreateAlliance.currenciesAfter = currenciesAfter;
	}

	public override int RpcType()
	{
		return 25;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespCreateAlliance resp = protobuf.MessageReader.MergeFrom<RespCreateAlliance>(new RespCreateAlliance(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.reqCreateAlliance);
	}
}
