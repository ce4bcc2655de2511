using snake.gameconfig;

/// <summary>
/// Holds the game config a battle runs on.
/// </summary>
public class BattleConfigHandler
{
	public GameConfig config;
}
