using snake.gameconfig;
using snake.model;

/// <summary>
/// What a bot's behaviour tree does through: NPCReActor acts on NPC snakes at once,
/// LocalSimulatorReActor turns a simulated player's actions into battle events. Start and End
/// frame each tick.
/// </summary>
public interface ReActor
{
	void Start(BattleProcessContext context);

	void End(BattleProcessContext context);

	void ChangeDirection(SnakeTO snake, Direction direction);

	void ChangeSpeed(int playerId, int heroId, int currentTick, int delayedTicks, int speed);

	void UseSpell(int mappedPlayerId, string spellTemplateId, int heroId, int spellIndex, int tickNum, LongPosition aimPosition = null);

	void UseSnakeSpell(int mappedPlayerId, string spellTemplateId, int snakeId, int tickNum);
}
