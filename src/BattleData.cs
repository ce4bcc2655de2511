using snake.model;

/// <summary>
/// What a session needs to start a battle: the config, the battle as created and, for a resumed
/// battle, its saved progress (may be null).
/// </summary>
public class BattleData
{
	public BattleConfigHandler battleConfigHandler;
	public BattleTO initBattle;
	public BattleOngoingTO progress;
}
