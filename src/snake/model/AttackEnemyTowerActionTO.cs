/*
 * Drives a snake toward an enemy tower or base. Behave calls GetClosestEnemyTower to pick the
 * nearest live structure that belongs to neither the snake's player nor a teammate.
 * GetPositionInFrontOfTower then steps 1500 units out along the tower's facing, and
 * GetTargetPosition is called twice to offset that point 3000 units each way across the facing.
 * The candidate farther from the snake becomes the new path end through the snake service, unless
 * the current path already ends at either candidate. The remaining members clone, compare, merge
 * and (de)serialise firstTime and the template, which travels as field 100.
 */
using System.Collections.Generic;
using common;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model
{
    public class AttackEnemyTowerActionTO : BehaviourTO, Google.Protobuf.IMessage<AttackEnemyTowerActionTO>, System.IEquatable<AttackEnemyTowerActionTO>, Google.Protobuf.IDeepCloneable<AttackEnemyTowerActionTO>
    {
        /// <summary>
        /// Configuration message serialised as protobuf field 100; when it is null nothing is
        /// written for it.
        /// </summary>
        public AttackEnemyTowerActionTemplate template;

        /// <summary>
        /// Fails only when no enemy tower or base exists or when the path update returns false. It
        /// succeeds early, without touching the path, when the path's last point already equals one
        /// of the two candidates, so an unchanged goal is not planned again on later runs.
        /// </summary>
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            var closestEnemyTower = GetClosestEnemyTower(context);
            if (closestEnemyTower == null)
            {
                return BehaviourReturnCode.Failure;
            }

            var currentPosition = context.snake.snakePosition;

            var targetPositionInFrontOfTower = GetPositionInFrontOfTower(closestEnemyTower);

            // Example: a tower at (0,0) facing North gives the front point (0,1500), so this
            // candidate is (3000,1500) and the next one is (-3000,1500).
            var targetHorizontalPosition = GetTargetPosition(targetPositionInFrontOfTower, closestEnemyTower.direction, 3000L);

            var targetVerticalPosition = GetTargetPosition(targetPositionInFrontOfTower, closestEnemyTower.direction, -3000L);

            var horizontalPositionDistance = (currentPosition - targetHorizontalPosition).Magnitude();
            var verticalPositionDistance = (currentPosition - targetVerticalPosition).Magnitude();
            
            // Only the final path point is checked, and by value, so a path that already heads to
            // either candidate counts as on course; an empty path always falls through to planning
            // a new one.
            if (context.snake.pathPoints.Count > 0)
            {
                var lastPathPoint = context.snake.pathPoints[context.snake.pathPoints.Count - 1];

                if (lastPathPoint.Equals(targetHorizontalPosition) || lastPathPoint.Equals(targetVerticalPosition))
                {
                    return BehaviourReturnCode.Success;
                }
            }

            // Picks the candidate with the larger magnitude, that is the one farther from the
            // snake, and the +3000 candidate on a tie. With the snake at (1000,0) and the
            // candidates above, (-3000,1500) is farther, so it is chosen.
            var targetPosition = horizontalPositionDistance >= verticalPositionDistance ? targetHorizontalPosition : targetVerticalPosition;
            
            // The service's boolean result becomes this node's Success or Failure.
            bool result = context.battleProcessContext.repositoryFactory.snakeService.UpdateCurrentSnakePath(context.battleProcessContext, context.snake, targetPosition);
            
            return result ? BehaviourReturnCode.Success : BehaviourReturnCode.Failure;
        }

        /// <summary>
        /// Returns null when nothing qualifies, which makes Behave fail.
        /// </summary>
        public HeroTO GetClosestEnemyTower(BehaviourContext context)
        {
            var progress = context.battleProcessContext.progress;
            HeroTO closestEnemyTower = null;
            long closestDistance = long.MaxValue;

            var battleModelHelper = context.battleProcessContext.repositoryFactory.battleModelHelper;

            // Towers and bases go into one list, sized up front to their combined count, so both
            // kinds are searched in a single pass. Towers come first, and because the distance
            // comparison below is strict, the earlier entry wins ties.
            List<HeroTO> towersAndBases =
                new List<HeroTO>(progress.towers.Count + progress.bases.Count);
            
            towersAndBases.AddRange(progress.towers);
            towersAndBases.AddRange(progress.bases);
            foreach (var tower in towersAndBases)
                
            {
                // Null slots and structures that are not alive at the current tick number are
                // skipped.
                if (tower == null || !tower.IsAlive(progress.tickNum) )
                {
                    continue;
                }
                
                // Structures of the snake's own player, or of a player on the same team, are never
                // targets.
                if (
                    tower.mappedPlayerId == context.snake.mappedPlayerId
                    || battleModelHelper.ArePlayersOnSameTeam(
                        progress.teams,
                        tower.mappedPlayerId,
                        context.snake.mappedPlayerId)
                )
                {
                    continue;
                }

                var distance = tower.position - context.snake.snakePosition;

                var magnitude = distance.Magnitude();

                if (magnitude < closestDistance)
                {
                    closestEnemyTower = tower;
                    closestDistance = magnitude;
                }
            }

            return closestEnemyTower;
        }

        /// <summary>
        /// Returns a copy of the tower's position moved 1500 units in the tower's facing: North
        /// increases y, South decreases it, East increases x and West decreases it. Any other
        /// direction value leaves the copy unchanged, and cloning keeps the tower's own position
        /// unmodified.
        /// </summary>
        public LongPosition GetPositionInFrontOfTower(HeroTO tower)
        {
            var result = tower.position.Clone();

            switch (tower.direction)
            {
                case Direction.North :
                    result.y += 1500L;
                    break;
                case Direction.South :
                    result.y -= 1500L;
                    break;
                case Direction.West :
                    result.x -= 1500L;
                    break;
                case Direction.East :
                    result.x += 1500L;
                    break;
            }
            
            return result;
        }

        /// <summary>
        /// Offsets a copy of initialPosition by distance across the given direction: x moves for
        /// North or South and y moves for East or West, so a negative distance lands on the
        /// opposite side. Any other direction returns an unchanged copy.
        /// </summary>
        public LongPosition GetTargetPosition(LongPosition initialPosition, Direction perpendicularDirection,
            long distance)
        {
            var result = initialPosition.Clone();

            switch (perpendicularDirection)
            {
                case Direction.North :
                case Direction.South :
                    result.x += distance;
                    break;
                case Direction.East :
                case Direction.West :
                    result.y += distance;
                    break;
            }

            return result;
        }

        #region Auto Gen
        
        public AttackEnemyTowerActionTO()
        {
        }

        /// <summary>
        /// Copy constructor used by Clone and CloneMessage. The template is deep-cloned through
        /// protobuf.Cloner so the copy does not share it, and a null template stays null.
        /// </summary>
        public AttackEnemyTowerActionTO(AttackEnemyTowerActionTO other) : this()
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


        public AttackEnemyTowerActionTO Clone()
        {
            return new AttackEnemyTowerActionTO(this);
        }

        public override object CloneMessage()
        {
            return new AttackEnemyTowerActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as AttackEnemyTowerActionTO);
        }

        /// <summary>
        /// Value equality over firstTime and template, with the template compared through
        /// protobuf.Comparator. Null is never equal, and the same reference always is.
        /// </summary>
        public bool Equals(AttackEnemyTowerActionTO other)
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
                // Bytes 162 and 6 are the varint encoding of tag 802, which is field 100 with the
                // length-delimited wire type; this matches case 100 in ReadFrom.
                output.WriteRawTag(162, 6);
                output.WriteMessage(template);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (template != null)
            {
                // The 2 covers those two tag bytes; ComputeMessageSize adds the length prefix and
                // the template's body.
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
            }

            return size;
        }

        /// <summary>
        /// Null input is a no-op. Otherwise firstTime is always overwritten, and the template is
        /// merged into the existing one (created empty if needed); it is left untouched when other
        /// has none.
        /// </summary>
        public void MergeFrom(AttackEnemyTowerActionTO other)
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
                    template = new snake.gameconfig.behaviours.AttackEnemyTowerActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            // Reads tags until ReadTag returns 0 at the end of the input; unknown field numbers
            // are skipped, so data carrying extra fields still parses.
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
                        // An existing template is reused, so ReadMessage merges the field into it
                        // rather than replacing it.
                        if (template == null)
                        {
                            template = new snake.gameconfig.behaviours.AttackEnemyTowerActionTemplate();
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
