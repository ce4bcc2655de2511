/*
 * Reacts to a hero collision flagged on the behaviour context. It clears the flag, aborts the
 * snake's current path and requests a new path to a point 1500 units away in the direction the
 * direction service reports as opposite to the snake's facing. With no collision flagged it
 * reports Failure and changes nothing. The remaining members clone, compare, merge and read or
 * write the behaviour as a protobuf message, with template at field 100 and firstTime read from
 * field 1.
 */
using System;
using common;
using Google.Protobuf;
using snake.gameconfig;
using snake.gameconfig.behaviours;
using UnityEngine;

namespace snake.model
{
    public class TurnWhenHeroCollisionActionTO : BehaviourTO, IMessage<TurnWhenHeroCollisionActionTO>
    {
        public TurnWhenHeroCollisionActionTemplate template;
        
        public TurnWhenHeroCollisionActionTO()
        {
        }

        public TurnWhenHeroCollisionActionTO(TurnWhenHeroCollisionActionTO other) : this()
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

        /// <summary>
        /// Success means a collision was handled, whatever the path service answers. Failure means
        /// no hero collision was pending.
        /// </summary>
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            if (context.isCollidedHero)
            {
                // Clearing the flag consumes the collision, so a later run does not turn the snake
                // again for the same event.
                context.isCollidedHero = false;
                SnakeTO snake = context.snake;
                BattleRepositoryFactory repositoryFactory = context.battleProcessContext.repositoryFactory;
                // The current path is aborted before the new one is requested, so the old route
                // does not compete with the retreat target.
                repositoryFactory.snakeService.AbortCurrentPath(snake);
                // The opposite direction comes from the direction service rather than from a local
                // switch.
                Direction opposite = repositoryFactory.directionService.GetOppositeDirectionFromCurrent(snake.facing);
                // Cloned because FindPositionInDirection changes its argument in place. Example:
                // at (10000, 5000), if the service returns West, the target is (8500, 5000).
                LongPosition moveAwayPosition = FindPositionInDirection(snake.snakePosition.Clone(), opposite, 1500);
                // The boolean result is ignored here, unlike the other move behaviours, which
                // return Failure when the path is refused.
                repositoryFactory.snakeService.UpdateCurrentSnakePath(context.battleProcessContext, snake, moveAwayPosition);

                return BehaviourReturnCode.Success;
            }

            return BehaviourReturnCode.Failure;
        }

        /// <summary>
        /// Shifts the given position in place by distance: y up for North, down for South, x up for
        /// East, down for West. It returns the same object, and leaves it unchanged for any other
        /// Direction value.
        /// </summary>
        private LongPosition FindPositionInDirection(LongPosition position, Direction direction, int distance)
        {
            switch (direction)
            {
                case Direction.North:
                    position.y += distance;
                    return position;
                case Direction.South:
                    position.y -= distance;
                    return position;
                case Direction.East:
                    position.x += distance;
                    return position;
                case Direction.West:
                    position.x -= distance;
                    return position;
                default:
                    return position;
            }
        }

        public TurnWhenHeroCollisionActionTO Clone()
        {
            return new TurnWhenHeroCollisionActionTO(this);
        }

        public override object CloneMessage()
        {
            return new TurnWhenHeroCollisionActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as TurnWhenHeroCollisionActionTO);
        }

        /// <summary>
        /// Equal only when firstTime matches and Comparator.Equals accepts both templates. A null
        /// argument is never equal.
        /// </summary>
        public bool Equals(TurnWhenHeroCollisionActionTO other)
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
        /// A null other does nothing. Otherwise firstTime is overwritten, and a non-null template
        /// is merged into the current or a new template.
        /// </summary>
        public void MergeFrom(TurnWhenHeroCollisionActionTO other)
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
                    template = new TurnWhenHeroCollisionActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        /// <summary>
        /// Field 1 sets firstTime and field 100 merges into template, creating it when null. Every
        /// other field is skipped.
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
                                template = new TurnWhenHeroCollisionActionTemplate();
                            }
                            input.ReadMessage(template);
                            break;
                        }
                }
            }
        }

    }
}
