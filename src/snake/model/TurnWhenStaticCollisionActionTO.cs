/*
 * Reacts to a static collision flagged on the behaviour context. The snake service turns the snake
 * to its opposite direction, and the snake is unstopped with its queued path points cleared. With
 * no collision flagged it reports Failure without side effects. The remaining members clone,
 * compare, merge and read or write the behaviour as a protobuf message, with template at field 100
 * and firstTime read from field 1.
 */
using System;
using common;
using Google.Protobuf;
using snake.gameconfig;
using snake.gameconfig.behaviours;
using UnityEngine;

namespace snake.model
{
    public class TurnWhenStaticCollisionActionTO : BehaviourTO, IMessage<TurnWhenStaticCollisionActionTO>
    {
        public TurnWhenStaticCollisionActionTemplate template;
        
        public TurnWhenStaticCollisionActionTO()
        {
        }

        /// <summary>
        /// Copy constructor for Clone and CloneMessage. firstTime is copied, and the template comes
        /// from Cloner.Clone or stays null.
        /// </summary>
        public TurnWhenStaticCollisionActionTO(TurnWhenStaticCollisionActionTO other) : this()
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
        /// Success only when a pending static collision was handled; Failure when none was flagged.
        /// </summary>
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            if (context.isCollidedStatic)
            {
                // The turn itself is delegated to the snake service before any flags are reset.
                context.battleProcessContext.repositoryFactory.snakeService.TurnOppositeDirection(context.snake);
                // Clearing the flag consumes the collision, so the next run does not turn the
                // snake back again.
                context.isCollidedStatic = false;
                // Resets the flag that StationaryActionTO sets, so the snake is no longer held in
                // place. Unlike that behaviour, no TriggerSnakeMovementEvent is queued here.
                context.snake.isStopped = false;
                // Drops every queued path point, leaving the snake with no path to follow after
                // the turn.
                context.snake.pathPoints.Clear();
                return BehaviourReturnCode.Success;
            }

            return BehaviourReturnCode.Failure;
        }

        public TurnWhenStaticCollisionActionTO Clone()
        {
            return new TurnWhenStaticCollisionActionTO(this);
        }

        public override object CloneMessage()
        {
            return new TurnWhenStaticCollisionActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as TurnWhenStaticCollisionActionTO);
        }

        public bool Equals(TurnWhenStaticCollisionActionTO other)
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
        /// firstTime is always overwritten. A non-null template from other is merged into this one,
        /// creating it first when null.
        /// </summary>
        public void MergeFrom(TurnWhenStaticCollisionActionTO other)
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
                    template = new TurnWhenStaticCollisionActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        /// <summary>
        /// Field 1 sets firstTime, field 100 merges into template, and unknown fields are skipped
        /// until a zero tag ends reading.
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
                                template = new TurnWhenStaticCollisionActionTemplate();
                            }
                            input.ReadMessage(template);
                            break;
                        }
                }
            }
        }

    }
}
