/*
 * Submits a single-player battle result for verification as type 37, sending the result, the game
 * config version, the map level template id, the initial BattleTO and the recorded events, and
 * hands the decoded response to OnResponded.
 */
using System;
using System.Collections.Generic;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;
using snake.model;

public class VerifySinglePlayerBattleResultCommand : GameServiceCommand
{
    public Action<RespVerifySinglePlayerBattleResult> OnResponded;

    private ReqVerifySinglePlayerBattleResult verifyReq;

    /// <summary>
    /// Unlike VerifyBattleResultCommand, no battle ticket is sent; the initial battle state and the
    /// recorded events are sent instead.
    /// </summary>
    public VerifySinglePlayerBattleResultCommand(BattleResultTO result, string gameConfigVersion, string mapLevelTemplateId,
        BattleTO initBattleTO, List<BattleRecordedEvent> events)
    {
        this.verifyReq = new ReqVerifySinglePlayerBattleResult();
        this.verifyReq.result = result;
        this.verifyReq.mapLevelTemplateId = mapLevelTemplateId;
        this.verifyReq.gameConfigVersion = gameConfigVersion;
        this.verifyReq.initBattleTO = initBattleTO;
        this.verifyReq.events = events;
    }

    override public int RpcType() {
        return 37;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoded before the handler check, even when nothing listens.
        var resp = MessageReader.MergeFrom<RespVerifySinglePlayerBattleResult>(new RespVerifySinglePlayerBattleResult(), bytes);
        if (this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.verifyReq);
    }
}
