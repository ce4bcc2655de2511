/*
 * Resets a battle mode for one battle slot id as type 47, sending the player's currency lists
 * before and after, and passes the decoded RespResetBattleMode to OnResponded.
 */
using System;
using System.Collections.Generic;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.model;
using snake.game.proto;

public class ResetBattleModeCommand : GameServiceCommand
{
    public Action<RespResetBattleMode> OnResponded;

    private ReqResetBattleMode req;

    public ResetBattleModeCommand(string battleSlotId, List<Currency> currenciesBefore, List<Currency> currenciesAfter) {
        this.req = new ReqResetBattleMode();
        this.req.battleSlotId = battleSlotId;
        // Both lists are sent as they are handed in; the command does not compare them.
        this.req.currenciesBefore = currenciesBefore;
        this.req.currenciesAfter = currenciesAfter;
    }

    override public int RpcType() {
        return 47;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoded whether or not OnResponded is set.
        RespResetBattleMode resp = MessageReader.MergeFrom<RespResetBattleMode>(new RespResetBattleMode(), bytes);
        if (this.OnResponded != null) {
            this.OnResponded(resp);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // Serialized after the base preparation.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.req);
    }
}
