using snake.model;

/// <summary>
/// One running battle as the views and the UI see it: a single-player battle, a replay or a
/// multiplayer battle.
/// </summary>
public interface BattleSession
{
	BattleHud GetBattleHud();

	void EndBattle(int endTick);

	void LeaveBattle(bool clearBattleCache);

	BattleRecordingRepository GetBattleRecordingRepository();

	BattleRecordingTO GetBattleRecording();

	void StartPreparedBattle(long startTime);
}
