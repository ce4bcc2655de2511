/*
 * Predicate that accepts every Collidable quad-tree item without inspecting it.
 */
using common;
public class FirstCollidablePredicate : QuadTreePredicate<Collidable>
{
	public FirstCollidablePredicate() {
	}

	public bool IsElementValid (QuadTreeItem<Collidable> itemToHandle)
	{
		return true;
	}
}
