/*
 * Sends a request to join a private alliance by id as type 34 and forwards the decoded
 * RespRequestJoinPrivateAlliance to OnResponded. JoinAllianceCommand takes the same single
 * alliance id but uses type 26 and a different request message.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class RequestJoinPrivateAllianceCommand : GameServiceCommand {

    public Action<RespRequestJoinPrivateAlliance> OnResponded;

    private ReqRequestJoinPrivateAlliance reqRequestJoinPrivateAlliance;

    public RequestJoinPrivateAllianceCommand(string allianceId){
        this.reqRequestJoinPrivateAlliance = new ReqRequestJoinPrivateAlliance();
        this.reqRequestJoinPrivateAlliance.id = allianceId;
    }

    override public int RpcType() {
        return 34;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoded unconditionally, before any check for a handler.
        RespRequestJoinPrivateAlliance resp = MessageReader.MergeFrom<RespRequestJoinPrivateAlliance>(new RespRequestJoinPrivateAlliance(), bytes);
        if(this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }
    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // Only the alliance id is serialized into the body.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.reqRequestJoinPrivateAlliance);
    }
}
