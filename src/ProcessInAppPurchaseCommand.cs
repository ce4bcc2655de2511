/*
 * Reports an in-app purchase to the game service as type 39, with the receipt, the player's
 * currency lists before and after, and optionally the product and a bundle product id; the decoded
 * RespProcessInAppPurchase goes to OnResponded.
 */
using System;
using System.Collections.Generic;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig.iap;

public class ProcessInAppPurchaseCommand : GameServiceCommand
{
    /// <summary>
    /// Receives the whole decoded response object, not selected fields.
    /// </summary>
    public Action<RespProcessInAppPurchase> OnResponded;

    private ReqProcessInAppPurchase processInAppPurchase;

    /// <summary>
    /// product and bundleProductId default to null; both currency lists are sent exactly as passed
    /// in.
    /// </summary>
    public ProcessInAppPurchaseCommand( IAPReceipt receipt, List<Currency> currenciesBefore, List<Currency> currenciesAfter, IAPProduct product = null, String bundleProductId = null) {
        this.processInAppPurchase = new ReqProcessInAppPurchase();
        this.processInAppPurchase.receipt = receipt;
        this.processInAppPurchase.product = product;
        this.processInAppPurchase.currenciesBefore = currenciesBefore;
        this.processInAppPurchase.currenciesAfter = currenciesAfter;
        this.processInAppPurchase.bundleProductId = bundleProductId;
    }

    override public int RpcType() {
        return 39;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // No decoding happens when OnResponded is null.
        if (this.OnResponded != null) {
            RespProcessInAppPurchase resp = MessageReader.MergeFrom<RespProcessInAppPurchase>(new RespProcessInAppPurchase(), bytes);
            this.OnResponded(resp);
        }
    }
    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // Serialization happens only here, after the base preparation, not in the constructor.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.processInAppPurchase);
    }
}
