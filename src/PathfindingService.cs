using System.Collections.Generic;
using snake.gameconfig;

/// <summary>
/// Finds a path of way points for a snake's head of the given bounding radius.
/// </summary>
public interface PathfindingService
{
	List<LongPosition> RequestPath(BattleProcessContext battleProcessContext, LongPosition from, LongPosition to, long boundingRadius, bool haveNoCurrentPath);
}
