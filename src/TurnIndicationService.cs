/*
 * Places a snake's turn indicator where its lead hero will be after one batch of ticks, keeping
 * its current direction and speed.
 */
using snake.gameconfig;
using snake.model;

public class TurnIndicationService
{
    public readonly BattleRepositoryFactory battleRepositoryFactory;

    public TurnIndicationService(BattleRepositoryFactory battleRepositoryFactory)
    {
        this.battleRepositoryFactory = battleRepositoryFactory;
    }

    public void AddTurnIndicator(BattleView battleView, SnakeTO snake, int ticksPerBatch, int currentTick)
    {
        // Snakes with no heroes get no indicator.
        if (snake.heroes.Count > 0)
        {
            var hero = snake.heroes[0];

            var direction = battleRepositoryFactory.directionService.ConvertDirectionToPosition(hero.direction);
            var speed = battleRepositoryFactory.heroService.GetHeroSpeed(hero, snake.speed);
            // The position is the direction times ticksPerBatch times speed, plus the current
            // position. For example, if the direction converts to (1,0), 10 ticks at speed 5 from
            // (100,0) give (150,0).
            var turnPosition = direction * (ticksPerBatch * speed) + hero.position;

            // Snakes without a 3D view are skipped.
            if (battleView.snake3DViews.ContainsKey(snake.snakeId))
            {
                battleView.snake3DViews[snake.snakeId].turnIndicatorPosition = turnPosition.GetVector();
            }
        }
    }
}
