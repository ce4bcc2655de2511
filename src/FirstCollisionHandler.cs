/*
 * Returns the negation of HandleCollision, so a collidable reporting true ends the search. Items
 * that aren't NGCollidable return true, as in AllCollisionHandler.
 */
using common;

public class FirstCollisionHandler : GenericCollisionHandler
{
	public FirstCollisionHandler() {}

	public override bool ApplyFoundItem(CollidableContext collidableContext, NGQuadTreeItem item)
	{
		NGCollidable collidable = item as NGCollidable;
		if (collidable == null) {
			return true;
		}

		bool finished = !collidable.HandleCollision(collidableContext, collidableContext.context.actionEvents);
		return finished;
	}
}
