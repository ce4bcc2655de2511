/*
 * Requests up to a given number of recent replays across all players for one battle mode, as type
 * 56, and hands the decoded list response to OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;
using snake.gameconfig;

 public class ListRecentAllPlayersReplaysCommand : GameServiceCommand
 {
     public Action<RespListRecentAllPlayersReplays> OnResponded;

     private ReqListRecentAllPlayersReplays req;

     public ListRecentAllPlayersReplaysCommand(int numberOfReplays, BattleModeType battleModeType) {
         this.req = new ReqListRecentAllPlayersReplays();
         // numberOfReplays is passed through unchanged as the upper bound maxNumberOfReplays, so 0
         // or a negative value goes to the server as given.
         this.req.maxNumberOfReplays = numberOfReplays;
         this.req.battleModeType = battleModeType;
     }

     override public int RpcType() {
         return 56;
     }

     public override void ReceivedResponseBodyPayload(byte[] bytes)
     {
         // No decoding happens when OnResponded is null.
         if (this.OnResponded != null) {
             RespListRecentAllPlayersReplays resp = MessageReader.MergeFrom<RespListRecentAllPlayersReplays>(new RespListRecentAllPlayersReplays(), bytes);
             this.OnResponded(resp);
         }
     }

     public override void PrepareRpcRequest()
     {
         base.PrepareRpcRequest();
         this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
         // Copies RpcType(), 56, into requestType after the body is set.
         this.rpcRequest.requestType = RpcType();
     }
 }
