/*
 * Base for collidables in NGQuadTree: subclasses fix boundingBox and bound at construction,
 * provide an NG item id, and return from HandleCollision whether the hit was acted on.
 */
using snake.model;
using common;

public abstract class NGCollidable : NGQuadTreeItem
{
    protected BoundingBoxTO boundingBox;

    public abstract bool HandleCollision(CollidableContext collidableContext, System.Collections.Generic.Queue<ActionEvent> actionEvents);

    protected NGCollidable() {
    }

    public BoundingBoxTO GetBoundingBox()
    {
        if (boundingBox == null)
        {
            boundingBox = new BoundingBoxTO(bound);
        }
        return boundingBox;
    }
}
