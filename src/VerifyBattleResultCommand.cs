/*
 * Submits a battle result for verification as type 6, together with the battle ticket, a list of
 * lag histograms and the map level template id, and passes the decoded RespVerifyBattleResult to
 * OnResponded.
 */
using System;
using System.Collections.Generic;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;
using snake.model;

public class VerifyBattleResultCommand : GameServiceCommand
{
    public Action<RespVerifyBattleResult> OnResponded;

    private ReqVerifyBattleResult verifyReq;

    public VerifyBattleResultCommand(string battleTicket, BattleResultTO result,
        List<LagHistogramTO> histogram, string mapLevelTemplateId)
    {
        this.verifyReq = new ReqVerifyBattleResult();
        this.verifyReq.battleTicket = battleTicket;
        this.verifyReq.result = result;
        // The histogram list is attached as given; the command does not inspect it.
        this.verifyReq.histogram = histogram;
        this.verifyReq.mapLevelTemplateId = mapLevelTemplateId;
    }

    override public int RpcType() {
        return 6;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoded even when no handler is attached.
        RespVerifyBattleResult resp = MessageReader.MergeFrom<RespVerifyBattleResult>(new RespVerifyBattleResult(), bytes);
        if (this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // Serialized after the base preparation.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.verifyReq);
    }
}
