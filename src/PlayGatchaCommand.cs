/*
 * Plays a gatcha by id, optionally tied to a bundle IAP id, as type 16, and forwards the decoded
 * RespPlayGatcha to OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

 public class PlayGatchaCommand : GameServiceCommand
 {
     public Action<RespPlayGatcha> OnResponded;

     /// <summary>
     /// Public, so callers can reach the request until PrepareRpcRequest serializes it.
     /// </summary>
     public ReqPlayGatcha playGatcha;

     /// <summary>
     /// bundleIapId defaults to null when it is omitted.
     /// </summary>
     public PlayGatchaCommand(string gatchaId, string bundleIapId = null) {
         this.playGatcha = new ReqPlayGatcha();
         this.playGatcha.gatchaId = gatchaId;
         this.playGatcha.bundleIapId = bundleIapId;
     }

     override public int RpcType() {
         return 16;
     }

     public override void ReceivedResponseBodyPayload(byte[] bytes)
     {
         // Decoded whether or not a handler is set.
         RespPlayGatcha resp = MessageReader.MergeFrom<RespPlayGatcha>(new RespPlayGatcha(), bytes);
         if(this.OnResponded != null) {
             this.OnResponded(resp);
         }
     }

     public override void PrepareRpcRequest() {
         base.PrepareRpcRequest();
         this.rpcRequest.requestBody = MessageWriter.ToBytes(this.playGatcha);
     }
 }
