/*
 * Static obstacle built from an editor point. Its box is offset by 500 on each axis from the
 * point's position, sized by the point's bounds and widened by optional padding. A hit gets the
 * shared HandleV2Collision response.
 */
using snake.gameconfig;
using snake.model;

public class ObstacleCollidable : Collidable
{
    EditorPoint obstacle;

    public ObstacleCollidable(EditorPoint obstacle, long padding = 0)
    {
        this.obstacle = obstacle;

        LongPosition ObstacleTextureOffset = new LongPosition(500L, 500L);
        LongPosition position = obstacle.position - ObstacleTextureOffset;
        // The point's data must be ObstacleEditorPointData; otherwise the as cast yields null and
        // this line throws.
        LongPosition bounds = (obstacle.data as ObstacleEditorPointData).bounds;
        boundingBox = new BoundingBoxTO(position.x, position.y, bounds.x, bounds.y, padding);
        bound = boundingBox.toRectangle();
    }

    public EditorPoint GetObstacle()
    {
        return obstacle;
    }

    public override void HandleCollision(CollidableContext collidableContext)
    {
        CollisionHelper.HandleV2Collision(collidableContext);
    }
}
