/*
 * Passes each NGCollidable found by a quad-tree query its collision, with the context's action
 * event queue, and returns true for every item, so no hit ends the search early.
 */
using common;
public class AllCollisionHandler : GenericCollisionHandler
{
	public AllCollisionHandler() {}

	public override bool ApplyFoundItem(CollidableContext collidableContext, NGQuadTreeItem item)
	{
		NGCollidable collidable = item as NGCollidable;
		if (collidable == null) {
			return true;
		}

		bool finished = collidable.HandleCollision(collidableContext, collidableContext.context.actionEvents);
		return true;
	}
}
