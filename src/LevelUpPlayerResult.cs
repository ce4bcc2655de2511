/// <summary>
/// What GameLogicHandler.LevelUpPlayer did: raised the player level, or why it refused.
/// </summary>
public enum LevelUpPlayerResult
{
	LEVEL_UP_SUCCESS,
	MAX_LEVEL_REACHED,
	NOT_ENOUGH_XP
}
