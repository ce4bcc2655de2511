/*
 * Bundles the colliding snake with its battle context, and copies progress, tick constants and
 * repository factory out of the context at construction so handlers can reach them directly. The
 * snake may be null, as it is in ProjectileCollidableContext.
 */
using snake.model;

public class CollidableContext
{
    public readonly SnakeTO snake;
    public readonly BattleProcessContext context;
    public readonly BattleOngoingTO progress;
    public readonly BattleTickConstants tickConstants;
    public readonly BattleRepositoryFactory repositoryFactory;

    public CollidableContext(SnakeTO snake, BattleProcessContext context) {
        this.snake = snake;
        this.context = context;
        this.progress = context.progress;
        this.tickConstants = context.tickConstants;
        this.repositoryFactory = context.repositoryFactory;
    }
}
