/*
 * Predicate that accepts every NGQuadTreeItem without inspecting it.
 */
using common;
public class FirstNGCollidablePredicate : NGQuadTreePredicate
{
	public FirstNGCollidablePredicate() {
	}

	public bool IsElementValid (common.NGQuadTreeItem itemToHandle)
	{
		return true;
	}
}
