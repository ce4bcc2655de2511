/*
 * Base class for quad-tree item handlers that run with a CollidableContext.
 */
using common;
public abstract class GenericCollisionHandler : NGQuadTreeItemHandler<CollidableContext>
{
	public abstract bool ApplyFoundItem(CollidableContext context, NGQuadTreeItem item);
}
