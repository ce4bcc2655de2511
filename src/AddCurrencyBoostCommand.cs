/*
 * Asks the game service to apply a currency boost, sending the boost id with the currency lists
 * from before and after the boost. The request is built once in the constructor and serialized
 * into the shared rpcRequest body when prepared. The parsed RespBoostCurrency is passed to
 * OnResponded.
 */
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;
using System;
using System.Collections.Generic;

public class AddCurrencyBoostCommand : GameServiceCommand
{
	public Action<RespBoostCurrency> OnResponded;

	private ReqBoostCurrency boostCurrency;

	public AddCurrencyBoostCommand(string currencyBoostId, List<Currency> currenciesBefore, List<Currency> currenciesAfter)
		: base()
	{
		this.boostCurrency = new ReqBoostCurrency();
		this.boostCurrency.currencyBoostId = currencyBoostId;
		this.boostCurrency.currenciesBefore = currenciesBefore;
		this.boostCurrency.currenciesAfter = currenciesAfter;
	}
	public override int RpcType()
	{
		return 52;
	}
	public override void ReceivedResponseBodyPayload(byte[] bytes)
	{
		RespBoostCurrency resp = protobuf.MessageReader.MergeFrom<RespBoostCurrency>(new RespBoostCurrency(), bytes);
		if (this.OnResponded != null)
		{
			this.OnResponded(resp);
		}
	}
	public override void PrepareRpcRequest()
	{
		// The base call first writes the client version, the request headers and the start time
		// for the lag measurement; only then is the body set on the same rpcRequest.
		base.PrepareRpcRequest();
		this.rpcRequest.requestBody = protobuf.MessageWriter.ToBytes(this.boostCurrency);
	}
}
