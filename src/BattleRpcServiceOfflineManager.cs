/*
 * Answers battle commands locally and never touches the network. RpcRequestTask looks up a
 * response builder by RPC type and delivers the result to the command in the same step. End-battle
 * requests get a BattleIsEnded status and battle events get OK. Snake-kill confirmations echo the
 * snake id back, and missing-event requests return each requested key as a rejected unknown event.
 * Types without a builder get a bare response carrying only the request type, and start, close,
 * singleton sends and bad-signal registration do nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using common;
using net.rpc;
using protobuf;
using snake.model;
using snake.model.events;
using snake.proto;

public class BattleRpcServiceOfflineManager : BattleRpcServiceManager
{
    /// <summary>
    /// Maps a BattleRpcType id to the method that builds its response; it is filled once, in the
    /// constructor.
    /// </summary>
    private Dictionary<int, OfflineRespCreator> respCreators = new Dictionary<int, OfflineRespCreator>();

    public BattleRpcServiceOfflineManager()
    {
        respCreators.Add(BattleRpcType.EndBattle, OfflineEndBattleResponse);
        respCreators.Add(BattleRpcType.BattleEvent, OfflineBattleEventResponse);
        respCreators.Add(BattleRpcType.ConfirmSnakeKilled, OfflineConfirmSnakeKilledResponse);
        respCreators.Add(BattleRpcType.GetMissingEvents, OfflineGetMissingEvent);
    }

    public override void Close()
    {

    }

    public override void StartService(RpcServiceConfig rpcServiceConfig)
    {

    }

    public override IEnumerator RpcRequestTask<T>(T cmd)
    {
        // The response is built and delivered during the first MoveNext, before the single yield,
        // so one step of the coroutine completes the request.
        BattleRpcResponse resp = OfflineResponse(cmd);
        // The RPC-level and the command-level callbacks both receive the same response object.
        cmd.OnRpcResponded(cmd.GetRpcRequest().id, resp);
        cmd.OnCommandResponded(resp);
        yield return null;
    }

    public override void RegisterOnBadSignalListener(Action OnBadSignal)
    {
    }

    public override void SendSingletonRpc<T>(T cmd)
    {

    }

    private BattleRpcResponse OfflineResponse<T>(T cmd) where T : AbstractBattleCommand
    {
        // Preparing first fills the request whose requestBody the builders below parse.
        cmd.PrepareRpcRequest();
        if (respCreators.ContainsKey(cmd.RpcType()))
        {
            return respCreators[cmd.RpcType()](cmd.RpcType(), cmd.GetRpcRequest().requestBody);
        }
        else
        {
            // Unmapped types, such as StartBattle or Sync, get a response with only reqType set
            // and the status left at its default.
            return new BattleRpcResponse
            {
                reqType = (BattleRequestType)cmd.RpcType()
            };
        }
    }

    private BattleRpcResponse OfflineEndBattleResponse(int reqType, byte[] reqData)
    {
        return new BattleRpcResponse
        {
            reqType = (BattleRequestType)reqType,
            status = BattleRequestResultStatus.BattleIsEnded
        };
    }

    private BattleRpcResponse OfflineBattleEventResponse(int reqType, byte[] reqData)
    {
        return new BattleRpcResponse
        {
            reqType = (BattleRequestType)reqType,
            status = BattleRequestResultStatus.OK
        };
    }

    private BattleRpcResponse OfflineConfirmSnakeKilledResponse(int reqType, byte[] reqData)
    {
        BattleRpcResponse resp = new BattleRpcResponse();
        resp.reqType = (BattleRequestType)reqType;
        resp.status = BattleRequestResultStatus.OK;

        // reqData is a serialized BattleRpcRequest; its reqPayload is decoded a second time to
        // read the snake id that is echoed back.
        BattleRpcRequest rpcReq = MessageReader.MergeFrom(new BattleRpcRequest(), reqData);
        ReqConfirmSnakeKilled reqPayload = MessageReader.MergeFrom(new ReqConfirmSnakeKilled(), rpcReq.reqPayload);
        RespConfirmSnakeKilled respPayload = new RespConfirmSnakeKilled();
        respPayload.snakeId = reqPayload.snakeId;
        resp.respPayload = MessageWriter.ToBytes(respPayload);
        return resp;
    }

    private BattleRpcResponse OfflineGetMissingEvent(int reqType, byte[] reqData)
    {
        BattleRpcRequest rpcReq = MessageReader.MergeFrom(new BattleRpcRequest(), reqData);
        ReqGetMissingEvent reqPayload = MessageReader.MergeFrom(new ReqGetMissingEvent(), rpcReq.reqPayload);
        BattleRpcResponse resp = new BattleRpcResponse();
        resp.reqType = (BattleRequestType)reqType;
        resp.status = BattleRequestResultStatus.OK;
        RespGetMissingEvent respPayload = new RespGetMissingEvent();
        // Each requested key is logged as missing and answered with a rejected placeholder event
        // carrying that key; a request with no keys yields an empty event list.
        foreach (EventKey eventKey in reqPayload.eventKey)
        {
            FPLogger.ErrorCh("replay", FPLogger.Tag.BATTLE, "event " + eventKey.seqId + " from player " + eventKey.mappedPlayerId + " is missing in battle recording");
            _UnknownBattleEvent unknownEvent = new _UnknownBattleEvent();
            unknownEvent.rejected = true;
            unknownEvent.eventKey = eventKey;
            respPayload.battleEvent.Add(unknownEvent);
        }
        resp.respPayload = MessageWriter.ToBytes(respPayload);
        return resp;
    }

    /// <summary>
    /// Signature of the response builders: the RPC type and the serialized request go in, and a
    /// response comes out.
    /// </summary>
    private delegate BattleRpcResponse OfflineRespCreator(int reqType, byte[] reqData);
}
