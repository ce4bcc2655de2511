/*
 * Counts down from the current tick to respawnTick each frame, showing whole seconds, and at or
 * past that tick runs the respawn action exactly once; nothing happens until Init has supplied a
 * model and an action.
 */
using System;
using TMPro;
using UnityEngine;

/// <summary>
/// Shown while the local snake is dead: counts down to its respawn tick, then runs the respawn
/// action once.
/// </summary>
public class RespawnDialog : BattleUIDialog
{
	public const string dialogId = "RespawnDialog";

	[SerializeField]
	private TextMeshProUGUI countdownText;

	private BattleModel battleModel;
	private int respawnTick;
	private Action onRespawn;

	public override void InitDependencies(BattleContext battleContext)
	{
	}

	public void Init(int respawnTick, int attackerMappedPlayerId, int victimMappedPlayerId, BattleModel battleModel, Action onRespawn)
	{
		this.respawnTick = respawnTick;
		this.battleModel = battleModel;
		this.onRespawn = onRespawn;
	}

	protected override void Update()
	{
		if (battleModel == null || onRespawn == null)
		{
			return;
		}
		int ticksLeft = respawnTick - battleModel.GetCurrentTickNum();
		if (ticksLeft <= 0)
		{
			Action respawn = onRespawn;
			// Cleared before the call, so every later frame returns early, even if the action
			// throws.
			onRespawn = null;
			respawn();
			return;
		}
		// Example: 25 ticks left at 100 ms a tick is 2.5 s, shown as 3.
		countdownText.text = Mathf.CeilToInt(ticksLeft * battleModel.tickConstants.tickIntervalMs / 1000f).ToString();
	}

	public override bool IsCloseByDestroy()
	{
		return true;
	}

	public override string GetDialogID()
	{
		return dialogId;
	}
}
