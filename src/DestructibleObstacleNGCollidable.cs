/*
 * Collidable for a destructible obstacle known only by its id; the obstacle's live state is looked
 * up through the battle context on each hit. Every hit enqueues a ShakeObstacleEvent first, even
 * when the obstacle turns out to be missing or destroyed.
 */
using snake.gameconfig;
using snake.model;

public class DestructibleObstacleNGCollidable : NGCollidable
{
    private readonly int obstacleId;
    private readonly string ngItemId;

    public DestructibleObstacleNGCollidable(int obstacleId, LongPosition position, long boundingRadius)
    {
        this.obstacleId = obstacleId;
        ngItemId = "DestructibeObstacleNG:" + obstacleId;
        boundingBox = new BoundingBoxTO(position, boundingRadius);
        bound = boundingBox.toRectangle();
    }

    public override bool HandleCollision(CollidableContext collidableContext, System.Collections.Generic.Queue<ActionEvent> actionEvents)
    {
        actionEvents.Enqueue(new ShakeObstacleEvent(obstacleId));

        ObstacleTO obstacleTO = GetObstacleTO(collidableContext.context);
        // If the obstacle is no longer in the context, this collidable removes itself from the
        // quadtree. A destroyed obstacle that is still present leaves this collidable in place but
        // lets the snake pass with false.
        if (obstacleTO == null)
        {
            DestroyFromCollision();
            return false;
        }

        if (obstacleTO.isDestroyed)
        {
            return false;
        }

        CollisionHelper.HandleV2Collision(collidableContext);
        return true;
    }

    public override string GetNGItemId()
    {
        return ngItemId;
    }

    public int GetObstacleId()
    {
        return obstacleId;
    }

    public ObstacleTO GetObstacleTO(BattleProcessContext context)
    {
        return context.LookupObstacleById(obstacleId);
    }
}
