/*
 * Uploads a battle recording as type 20; the constructor serializes the BattleRecordingTO and
 * compresses those bytes, and the response is ignored.
 */
using net.rpc;
using protobuf;
using sharedlibs.rpc;
using snake.game.proto;
using snake.model;

public class RecordBattleCommand : GameServiceCommand
{
    public readonly ReqRecordBattle recordBattleReq;

    public RecordBattleCommand(BattleRecordingTO recording) {
        this.recordBattleReq = new ReqRecordBattle();

        // Serialization and compression are done once here, so later edits to recording do not
        // change what is sent.
        var bytes = MessageWriter.ToBytes(recording);
        this.recordBattleReq.recording = Compression.Compress(bytes);
    }

    override public int RpcType() {
        return 20;
    }

    public override void ReceivedResponseBodyPayload(byte[] bytes)
    {
    }

    public override void PrepareRpcRequest()
    {
        base.PrepareRpcRequest();
        this.rpcRequest.requestBody = MessageWriter.ToBytes(this.recordBattleReq);
    }
}
