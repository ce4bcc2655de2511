/*
 * Halts the snake. It flags the snake as stopped and, on the change from moving to stopped, queues
 * a TriggerSnakeMovementEvent with false; it always reports Success. The other members clone,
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
    public class StationaryActionTO : BehaviourTO, IMessage<StationaryActionTO>
    {
        public StationaryActionTemplate template;
        
        public StationaryActionTO()
        {
        }

        /// <summary>
        /// Copy constructor for Clone and CloneMessage. firstTime is copied, and the template goes
        /// through Cloner.Clone or stays null.
        /// </summary>
        public StationaryActionTO(StationaryActionTO other) : this()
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
            // The guard makes repeated runs harmless. While the snake stays stopped nothing new is
            // queued, so only the change from moving to stopped produces an event.
            if (!context.snake.isStopped)
            {
                // The flag is set before the event is queued. It is what keeps the next run from
                // enqueuing a duplicate.
                context.snake.isStopped = true;
                context.battleProcessContext.actionEvents.Enqueue(new TriggerSnakeMovementEvent(context.snake.snakeId, false));
            }
            // Success even when the snake was already stopped, so this action never fails.
            return BehaviourReturnCode.Success;
        }

        public StationaryActionTO Clone()
        {
            return new StationaryActionTO(this);
        }

        public override object CloneMessage()
        {
            return new StationaryActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as StationaryActionTO);
        }

        /// <summary>
        /// Two instances are equal when firstTime matches and Comparator.Equals holds for their
        /// templates. Null is never equal.
        /// </summary>
        public bool Equals(StationaryActionTO other)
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

        /// <summary>
        /// Only template is written, as length-delimited field 100, and only when it is non-null.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output)
        {
            if(template != null)
            {
                output.WriteTag(100, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(template);
            }
        }

        /// <summary>
        /// Mirrors WriteSubMessageTo: the tag size for field 100 plus the length-prefixed template
        /// size, or 0 without a template.
        /// </summary>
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
        /// firstTime always takes the other's value. The template is merged into the existing one,
        /// or into a new one when this side has none.
        /// </summary>
        public void MergeFrom(StationaryActionTO other)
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
                    template = new StationaryActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        /// <summary>
        /// Field 1 fills firstTime and field 100 merges into template. Any other field number is
        /// skipped so parsing continues.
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
                                template = new StationaryActionTemplate();
                            }
                            input.ReadMessage(template);
                            break;
                        }
                }
            }
        }

    }
}
