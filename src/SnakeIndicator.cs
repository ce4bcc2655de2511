/*
 * Indicator for one snake, coloured as ally, boss or enemy, following the snake's position and
 * hidden while it is dead or invisible.
 */
using UnityEngine;
using snake.model;

internal class SnakeIndicator : Indicator
{
    private SnakeTO snake;

    public void Init(SnakeTO snake, BattleContext battleContext)
    {
        Init(battleContext.globalContext.uiHelper);
        this.snake = snake;
        // The ally check runs first, so an allied boss snake gets the ally icon.
        if (battleContext.battleRepositoryFactory.battleInitSettingsHelper.IsLocalPlayerOrAlly(battleContext.battleModel, snake.mappedPlayerId))
        {
            SetIcon(IconType.AllySnake);
        }
        else if (snake.isBossSnake)
        {
            SetIcon(IconType.Boss);
        }
        else
        {
            SetIcon(IconType.EnemySnake);
        }
    }

    public override bool ShouldHide()
    {
        // Only the first hero's invisibility is checked.
        return snake.IsDead() || snake.heroes[0].IsInvisible();
    }

    public override void UpdatePosition(Camera cam)
    {
        UpdatePosition(snake.snakePosition.GetVector(), cam);
    }
}
