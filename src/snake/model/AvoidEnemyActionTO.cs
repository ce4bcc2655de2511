/*
 * Moves a snake away from the nearest enemy within a configured range. Behave asks GetSnakeToAvoid
 * for the closest such snake and gets the direction from the snake to it.
 * GetMinPositionForAvoidanceArea and GetMaxPositionForAvoidanceArea then build a rectangle on the
 * side away from that direction. A random x and y inside it, drawn through the random number
 * generator with the progress, become the new path target, but only when the snake has no path
 * points left. The playable area is treated as centred on the origin with a 250-unit margin. The
 * remaining members clone, compare, merge and (de)serialise firstTime and the template as field
 * 100.
 */
using common;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model
{
    public class AvoidEnemyActionTO : BehaviourTO, Google.Protobuf.IMessage<AvoidEnemyActionTO>, System.IEquatable<AvoidEnemyActionTO>, Google.Protobuf.IDeepCloneable<AvoidEnemyActionTO>
    {
        /// <summary>
        /// Supplies distanceToEnemy, the inclusive radius within which an enemy triggers avoidance.
        /// GetSnakeToAvoid dereferences it, so Behave needs a non-null template whenever an enemy
        /// candidate reaches the distance check.
        /// </summary>
        public AvoidEnemyActionTemplate template; // @gen.list.object
        /// <summary>
        /// Succeeds whenever an enemy is in range, whether or not a new path was set and regardless
        /// of the path update's result. It fails only when no enemy qualifies.
        /// </summary>
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            var snakeTOToAvoid = GetSnakeToAvoid(context);
            if (snakeTOToAvoid != null)
            {
                // A new escape point is chosen only once the current path is used up, so a running
                // escape path is not replaced on every call.
                if (context.snake.pathPoints.Count == 0)
                {
                    var repositoryFactory = context.battleProcessContext.repositoryFactory;

                    // Holds the map template; only its playableArea is read below, and its halves
                    // bound the avoidance rectangle.
                    var currentPosition = context.battleProcessContext.tickConstants.mapTemplate;

                    var directionOfClosestEnemy = context.battleProcessContext.repositoryFactory.directionService.GetDirection(context.snake.snakePosition, snakeTOToAvoid.snakePosition);
                    
                    // Example: with a playable area of 10000 by 8000, the snake at (1000,500) and
                    // the enemy to the West, min is (1000,-3750) and max is (4750,3750), so the
                    // target lies east of the snake.
                    var minPointForAvoidArea = GetMinPositionForAvoidanceArea(directionOfClosestEnemy, context.snake.snakePosition, currentPosition.playableArea);
                    var maxPointForAvoidArea = GetMaxPositionForAvoidanceArea(directionOfClosestEnemy, context.snake.snakePosition, minPointForAvoidArea, currentPosition.playableArea);
                    
                    var randomNumberGenerator = repositoryFactory.randomNumberGenerator;

                    // The bounds are cast to int for the generator, so these coordinates must fit
                    // in int range.
                    var randomXPosition = randomNumberGenerator.GetInRangeWithRecord(
                        context.battleProcessContext.GetProgress(), (int)minPointForAvoidArea.x,
                        (int)maxPointForAvoidArea.x);

                    var randomYPosition = randomNumberGenerator.GetInRangeWithRecord(
                        context.battleProcessContext.GetProgress(), (int)minPointForAvoidArea.y,
                        (int)maxPointForAvoidArea.y);
                    
                    LongPosition targetPosition = new LongPosition();
                    targetPosition.x = randomXPosition;
                    targetPosition.y = randomYPosition;
                    
                    var battleProcessContext = context.battleProcessContext;
                    var snakeService = repositoryFactory.snakeService;
                    // The result is not checked; a failed update still leads to Success below.
                    snakeService.UpdateCurrentSnakePath(battleProcessContext, context.snake, targetPosition);
                }

                return BehaviourReturnCode.Success;
            }

            return BehaviourReturnCode.Failure;
        }

        /// <summary>
        /// Returns the closest enemy snake whose distance is at most template.distanceToEnemy, or
        /// null. A strictly smaller distance is needed to replace the current pick, so the first of
        /// equally close snakes wins.
        /// </summary>
        private SnakeTO GetSnakeToAvoid(BehaviourContext context)
        {
            var progress = context.battleProcessContext.progress;

            SnakeTO closestSnakeToAvoid = null;
            long closestDistance = long.MaxValue;

            for (int i = 0; i < progress.snakes.Count; i++)
            {
                var otherSnake = progress.snakes[i];

                // Null slots, the snake's own player and snakes without heroes are excluded before
                // the progress and team lookups.
                if (otherSnake == null || otherSnake.mappedPlayerId == context.snake.mappedPlayerId || otherSnake.heroes.Count == 0)
                {
                    continue;
                }

                BattlePlayerOngoingTO enemyPlayerProgress =
                    context.battleProcessContext.progress.GetPlayerProgress(otherSnake.mappedPlayerId);
                
                var arePlayersOnSameTeam = context.battleProcessContext.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(
                    progress.teams,
                    otherSnake.mappedPlayerId,
                    context.snake.mappedPlayerId);
                
                // Teammates are ignored, and so are snakes without player progress unless they are
                // NPC or boss snakes.
                if (arePlayersOnSameTeam || (enemyPlayerProgress == null && !otherSnake.isNpcSnake && !otherSnake.isBossSnake))
                {
                    continue;
                }

                var distance = otherSnake.snakePosition - context.snake.snakePosition;

                var magnitude = distance.Magnitude();
                
                if (magnitude <= template.distanceToEnemy && magnitude < closestDistance)
                {
                    closestDistance = magnitude;
                    closestSnakeToAvoid = otherSnake;
                }
            }

            return closestSnakeToAvoid;
        }

        /// <summary>
        /// Lower corner of the avoidance rectangle. An enemy to the West raises the minimum x to
        /// the snake's x, and an enemy to the South raises the minimum y to the snake's y.
        /// Otherwise each minimum is the negated half-extent plus the 250 margin, and any other
        /// direction leaves both there.
        /// </summary>
        private LongPosition GetMinPositionForAvoidanceArea(Direction directionOfClosestEnemy, LongPosition currentPosition, LongPosition playableArea)
        {
            long minXPosition;

            if (directionOfClosestEnemy == Direction.West)
            {
                minXPosition = currentPosition.x;
            }
            else
            {
                minXPosition = -(playableArea.x / 2) + 250;
            }

            long minYPosition;

            if (directionOfClosestEnemy == Direction.South)
            {
                minYPosition = currentPosition.y;
            }
            else
            {
                minYPosition = -(playableArea.y / 2) + 250;
            }

            return new LongPosition(minXPosition, minYPosition);
        }

        /// <summary>
        /// Upper corner. An enemy to the East lowers the maximum x to the snake's x, and one to the
        /// North lowers the maximum y to the snake's y. Otherwise each maximum is the half-extent
        /// minus 250.
        /// </summary>
        private LongPosition GetMaxPositionForAvoidanceArea(Direction directionOfClosestEnemy, LongPosition currentPosition, LongPosition minPosition, LongPosition playableArea)
        {
            long maxXPosition;

            if (directionOfClosestEnemy == Direction.East)
            {
                maxXPosition = currentPosition.x;
            }
            else
            {
                maxXPosition = playableArea.x / 2 - 250;
            }

            // If the x range would be empty or inverted, the maximum falls back to the map edge
            // without the margin. Example: width 10000, enemy to the West, snake x 4900: min x is
            // 4900, max x 4750 is not above it, so max x becomes 5000.
            if (maxXPosition <= minPosition.x)
            {
                maxXPosition = playableArea.x / 2;
            }

            long maxYPosition;

            if (directionOfClosestEnemy == Direction.North)
            {
                maxYPosition = currentPosition.y;
            }
            else
            {
                maxYPosition = playableArea.y / 2 - 250;
            }

            // The same fallback is applied to y, so each axis is corrected independently against
            // minPosition.
            if (maxYPosition <= minPosition.y)
            {
                maxYPosition = playableArea.y / 2;
            }

            return new LongPosition(maxXPosition, maxYPosition);
        }

        #region Auto Generated

        public AvoidEnemyActionTO()
        {
        }

        /// <summary>
        /// Copy constructor for Clone and CloneMessage; the template is deep-cloned, and a null
        /// template stays null.
        /// </summary>
        public AvoidEnemyActionTO(AvoidEnemyActionTO other) : this()
        {
            firstTime = other.firstTime;
            if (other.template != null)
            {
                template = protobuf.Cloner.Clone(other.template);
            }
            else
            {
                template = null;
            }
        }


        public AvoidEnemyActionTO Clone()
        {
            return new AvoidEnemyActionTO(this);
        }

        public override object CloneMessage()
        {
            return new AvoidEnemyActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as AvoidEnemyActionTO);
        }

        /// <summary>
        /// Compares firstTime and then the template through protobuf.Comparator; null is never
        /// equal and the same reference always is.
        /// </summary>
        public bool Equals(AvoidEnemyActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (firstTime != other.firstTime)
            {
                return false;
            }

            if (!protobuf.Comparator.Equals(template, other.template))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (firstTime == false) hash ^= firstTime.GetHashCode();
            if (template != null) hash ^= template.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (template != null)
            {
                // Tag bytes 162 and 6 mean field 100 with the length-delimited wire type, the same
                // number handled in ReadFrom; the 2 in CalculateSubMessageSize counts them.
                output.WriteRawTag(162, 6);
                output.WriteMessage(template);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (template != null)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
            }

            return size;
        }

        /// <summary>
        /// Null is ignored. firstTime is overwritten, and a present template is merged into ours,
        /// which is created if missing.
        /// </summary>
        public void MergeFrom(AvoidEnemyActionTO other)
        {
            if (other == null)
            {
                return;
            }

            firstTime = other.firstTime;
            if (other.template != null)
            {
                if (template == null)
                {
                    template = new snake.gameconfig.behaviours.AvoidEnemyActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            // Reads until tag 0. Unknown fields are skipped, and field 100 merges into any
            // existing template.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                    {
                        input.SkipLastField();
                        break;
                    }
                    case 1:
                    {
                        firstTime = input.ReadBool();
                        break;
                    }
                    case 100:
                    {
                        if (template == null)
                        {
                            template = new snake.gameconfig.behaviours.AvoidEnemyActionTemplate();
                        }

                        input.ReadMessage(template);
                        break;
                    }
                }
            }
        }
        
        #endregion
    }
}
