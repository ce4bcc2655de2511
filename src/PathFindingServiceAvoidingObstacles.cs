/*
 * Computes a list of waypoints from a start position to a target, with each leg going straight
 * along one compass direction and around static, attack-blocking, tower and base obstacles.
 * RequestPath first rejects a blocked target, then starts TryToFindPathInOneOfGivenDirections,
 * which alternates with FindPathInDirection in a depth-first search. Each leg either stops in
 * front of the nearest obstacle or runs to a corner, and then turns perpendicular toward the
 * target. The search state is shared through parameters: currentPath holds the waypoints so far,
 * invalidPathPoints holds dead-end waypoints for the whole request, and shortestPathDistance cuts
 * off branches that cannot beat the best path found so far. A path is limited to 10 waypoints.
 */
using System;
using System.Collections.Generic;
using snake.gameconfig;
using snake.model;
using common;

public class PathFindingServiceAvoidingObstacles : PathfindingService
{
    private readonly DirectionService directionService;

    public PathFindingServiceAvoidingObstacles()
    {
        directionService = new DirectionService();
    }

    /// <summary>
    /// Returns the waypoints after `from`, ending near `to`; the list is empty when the target is
    /// blocked or no path is found.
    /// </summary>
    public List<LongPosition> RequestPath(BattleProcessContext battleProcessContext, LongPosition from, LongPosition to, long boundingRadius, bool haveNoCurrentPath)
    {                         
        List<LongPosition> resultPath = new List<LongPosition>();
        if (NotReachable(to, battleProcessContext))
        {
            return resultPath;
        }

        Direction currentDirection = directionService.GetDirection(from, to);        
        // Order of tries: straight toward the target, its clockwise neighbour, the opposite of
        // that neighbour, then the reverse direction.
        List<Direction> directionsToTry = BuildDirectionsToTry(currentDirection);
        // At the top level only the first two directions are attempted, unless a found path raises
        // the attempt count.
        int maxAttempts = 2;        
        // Shared by the whole recursive search, so a waypoint proven to be a dead end in one
        // branch is skipped in every later branch.
        List<LongPosition> invalidPathPoints = new List<LongPosition>();
        MapPath foundPath = TryToFindPathInOneOfGivenDirections(from, to, directionsToTry, boundingRadius, battleProcessContext, maxAttempts, new MapPath(), invalidPathPoints);
        resultPath.AddRange(foundPath.points);
        return resultPath;
    }

    /// <summary>
    /// Returns true when a 250-sized box around the position overlaps an attack-blocking item, a
    /// non-movable non-item collidable, a static collidable, a tower or a base.
    /// </summary>
    private bool NotReachable(LongPosition position, BattleProcessContext battleProcessContext)
    {
        BoundingBoxTO boundingBox = new BoundingBoxTO(position, 250);
        QuadTreePredicate<Collidable> predicateCollidable = battleProcessContext.repositoryFactory.firstCollidablePredicate;
        NGQuadTreePredicate predicateNGCollidable = battleProcessContext.repositoryFactory.firstNGCollidablePredicate;
        NGQuadTreePredicate predicateNonItemNGCollidable = battleProcessContext.repositoryFactory.firstNonItemNGCollidablePredicate;
        NGQuadTreeItem colBlockingAttack = battleProcessContext.attackBlockingCollisionRepository.FindFirstCollision(boundingBox, predicateNGCollidable);
        NGQuadTreeItem colBlockingMove = battleProcessContext.nonMovableCollisionRepository.FindFirstCollision(boundingBox, predicateNonItemNGCollidable);
        Collidable colStaticCollidable = battleProcessContext.tickConstants.staticCollisionRepository.FindFirstCollision(boundingBox, predicateCollidable);
        bool reachable = colBlockingAttack == null && colBlockingMove == null && colStaticCollidable == null;
        if (reachable)
        {
            // Towers and bases are checked only after the repository lookups find nothing, and
            // bases are checked only when no tower overlaps.
            reachable = CheckIfTowerIsReachable(battleProcessContext, boundingBox, battleProcessContext.progress.towers);
            if (reachable)
            {
                reachable = CheckIfTowerIsReachable(battleProcessContext, boundingBox, battleProcessContext.progress.bases);
            }
        }        
        return !reachable;
    }

