/*
 * Requests entry to the lobby of one battle slot id under type code 4 and reports the decoded
 * RespJoinLobby through OnResponded.
 */
using System;
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;

public class JoinLobbyCommand : GameServiceCommand
{
    public Action<RespJoinLobby> OnResponded;

    private ReqJoinLobby joinLobby;

    public JoinLobbyCommand(String battleSlotId) {
        this.joinLobby = new ReqJoinLobby();
        this.joinLobby.battleSlotId = battleSlotId;
    }

    override public int RpcType() {
        return 4;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
        // Decoding is skipped entirely when nothing listens.
        if (this.OnResponded != null) {
            RespJoinLobby resp = MessageReader.MergeFrom<RespJoinLobby>(new RespJoinLobby(), bytes);
            this.OnResponded(resp);
        }
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        // The body holds only the battle slot id and is serialized after the base preparation.
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.joinLobby);
    }
}
