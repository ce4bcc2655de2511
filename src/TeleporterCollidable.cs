/*
 * Teleport tile that moves a snake's head from the entry position to the exit position on first
 * contact. The box's origin sits 500 below the entry on each axis, with the given width and
 * height. The snake's teleportExpiryTick and teleportTileId record the jump, so staying on the
 * tile afterwards does not trigger another one.
 */
using snake.gameconfig;
using snake.model;

public class TeleporterCollidable : Collidable
{
    private LongPosition enterPosition;
    private LongPosition exitPosition;
    private string teleportId;

    public TeleporterCollidable(string teleportId, LongPosition position, LongPosition exitPosition, long width, long height)
    {
        this.teleportId = teleportId;
        this.enterPosition = position;
        this.exitPosition = exitPosition;
        boundingBox = new BoundingBoxTO(position.x - 500L, position.y - 500L, width, height);
        bound = boundingBox.toRectangle();
    }

    public LongPosition GetExitPosition()
    {
        return exitPosition.Clone();
    }

    public override void HandleCollision(CollidableContext collidableContext)
    {
        SnakeTO snake = collidableContext.snake;

        //One-time hit per teleport. Generates pseudo-position for animation
        if (snake.teleportExpiryTick <= 0)
        {
            snake.teleportExpiryTick = 5;
            snake.teleportTileId = teleportId;

            // Four turning points are appended in this order: Normal and Teleporter at the entry,
            // then Teleporter and TeleporterExit at the exit, all with the current facing. Each
            // position is a separate Clone.
            snake.turningPoints.Add(new TurningPoint()
            {
                position = enterPosition.Clone(),
                direction = snake.facing,
                turnType = TurningPointType.Normal
            });

            snake.turningPoints.Add(new TurningPoint()
            {
                position = enterPosition.Clone(),
                direction = snake.facing,
                turnType = TurningPointType.Teleporter
            });

            snake.turningPoints.Add(new TurningPoint()
            {
                position = GetExitPosition(),
                direction = snake.facing,
                turnType = TurningPointType.Teleporter
            });

            snake.turningPoints.Add(new TurningPoint()
            {
                position = GetExitPosition(),
                direction = snake.facing,
                turnType = TurningPointType.TeleporterExit
            });

            snake.snakePosition = GetExitPosition();
        }
        //Teleport expiration update
        else if (snake.teleportTileId == teleportId)
        {
            snake.teleportExpiryTick = 4;
        }
    }
}
