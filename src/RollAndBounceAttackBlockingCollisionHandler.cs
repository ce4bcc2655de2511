/*
 * Marks each found item as a destroyed obstacle with the flag set to true, and returns true.
 */
using common;
public class RollAndBounceAttackBlockingCollisionHandler : NGQuadTreeItemHandler<BattleProcessContext>
{
	public RollAndBounceAttackBlockingCollisionHandler() {}

	public bool ApplyFoundItem(BattleProcessContext context, NGQuadTreeItem item)
	{
		ObstacleHelper.MarkObstacleAsDestroyed(item, context, true);
		return true;
	}
}
