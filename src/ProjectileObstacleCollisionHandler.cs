/*
 * Marks every found item as a destroyed obstacle, with the flag false unlike the roll-and-bounce
 * handler, and sets hasCollided. Call Reset before each query.
 */
using common;
public class ProjectileObstacleCollisionHandler : NGQuadTreeItemHandler<BattleProcessContext>
{
	public bool hasCollided;
	public ProjectileObstacleCollisionHandler() {}

	public void Reset() {
		this.hasCollided = false;
	}

	public bool ApplyFoundItem(BattleProcessContext context, NGQuadTreeItem item)
	{
		ObstacleHelper.MarkObstacleAsDestroyed(item, context, false);
		hasCollided = true;
		return true;
	}
}
