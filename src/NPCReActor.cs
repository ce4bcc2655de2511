/*
 * Drives NPC snakes. A direction change goes straight to SnakeService as a turning point when
 * called, with no queuing by tick. Every other call, Start and End included, does nothing.
 */
using snake.gameconfig;
using snake.model;

public class NPCReActor : ReActor
{
    private SnakeService snakeService;

    public NPCReActor(SnakeService snakeService)
    {
        this.snakeService = snakeService;
    }

    /// <summary>
    /// Takes effect at once, unlike LocalSimulatorReActor, which waits for End on the event's tick.
    /// </summary>
    public void ChangeDirection(SnakeTO snake, Direction direction)
    {
        snakeService.AddTurningPoint(snake, direction);
    }

    public void ChangeSpeed(int playerId, int heroId, int currentTick, int delayedTicks, int speed)
    {
    }

    public void UseSpell(int mappedPlayerId, string spellTemplateId, int heroId, int spellIndex, int tickNum, LongPosition aimPosition = null)
    {
    }

    public void UseSnakeSpell(int mappedPlayerId, string spellTemplateId, int snakeId,int tickNum)
    {

    }


    public void RotateSnake(int mappedPlayerId)
    {
    }

    public void Start(BattleProcessContext context)
    {
    }

    public void End(BattleProcessContext context)
    {
    }
}
