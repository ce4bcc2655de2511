/*
 * Shows the most recent replays of one battle mode. Init sends a list request for at most
 * maxNumberOfReplays replays. When the server answers, OnReplaysListed sizes the item list to the
 * answer and fills one ReplayScrollItem per replay info.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.game.proto;
using UnityEngine;

/// <summary>
/// The latest replays of all players in one battle mode, one ReplayScrollItem each.
/// </summary>
public class ReplayPopup : UIPopup
{
	private GlobalContext globalContext;

	[SerializeField]
	private int maxNumberOfReplays = 10;
	[SerializeField]
	private ReplayScrollItem replayScrollItemPrefab;
	[SerializeField]
	private Transform replayItemParent;

	private List<ReplayScrollItem> replayScrollItems = new List<ReplayScrollItem>();
	private ScrollItemManager<ReplayScrollItem> replayScrollItemManager = new ScrollItemManager<ReplayScrollItem>();

	public override void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
	}

	public void Init(BattleModeType battleMode)
	{
		// maxNumberOfReplays is set on the component, 10 unless changed there, and caps how many
		// replays the request asks for.
		var cmd = new ListRecentAllPlayersReplaysCommand(maxNumberOfReplays, battleMode);
		cmd.OnResponded = OnReplaysListed;
		globalContext.GetGameRpcService().ExecuteCmd(cmd, false);
	}

	private void OnReplaysListed(RespListRecentAllPlayersReplays resp)
	{
		replayScrollItemManager.GetScrollItems(replayScrollItems, resp.replayInfos.Count, () =>
		{
			ReplayScrollItem item = Instantiate(replayScrollItemPrefab);
			item.transform.SetParent(replayItemParent, false);
			// Each new item gets the context before its Init, which reads localisation and the RPC
			// service from it.
			item.InitDependencies(globalContext);
			return item;
		});
		for (int i = 0; i < replayScrollItems.Count; i++)
		{
			replayScrollItems[i].Init(resp.replayInfos[i]);
		}
	}
}
