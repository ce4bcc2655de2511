/*
 * Sends a join request for one alliance id under type code 26 and passes the decoded
 * RespJoinAlliance to OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

 public class JoinAllianceCommand : GameServiceCommand
 {
     public Action<RespJoinAlliance> OnResponded;

     private ReqJoinAlliance reqJoinAlliance;

     public JoinAllianceCommand(string allianceId){
         this.reqJoinAlliance = new ReqJoinAlliance();
         this.reqJoinAlliance.id = allianceId;
     }

     override public int RpcType()
     {
         return 26;
     }

     public override void ReceivedResponseBodyPayload(byte[] bytes)
     {
         // Decoding happens before the handler check, so it runs even when OnResponded is null.
         RespJoinAlliance resp = MessageReader.MergeFrom<RespJoinAlliance>(new RespJoinAlliance(), bytes);
         if(this.OnResponded != null) {
             this.OnResponded(resp);
         }
     }

     public override void PrepareRpcRequest() {
         base.PrepareRpcRequest();
         // Serializes the request after the base preparation; requestType is not set in this
         // method.
         this.rpcRequest.requestBody = MessageWriter.ToBytes(this.reqJoinAlliance);
     }
 }
