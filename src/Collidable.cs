/*
 * Base for collidables kept in the generic QuadTree: subclasses set boundingBox and bound in their
 * constructors and implement a HandleCollision that returns nothing.
 */
using snake.gameconfig;
using snake.model;
using common;

public abstract class Collidable : QuadTreeItem<Collidable>
{
    protected BoundingBoxTO boundingBox;

    public abstract void HandleCollision(CollidableContext collidableContext);

    protected Collidable() {
    }

    /// <summary>
    /// If a subclass left boundingBox unset, this builds it from bound on the first call and
    /// returns that same instance afterwards.
    /// </summary>
    public BoundingBoxTO GetBoundingBox()
    {
        if (boundingBox == null)
        {
            boundingBox = new BoundingBoxTO(bound);
        }
        return boundingBox;
    }

    /// <summary>
    /// Removes this item from parentQuadTreeNodes when that is set; otherwise does nothing.
    /// </summary>
    public override void DestroyFromCollision()
    {
        if (parentQuadTreeNodes != null)
        {
            parentQuadTreeNodes.Remove(this);
        }
    }
}