    /// <summary>
    /// Returns false as soon as the box intersects any given hero's template-radius box, and true
    /// for an empty list.
    /// </summary>
    private bool CheckIfTowerIsReachable(BattleProcessContext battleProcessContext, BoundingBoxTO boundingBox, List<HeroTO> towers)
    {
        foreach (HeroTO tower in towers)
        {
            HeroTemplate towerTemplate = battleProcessContext.GetBattleConfigHandler().config.HeroById(tower.templateId);
            BoundingBoxTO towerBoundingBox = new BoundingBoxTO(tower.position, towerTemplate.boundingRadius);
            if (boundingBox.Intersects(towerBoundingBox))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Tries up to maxAttempts of the given directions from `from` and returns the best path found,
    /// or an empty path; obstacle is the rectangle the caller is currently going around, and
    /// firstObstacleInPath is the first rectangle hit anywhere on this path.
    /// </summary>
    private MapPath TryToFindPathInOneOfGivenDirections(LongPosition from, LongPosition to, List<Direction> directionsToTry, long boundingRadius, BattleProcessContext battleProcessContext, int maxAttempts, MapPath currentPath, List<LongPosition> invalidPathPoints, long shortestPathDistance = long.MaxValue, Rectangle firstObstacleInPath = null, Rectangle obstacle = null)
    {        
        MapPath mapPathInDirection = new MapPath();                       
        // Depth limit: once the path so far has 10 waypoints, this branch gives up with an empty
        // path.
        if (currentPath.points.Count >= 10)
        {
            return mapPathInDirection;
        }

        for (int i = 0; i < directionsToTry.Count && maxAttempts > 0; maxAttempts--, i++)
        {
            Direction directionToTry = directionsToTry[i];
            long minDistance = 0;
            // When going around an obstacle, the leg must reach past the whole chain of touching
            // obstacles on that side, so the mover does not turn back into the same block.
            if (obstacle != null)
            {
                Rectangle furthestBlockingObstacle = GetFurthestBlockingObjectInDirection(battleProcessContext.attackBlockingCollisionRepository, obstacle, directionToTry, boundingRadius);
                minDistance = GetMinDistanceFromCollidable(furthestBlockingObstacle, directionToTry, from, boundingRadius);
            }            
            // Takes the larger of the distance to the target along this direction and the distance
            // needed to clear the obstacle chain; for example 300 to the target and 290 to clear
            // the chain gives a leg of 300.
            long distance = Math.Max(directionService.GetDirectionDistance(from, to, directionToTry), minDistance);
            // Sweeps a corridor of that length, two bounding radii wide, and collects every
            // obstacle rectangle inside it.
            BoundingBoxTO boundingBox = new BoundingBoxTO(from, directionToTry, distance, 2 * boundingRadius);

            List<Rectangle> foundRectangles = new List<Rectangle>();
            List<Collidable> foundStaticCollidables = battleProcessContext.tickConstants.staticCollisionRepository.FindCollisions(boundingBox);
            List<Rectangle> foundStaticCollidableRectangels = ConvertToRectangle(foundStaticCollidables, CollidableToRectangle);
            foundRectangles.AddRange(foundStaticCollidableRectangels);

            List<NGQuadTreeItem> foundAttackBlockingItems = battleProcessContext.attackBlockingCollisionRepository.FindCollisions(boundingBox);
            List<Rectangle> foundAttackBlockingItemRectangels = ConvertToRectangle(foundAttackBlockingItems, NGQuadTreeItemToRectangle);
            foundRectangles.AddRange(foundAttackBlockingItemRectangels);

            foundRectangles.AddRange(FoundTowerObstacleRectangels(battleProcessContext, boundingBox, battleProcessContext.progress.towers));
            foundRectangles.AddRange(FoundTowerObstacleRectangels(battleProcessContext, boundingBox, battleProcessContext.progress.bases));

            if (foundRectangles.Count > 0)
            {
                Rectangle nearestObstacle = null;
                long minDistanceToObstacle = long.MaxValue;
                foreach (Rectangle foundRectangle in foundRectangles)
                {
                    // Obstacles are ranked by their edge facing the mover when choosing the one
                    // to avoid.
                    LongPosition nearestPosition = GetBoundMiddleOfSide(foundRectangle, directionService.GetOppositeDirectionFromCurrent(directionToTry));
                    long distanceToObstacle = directionService.GetDirectionDistance(from, nearestPosition, directionToTry);
                    if (distanceToObstacle < minDistanceToObstacle)
                    {
                        nearestObstacle = foundRectangle;
                        minDistanceToObstacle = distanceToObstacle;
                    }
                }
                // The nearest obstacle replaces the parameter and becomes the one this leg stops
                // in front of.
                obstacle = nearestObstacle;
            }
            else
            {
                // With no obstacle in the corridor, FindPathInDirection takes the corner branch.
                obstacle = null;
            }

            // Keeps the first obstacle met on the whole path; it is set from the current obstacle
            // only when none was recorded earlier.
            Rectangle firstObstacleReference = obstacle != null && firstObstacleInPath == null ? obstacle : firstObstacleInPath;
            MapPath foundMapPathInDirection = FindPathInDirection(from, to, directionToTry, boundingRadius, battleProcessContext, minDistance, obstacle, firstObstacleReference, maxAttempts, currentPath, invalidPathPoints, shortestPathDistance);
            if (foundMapPathInDirection.points.Count > 0)
            {                
                mapPathInDirection = foundMapPathInDirection;
                // Records the full length of the best candidate, so any later branch whose running
                // distance reaches it is pruned.
                shortestPathDistance = mapPathInDirection.distance + currentPath.distance;                
                // After a success the remaining attempts equal the found path's point count: a
                // one-waypoint path leaves 0 attempts after the loop decrement, which ends the
                // search.
                maxAttempts = foundMapPathInDirection.points.Count;
            }            
            else if (firstObstacleInPath != null && firstObstacleInPath != obstacle)
            {
                // Gives up on the remaining directions once going around a later obstacle fails
                // while an earlier first obstacle exists, and returns whatever was found so far.
                return mapPathInDirection;            
            }
        }
        return mapPathInDirection;
    }

    /// <summary>
    /// Returns the template-radius boxes of the given towers or bases that intersect the corridor,
    /// as rectangles.
    /// </summary>
    private List<Rectangle> FoundTowerObstacleRectangels(BattleProcessContext battleProcessContext, BoundingBoxTO boundingBox, List<HeroTO> towers)
    {
        List<Rectangle> foundRectangels = new List<Rectangle>();
        foreach (HeroTO tower in towers)
        {
            HeroTemplate towerTemplate = battleProcessContext.GetBattleConfigHandler().config.HeroById(tower.templateId);
            BoundingBoxTO towerBoundingBox = new BoundingBoxTO(tower.position, towerTemplate.boundingRadius);
            if (boundingBox.Intersects(towerBoundingBox))
            {
                Rectangle rectangle = new Rectangle(towerBoundingBox.x, towerBoundingBox.y, towerBoundingBox.width, towerBoundingBox.height);
                foundRectangels.Add(rectangle);
            }
        }
        return foundRectangels;
    }

    /// <summary>
    /// Builds one leg in the given direction plus the recursive rest of the path; a leg whose end
    /// point is rejected gives an empty path.
    /// </summary>
    private MapPath FindPathInDirection(LongPosition from, LongPosition to, Direction direction, long boundingRadius, BattleProcessContext battleProcessContext, long minDistance, Rectangle firstObstacleInDirection, Rectangle firstObstacleInPath, int maxAttempts, MapPath currentPath, List<LongPosition> invalidPathPoints, long shortestPathDistance)
    {        
        MapPath resultPath = new MapPath();
        List<LongPosition> fullPath = new List<LongPosition>();

        if (firstObstacleInDirection != null)
        {
            // Stops one bounding radius short of the obstacle's near side, keeping the current
            // coordinate on the other axis.
            LongPosition inFrontOfObstacle = GetPositionInFrontOfCollidable(firstObstacleInDirection, direction, from, boundingRadius);
            long distance = directionService.GetDirectionDistance(from, inFrontOfObstacle, direction);
            // Rejects the stop point if it is not strictly ahead, repeats a waypoint already on
            // this path, is a known dead end, or would make the path no shorter than the best one
            // found.
            if (!IsPositionInFront(inFrontOfObstacle, from, direction) || currentPath.points.Contains(inFrontOfObstacle) || invalidPathPoints.Contains(inFrontOfObstacle) || currentPath.distance + distance >= shortestPathDistance)
            {
                return resultPath;
            }
            Direction perpendicularDirection = directionService.GetPerpendicularDirectionToPoint(inFrontOfObstacle, to, direction);
            List<Direction> directionsToTry = BuildDirectionsToTry(perpendicularDirection);
            // After turning perpendicular toward the target, reversing the current direction is
            // removed from the options, so the search does not go straight back.
            directionsToTry.Remove(directionService.GetOppositeDirectionFromCurrent(direction));

            // Extends a clone of the path rather than currentPath, which the caller still uses for
            // its other directions.
            MapPath newCurrentPath = currentPath.Clone();
            newCurrentPath.distance += distance;
            newCurrentPath.points.Add(inFrontOfObstacle);
            MapPath mapPathInAvoidDirection = TryToFindPathInOneOfGivenDirections(inFrontOfObstacle, to, directionsToTry, boundingRadius, battleProcessContext, maxAttempts, newCurrentPath, invalidPathPoints, shortestPathDistance, firstObstacleInPath, firstObstacleInDirection);
            if (mapPathInAvoidDirection.points.Count == 0)
            {
                // A stop point with no way onward is recorded so that every other branch skips it.
                invalidPathPoints.Add(inFrontOfObstacle);
                return resultPath;
            }            
            fullPath.Add(inFrontOfObstacle);
            fullPath.AddRange(mapPathInAvoidDirection.points);
            resultPath.points = fullPath;
            resultPath.distance = mapPathInAvoidDirection.distance + distance;             
        }
        else
        {               
            // minDistance is passed as the corner's minimum travel, which is raised to at least
            // 250 inside GetCornerInDirection.
            LongPosition turningCorner = GetCornerInDirection(from, to, direction, minDistance);   
            long distance = directionService.GetDirectionDistance(from, turningCorner, direction);                  
            if (currentPath.points.Contains(turningCorner) || invalidPathPoints.Contains(turningCorner) || currentPath.distance + distance >= shortestPathDistance)
            {                
                return resultPath;    
            }

            MapPath mapPathInTurnDirection = new MapPath();
            // A corner within 250 of the target ends the path there; otherwise the search turns
            // toward the target and continues.
            if (LongPosition.Distance(turningCorner, to) > 250)
            {
                Direction perpendicularDirection = directionService.GetPerpendicularDirectionToPoint(turningCorner, to, direction);            
                List<Direction> directionsToTry = BuildDirectionsToTry(perpendicularDirection);
                directionsToTry.Remove(directionService.GetOppositeDirectionFromCurrent(direction));

                MapPath newCurrentPath = currentPath.Clone();
                newCurrentPath.distance += distance;
                newCurrentPath.points.Add(turningCorner);
                mapPathInTurnDirection = TryToFindPathInOneOfGivenDirections(turningCorner, to, directionsToTry, boundingRadius, battleProcessContext, maxAttempts, newCurrentPath, invalidPathPoints, shortestPathDistance, firstObstacleInPath);
                if (mapPathInTurnDirection.points.Count == 0)
                {
                    invalidPathPoints.Add(turningCorner);
                    return resultPath;
                }
            }  
            fullPath.Add(turningCorner);
            fullPath.AddRange(mapPathInTurnDirection.points);
            resultPath.points = fullPath;
            resultPath.distance = mapPathInTurnDirection.distance + distance;                         
        }
        return resultPath;
    }

    /// <summary>
    /// Returns four directions: the initial one, its clockwise neighbour, the opposite of that
    /// neighbour, and the initial direction's reverse.
    /// </summary>
    private List<Direction> BuildDirectionsToTry(Direction initialDirection)
    {
        List<Direction> directionsToTry = new List<Direction>();
        Direction rightDirection = directionService.GetClockwiseDirectionFromCurrent(initialDirection);
        Direction leftDirection = directionService.GetOppositeDirectionFromCurrent(rightDirection);
        Direction invertedDirection = directionService.GetOppositeDirectionFromCurrent(initialDirection);
        directionsToTry.Add(initialDirection);
        directionsToTry.Add(rightDirection);
        directionsToTry.Add(leftDirection);
        directionsToTry.Add(invertedDirection);
        return directionsToTry;
    }

    /// <summary>
    /// Moves at least max(minimum, 250) along the direction, or farther if the target's coordinate
    /// lies farther; for example from (0,0) to (1000,100) going East gives (1000,0). North
    /// increases y, and North is the fallback for any direction not tested below.
    /// </summary>
    private LongPosition GetCornerInDirection(LongPosition from, LongPosition to, Direction direction, long boundingRadius)
    {
        long turningDistance = Math.Max(boundingRadius, 250);
        LongPosition cornerPosition = new LongPosition(from.x, Math.Max(to.y, from.y + turningDistance));
        if (direction == Direction.West)
        {
            cornerPosition = new LongPosition(Math.Min(to.x, from.x - turningDistance), from.y);
        }
        else if (direction == Direction.East)
        {
            cornerPosition = new LongPosition(Math.Max(to.x, from.x + turningDistance), from.y);
        }
        else if (direction == Direction.South)
        {
            cornerPosition = new LongPosition(from.x, Math.Min(to.y, from.y - turningDistance));
        }
        return cornerPosition;
    }

    /// <summary>
    /// Positions the mover one radius outside the rectangle's side facing it; the fallback for West
    /// puts it to the right of x + width.
    /// </summary>
    private LongPosition GetPositionInFrontOfCollidable(Rectangle collidableBound, Direction currentDirection, LongPosition from, long boundingRadius)
    {
        LongPosition positionInFrontOfCollidable = new LongPosition(collidableBound.x + collidableBound.width + boundingRadius, from.y);
        if (currentDirection == Direction.North)
        {
            positionInFrontOfCollidable = new LongPosition(from.x, collidableBound.y - boundingRadius);
        }
        else if (currentDirection == Direction.East)
        {
            positionInFrontOfCollidable = new LongPosition(collidableBound.x - boundingRadius, from.y);
        }
        else if (currentDirection == Direction.South)
        {
            positionInFrontOfCollidable = new LongPosition(from.x, collidableBound.y + collidableBound.height + boundingRadius);
        }
        return positionInFrontOfCollidable;
    }

    /// <summary>
    /// Distance from the point to the rectangle's far edge in the direction, plus one radius: going
    /// North from y 50 past a box with y 100 and height 200, with radius 40, gives |300 - 50| + 40
    /// = 290.
    /// </summary>
    private long GetMinDistanceFromCollidable(Rectangle collidableBound, Direction direction, LongPosition inFrontOfCollidable, long boundingRadius)
    {
        long minDistance = 0;
        if (direction == Direction.North)
        {
            minDistance = Math.Abs(collidableBound.y + collidableBound.height - inFrontOfCollidable.y) + boundingRadius;
        }
        else if (direction == Direction.West)
        {
            minDistance = Math.Abs(collidableBound.x - inFrontOfCollidable.x) + boundingRadius;
        }
        else if (direction == Direction.East)
        {
            minDistance = Math.Abs(collidableBound.x + collidableBound.width - inFrontOfCollidable.x) + boundingRadius;
        }
        else if (direction == Direction.South)
        {
            minDistance = Math.Abs(collidableBound.y - inFrontOfCollidable.y) + boundingRadius;
        }
        return minDistance;
    }

    /// <summary>
    /// Starting from the given obstacle, repeatedly steps to an unvisited attack-blocking item
    /// touching the far side in the direction, and returns the last one reached; only this
    /// repository is probed.
    /// </summary>
    private Rectangle GetFurthestBlockingObjectInDirection(NGCollisionRepository collisionRepository, Rectangle bound, Direction direction, long boundingRadius)
    {
        Rectangle furthestBlockingObject = bound;        
        LongPosition boundMiddleOfSide = GetBoundMiddleOfSide(furthestBlockingObject, direction);
        // The first probe is a 1 by 1 box; later probes use boundingRadius as their size.
        BoundingBoxTO boundingBoxInSameDirection = new BoundingBoxTO(boundMiddleOfSide, direction, 1, 1);
        List<NGQuadTreeItem> foundCollisions = collisionRepository.FindCollisions(boundingBoxInSameDirection);
        // Ends when no obstacle that was not already followed touches the current one.
        List<Rectangle> visitedObstacles = new List<Rectangle> { bound };
        while (foundCollisions.Exists(c => !visitedObstacles.Contains(c.bound)))
        {
            furthestBlockingObject = foundCollisions.Find(c => !visitedObstacles.Contains(c.bound)).bound;
            visitedObstacles.Add(furthestBlockingObject);
            boundMiddleOfSide = GetBoundMiddleOfSide(furthestBlockingObject, direction);
            boundingBoxInSameDirection = new BoundingBoxTO(boundMiddleOfSide, direction, boundingRadius, boundingRadius);
            foundCollisions = collisionRepository.FindCollisions(boundingBoxInSameDirection);
        }
        return furthestBlockingObject;
    }

    /// <summary>
    /// Midpoint of the side facing the direction, using integer halves; West, as the fallback,
    /// gives the left side (x, y + height/2).
    /// </summary>
    private LongPosition GetBoundMiddleOfSide(Rectangle bound, Direction direction)
    {
        LongPosition boundMiddleOfSide = new LongPosition(bound.x, bound.y + bound.height/2);
        if (direction == Direction.North)
        {
            boundMiddleOfSide = new LongPosition(bound.x + bound.width/2, bound.y + bound.height);
        }
        else if (direction == Direction.East)
        {
            boundMiddleOfSide = new LongPosition(bound.x + bound.width, bound.y + bound.height/2);
        }
        else if (direction == Direction.South)
        {
            boundMiddleOfSide = new LongPosition(bound.x + bound.width/2, bound.y);
        }
        return boundMiddleOfSide;
    }

    /// <summary>
    /// True only when the new position differs from the old one and DirectionService reports the
    /// move from old to new as this direction.
    /// </summary>
    private bool IsPositionInFront(LongPosition newPosition, LongPosition oldPosition, Direction direction)
    {
        if (newPosition.Equals(oldPosition))
        {
            return false;
        }
        return direction == directionService.GetDirection(oldPosition, newPosition);
    }

    /// <summary>
    /// Maps each object to its rectangle, keeping the input order.
    /// </summary>
    private List<Rectangle> ConvertToRectangle<T>(List<T> objects, Func<T, Rectangle> conversionMethod)
    {
        List<Rectangle> convertedObjects = new List<Rectangle>();
        foreach (T convertableObject in objects)
        {
            convertedObjects.Add(conversionMethod(convertableObject));
        }
        return convertedObjects;
    }

    private Rectangle CollidableToRectangle(Collidable collidable)
    {
        return collidable.bound;
    }

    private Rectangle NGQuadTreeItemToRectangle(NGQuadTreeItem ngQuadTreeItem)
    {
        return ngQuadTreeItem.bound;
    }
}
