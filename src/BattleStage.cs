/// <summary>
/// Stage of a battle session, from waiting to start to its result.
/// </summary>
public enum BattleStage
{
	Preparation,
	BattleStarted,
	Paused,
	WaitingForResult,
	CalculatedResult
}
