/*
 * Requests a page of the leaderboard around one player id. The constructor builds the message,
 * PrepareRpcRequest runs the base preparation and then serializes the message into rpcRequest, and
 * ReceivedResponseBodyPayload parses the reply for OnResponded.
 */
using UnityEngine;
using protobuf;
using System;

public class GetLocalLeaderBoardCommand : GameServiceCommand {
	public Action<snake.game.proto.RespGetLocalLeaderBoard> OnResponded;

	private snake.game.proto.ReqGetLocalLeaderBoard req;

	public GetLocalLeaderBoardCommand(String platerId, int start, int length) {
		req = new snake.game.proto.ReqGetLocalLeaderBoard();
		req.startLeaderBoard = start;
		req.length = length;
		req.playerId = platerId;
	}

	public override int RpcType() {
		return 19;
	}

	public override void ReceivedResponseBodyPayload (byte[] bytes)
	{
		// Each reply is decoded into a newly created message.
		snake.game.proto.RespGetLocalLeaderBoard resp = MessageReader.MergeFrom<snake.game.proto.RespGetLocalLeaderBoard>(new snake.game.proto.RespGetLocalLeaderBoard(), bytes);
		// If nothing subscribed, the response is discarded.
		if (OnResponded != null) {
			OnResponded(resp);
		}
	}

	public override void PrepareRpcRequest() {
		base.PrepareRpcRequest();
		rpcRequest.requestBody = MessageWriter.ToBytes(req);
	}
}
