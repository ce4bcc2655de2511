/*
 * Finds the center of the nearest healing tile that lies farther than template.minDistance from
 * the snake and asks the snake service for a path to it. It returns Success only if that path is
 * accepted. Two public helpers compute positions offset from a tower along its facing and along a
 * perpendicular axis. The remaining members clone, compare, merge and serialize the behaviour as a
 * protobuf message, with template at field 100 and firstTime read from field 1.
 */
using System;
using common;
using Google.Protobuf;
using snake.gameconfig;
using snake.gameconfig.behaviours;
using UnityEngine;

namespace snake.model
{
    public class MoveToHealingAreaActionTO : BehaviourTO, IMessage<MoveToHealingAreaActionTO>
    {
        public MoveToHealingAreaActionTemplate template;
        
        public MoveToHealingAreaActionTO()
        {
        }

        /// <summary>
        /// Copy constructor for Clone and CloneMessage. A null template stays null; otherwise it
        /// comes from Cloner.Clone.
        /// </summary>
        public MoveToHealingAreaActionTO(MoveToHealingAreaActionTO other) : this()
        {
            firstTime = other.firstTime;
            if(other.template != null)
            {
                template = protobuf.Cloner.Clone(other.template);
            }
            else
            {
                template = null;
            }
        }

        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            BattleOngoingTO progress = context.battleProcessContext.progress;

            LongPosition closestHealingAreaPosition = null;
            long closestDistance = long.MaxValue;
            // Scans every active tile, but only HealingTileTO entries count. Other tile types give
            // null from the as-cast and are skipped.
            for (int i = 0; i < progress.activeTiles.Count; i++)
            {
                snake.model.tiles.HealingTileTO tile = context.battleProcessContext.progress.activeTiles[i] as snake.model.tiles.HealingTileTO;
                if(tile != null)
                {
                    // The tile's bound center is the candidate destination, and its distance to
                    // the snake is the magnitude of the difference vector.
                    LongPosition healingAreaPosition = tile.bound.GetIntPositionCenter();
                    long distance = (healingAreaPosition - context.snake.snakePosition).Magnitude();
                    // Both comparisons are strict. A tile at exactly minDistance is skipped, and
                    // among equally close tiles the first one in activeTiles is kept. Example:
                    // minDistance 1000 and tiles at 800, 3000 and 2000 give 2000, because 800 is
                    // too close and 2000 beats 3000.
                    if (distance > template.minDistance && distance < closestDistance)
                    {
                        closestHealingAreaPosition = healingAreaPosition;
                        closestDistance = distance;
                    }
                }
            }

            // Still null when there is no healing tile or every one lies within minDistance, so no
            // path is requested.
            if (closestHealingAreaPosition == null)
            {
                return BehaviourReturnCode.Failure;
            }

            // The service's answer decides the result. A refused path yields Failure even though a
            // tile was found.
            bool updatedPath = context.battleProcessContext.repositoryFactory.snakeService.UpdateCurrentSnakePath(context.battleProcessContext, context.snake, closestHealingAreaPosition);

            if (updatedPath)
            {
                return BehaviourReturnCode.Success;
            }

            return BehaviourReturnCode.Failure;
        }

        /// <summary>
        /// Returns a copy of the tower's position moved 1500 units along the tower's own direction;
        /// for example, a North-facing tower at (0, 0) gives (0, 1500). Any other direction returns
        /// the unchanged copy.
        /// </summary>
        public LongPosition GetPositionInFrontOfTower(HeroTO tower)
        {
            LongPosition initialPosition = tower.position.Clone();
            switch (tower.direction)
            {
                case Direction.North:
                    initialPosition.y += 1500; //HardCoded values
                    break;
                case Direction.South:
                    initialPosition.y -= 1500;
                    break;
                case Direction.West:
                    initialPosition.x -= 1500;
                    break;
                case Direction.East:
                    initialPosition.x += 1500;
                    break;
            }

            return initialPosition;
        }

        /// <summary>
        /// Shifts a copy of initialPosition across the given direction: x for North/South, y for
        /// East/West, by the signed distance, so a negative distance moves the other way. Example:
        /// (0, 1500) with North and -2000 gives (-2000, 1500).
        /// </summary>
        public LongPosition GetTargetPosition(LongPosition initialPosition, Direction perpendicularDirection, long distance)
        {
            LongPosition position = initialPosition.Clone();

            switch (perpendicularDirection)
            {
                case Direction.South:
                case Direction.North:
                    position.x += distance;
                    break;
                case Direction.East:
                case Direction.West:
                    position.y += distance;
                    break;
            }
            return position;
        }

        public MoveToHealingAreaActionTO Clone()
        {
            return new MoveToHealingAreaActionTO(this);
        }

        public override object CloneMessage()
        {
            return new MoveToHealingAreaActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as MoveToHealingAreaActionTO);
        }

        public bool Equals(MoveToHealingAreaActionTO other)
        {
            if(ReferenceEquals(other, null))
            {
                return false;
            }
            if(ReferenceEquals(other, this))
            {
                return true;
            }
            if(this.firstTime != other.firstTime) return false;
            if(!protobuf.Comparator.Equals(template, other.template)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            var hash = 1;
            if(firstTime == false) hash ^= firstTime.GetHashCode();
            if(template != null) hash ^= template.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(CodedOutputStream output)
        {
            if(template != null)
            {
                output.WriteTag(100, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(template);
            }
        }

        public override int CalculateSubMessageSize()
        {
            var size = 0;
            if(template != null)
            {
                size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeMessageSize(template);
            }
            return size;
        }

        /// <summary>
        /// A null other is ignored. Otherwise firstTime is overwritten, and a non-null template is
        /// merged into the existing or a newly created one.
        /// </summary>
        public void MergeFrom(MoveToHealingAreaActionTO other)
        {
            if(other == null)
            {
                return;
            }

            firstTime = other.firstTime;

            if(other.template != null)
            {
                if(template == null)
                {
                    template = new MoveToHealingAreaActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        /// <summary>
        /// Field 1 sets firstTime, field 100 merges into template (created first if null), and any
        /// other field is skipped until a zero tag ends the loop.
        /// </summary>
        public override void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while((tag = input.ReadTag()) != 0)
            {
                switch(WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;

                    case 1:
                        firstTime = input.ReadBool();
                        break;
                    case 100:
                        {
                            if(template == null)
                            {
                                template = new MoveToHealingAreaActionTemplate();
                            }
                            input.ReadMessage(template);
                            break;
                        }
                }
            }
        }

    }
}
