/*
 * Accepts any NGQuadTreeItem except an ItemNGCollidable, so item collidables are skipped and
 * everything else, including null, is accepted.
 */
using common;
public class FirstNonItemNGCollidablePredicate : NGQuadTreePredicate
{
	public FirstNonItemNGCollidablePredicate() {
	}

	public bool IsElementValid (common.NGQuadTreeItem itemToHandle)
	{
		ItemNGCollidable collidable = itemToHandle as ItemNGCollidable;
		if (collidable != null) {
			return false;
		} else {
			return true;
		}
	}
}
