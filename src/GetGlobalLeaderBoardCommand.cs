/*
 * Requests a page of the global leaderboard for one battle mode. The constructor fills the request
 * message, and PrepareRpcRequest runs the base preparation before serializing that message into
 * rpcRequest. ReceivedResponseBodyPayload parses the reply and hands it to OnResponded.
 */
using UnityEngine;
using protobuf;
using System;

public class GetGlobalLeaderBoardCommand : GameServiceCommand {
	public Action<snake.game.proto.RespGetGlobalLeaderBoard> OnResponded;

	private snake.game.proto.ReqGetGlobalLeaderBoard req;

	public GetGlobalLeaderBoardCommand(int start, int length, string battleModeId, snake.gameconfig.BattleModeType battleModeType) {
		req = new snake.game.proto.ReqGetGlobalLeaderBoard();
		req.startLeaderBoard = start;
		req.length = length;
		req.battleModeId = battleModeId;
		req.battleModeType = battleModeType;
	}

	public override int RpcType() {
		return 18;
	}

	public override void ReceivedResponseBodyPayload (byte[] bytes)
	{
		// Merging into a fresh message means the result holds only the fields decoded from these
		// bytes.
		snake.game.proto.RespGetGlobalLeaderBoard resp = MessageReader.MergeFrom<snake.game.proto.RespGetGlobalLeaderBoard>(new snake.game.proto.RespGetGlobalLeaderBoard(), bytes);
		// With no subscriber the parsed response is dropped.
		if (OnResponded != null) {
			OnResponded(resp);
		}

	}

	public override void PrepareRpcRequest() {
		base.PrepareRpcRequest();
		rpcRequest.requestBody = MessageWriter.ToBytes(req);
	}
}
