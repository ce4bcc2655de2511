/*
 * Updates an alliance's settings as type 57 (name, description, location, alliance type, badge id
 * and required trophies) and forwards the decoded RespUpdateAlliance to OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;

public class UpdateAllianceCommand : GameServiceCommand {

    public Action<RespUpdateAlliance> OnResponded;

    private ReqUpdateAlliance reqUpdateAlliance;

    /// <summary>
    /// All six values are sent on every call; the constructor has no optional parameters.
    /// </summary>
    public UpdateAllianceCommand(string name, string description, string location, AllianceType type, string badgeId, int requiredTrophies) {
        this.reqUpdateAlliance = new ReqUpdateAlliance();
        this.reqUpdateAlliance.name = name;
        this.reqUpdateAlliance.description = description;
        this.reqUpdateAlliance.location = location;
        // The parameter named type is stored in allianceType.
        this.reqUpdateAlliance.allianceType = type;
        this.reqUpdateAlliance.badgeId = badgeId;
        this.reqUpdateAlliance.requiredTrophies = requiredTrophies;
    }

    override public int RpcType() {
        return 57;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoded before the null check on OnResponded.
        RespUpdateAlliance resp = MessageReader.MergeFrom<RespUpdateAlliance>(new RespUpdateAlliance(), bytes);
        if(this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.reqUpdateAlliance);
    }
}
