using System;
using System.Collections;
using common;
using net.rpc;
using protobuf;
using snake.gameconfig;
using snake.model;
using snake.model.events;
using UnityEngine;

/// <summary>
/// Records a battle as it is played: the local player, the battle as it started, the game config,
/// every battle event with the tick it came in on, the result and the player's level, into one
/// BattleRecordingTO that replays and RecordBattleCommand read; the debug console can post it to a
/// recording server.
/// </summary>
public class BattleRecordingRepository
{
	public readonly BattleRecordingTO battleRecording = new BattleRecordingTO();

	public void RecordLocalPlayer(string playerId)
	{
		battleRecording.playerId = playerId;
	}

	/// <summary>
	/// Keeps a copy: the battle itself changes as it is ticked.
	/// </summary>
	public void RecordInitBattle(BattleTO battleTO)
	{
		battleRecording.battleTO = battleTO.Clone();
	}

	public void RecordGameConfig(GameConfig gameConfig)
	{
		battleRecording.gameConfig = gameConfig;
	}

	public void RecordEvent(int currentTick, BattleEvent battleEvent)
	{
		BattleRecordedEvent recordedEvent = new BattleRecordedEvent();
		recordedEvent.currentTick = currentTick;
		recordedEvent.battleEvent = battleEvent;
		battleRecording.events.Add(recordedEvent);
	}

	public void RecordBattleResult(BattleResultTO battleResult)
	{
		battleRecording.battleResult = battleResult;
	}

	public void RecordBattlePlayerDetails(int playerLevel, int playerExprPoints)
	{
		battleRecording.playerLevel = playerLevel;
		battleRecording.playerExprPoints = playerExprPoints;
	}

	/// <summary>
	/// Posts the recording, compressed as RecordBattleCommand sends it, in the form field
	/// "recording" (base64).
	/// </summary>
	public IEnumerator SendRecording(string url)
	{
		WWWForm form = new WWWForm();
		form.AddField("recording", Convert.ToBase64String(Compression.Compress(MessageWriter.ToBytes(battleRecording))));
		WWW request = new WWW(url, form);
		yield return request;
		if (!string.IsNullOrEmpty(request.error))
		{
			FPLogger.Warn("battle recording not sent: " + request.error);
		}
	}
}
