using snake.model;
using UnityEngine;

/// <summary>
/// Multiplayer battle session: the battle is played against the battle server through the
/// context's BattleRpcService, which ends it and records nothing on the device.
/// </summary>
public class BattleManager : MonoBehaviour, BattleSession
{
	private BattleContext battleContext;

	public void InitDependencies(BattleContext battleContext)
	{
		this.battleContext = battleContext;
		battleContext.BindBattleSession(this);
	}

	public BattleHud GetBattleHud()
	{
		return battleContext.battleHud;
	}

	public void EndBattle(int endTick)
	{
		battleContext.battleModel.battleStage = BattleStage.WaitingForResult;
		battleContext.battleRpcService.EndBattle(endTick);
	}

	public void LeaveBattle(bool clearBattleCache)
	{
		HideBattleHub();
		battleContext.battleRpcService.TerminateBattle();
		Destroy(gameObject);
		if (clearBattleCache)
		{
			battleContext.globalContext.GetGameContainer().ClearBattleCache();
		}
	}

	public void HideBattleHub()
	{
		if (battleContext.battleHud)
		{
			battleContext.battleHud.Hide();
		}
	}

	public BattleRecordingRepository GetBattleRecordingRepository()
	{
		return null;
	}

	public BattleRecordingTO GetBattleRecording()
	{
		return null;
	}

	public BattleRpcService GetBattleRpcService()
	{
		return battleContext.battleRpcService;
	}

	public void StartPreparedBattle(long startTime)
	{
		battleContext.battleModel.battle.initSettings.startTime = startTime;
	}
}
