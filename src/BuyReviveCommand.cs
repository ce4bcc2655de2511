/*
 * Requests a revive paid with premium currency, sending the amount together with the currency
 * lists from before and after the purchase. The request message is built in the constructor and
 * serialized when prepared. The reply is parsed as RespBuyRevive and handed to OnResponded.
 */
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;
using System;
using System.Collections.Generic;

public class BuyReviveCommand : GameServiceCommand
{
	public Action<RespBuyRevive> OnResponded;

	private ReqBuyRevive buyRevive;

	public BuyReviveCommand(int amountPremium, List<Currency> currenciesBefore,
	                       List<Currency> currenciesAfter)
	                       : base()
	{
		this.buyRevive = new ReqBuyRevive();
        this.buyRevive.premiumAmount = amountPremium;
        this.buyRevive.currenciesBefore = currenciesBefore;
        this.buyRevive.currenciesAfter = currenciesAfter;
	}
	public override int RpcType()
	{
		return 53;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		// Parsed even when no listener is set.
		RespBuyRevive resp = protobuf.MessageReader.MergeFrom<RespBuyRevive>(new RespBuyRevive(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.buyRevive);
	}
}
