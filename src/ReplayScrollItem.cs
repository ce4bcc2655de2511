/*
 * Shows one replay and plays it on request. Init fills the map name and end time and binds the
 * watch button. A click requests the recording; the answer is decompressed, read into a battle
 * recording and started as a replay once every open UI is closed.
 */
using snake.game.model;
using snake.game.proto;
using snake.model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One recorded battle in a list: its map level and end time, and a button that downloads the
/// recording and plays it back.
/// </summary>
public class ReplayScrollItem : MonoBehaviour
{
	private GlobalContext globalContext;

	[SerializeField]
	private TextMeshProUGUI mapLevelNameText;
	[SerializeField]
	private TextMeshProUGUI battleEndTimeText;
	[SerializeField]
	private Button watchButton;

	private BattleReplayInfo replayInfo;

	public void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	public void Init(BattleReplayInfo replayInfo)
	{
		this.replayInfo = replayInfo;
		mapLevelNameText.text = globalContext.localisationRepository.GetMapLevelName(replayInfo.mapLevelTemplateId);
		// battleEndTime is Unix milliseconds, shown in the device's local time in the short date
		// and time format "g".
		battleEndTimeText.text = System.DateTimeOffset.FromUnixTimeMilliseconds(replayInfo.battleEndTime).LocalDateTime.ToString("g");
		watchButton.onClick.RemoveAllListeners();
		watchButton.onClick.AddListener(OnWatchClicked);
	}

	private void OnWatchClicked()
	{
		// Stays disabled until the answer arrives, so repeated clicks do not send more requests.
		watchButton.interactable = false;
		var cmd = new GetReplayCommand(replayInfo.replayId, replayInfo.playerId);
		cmd.OnResponded = OnReplayReceived;
		globalContext.GetGameRpcService().ExecuteCmd(cmd, false);
	}

	private void OnReplayReceived(RespGetReplay resp)
	{
		watchButton.interactable = true;
		// An answer without a recording leaves the screen as it is, with the button usable again.
		if (resp.recording == null)
		{
			return;
		}
		var recording = protobuf.MessageReader.MergeFrom(new BattleRecordingTO(), net.rpc.Compression.Decompress(resp.recording));
		globalContext.GetRootUI().CloseAll();
		globalContext.GetGameContainer().StartBattleReplay(recording, globalContext.buildConfig.replayWithReverting, false, 0, null);
	}
}
