/*
 * Sends a leave request for an alliance id under type 27 and passes the decoded RespLeaveAlliance
 * to OnResponded if one is set.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class LeaveAllianceCommand : GameServiceCommand
{

    public Action<RespLeaveAlliance> OnResponded;

    private ReqLeaveAlliance reqLeaveAlliance;

    public LeaveAllianceCommand(string allianceId) {
        this.reqLeaveAlliance = new ReqLeaveAlliance();
        this.reqLeaveAlliance.id = allianceId;
    }

    override public int RpcType() {
        return 27;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Parsed unconditionally, before the null check on the handler.
        RespLeaveAlliance resp = MessageReader.MergeFrom<RespLeaveAlliance>(new RespLeaveAlliance(), bytes);
        if (this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }
    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // Only the alliance id travels in the body, serialized after the base preparation.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.reqLeaveAlliance);
    }
}
