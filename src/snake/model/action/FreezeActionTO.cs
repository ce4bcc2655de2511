/*
 * Freezes a snake and, when run as a scheduled action, reports that it is being released.
 * FreezeSnake sets the snake's frozenToTick and enqueues a FreezeSnakeEvent whose duration comes
 * from the snake-collision config. Apply later looks the snake up by affectedSnakeId and enqueues
 * an UnfreezeSnakeEvent that says whether the snake can move at the current tick. The rest of the
 * class copies, compares and reads and writes that single id as protobuf field 101.
 */
using System;

namespace snake.model.action
{
    public class FreezeActionTO : ScheduledActionTO, Google.Protobuf.IMessage<FreezeActionTO>, Google.Protobuf.IMessage, System.IEquatable<FreezeActionTO>, Google.Protobuf.IDeepCloneable<FreezeActionTO>
    {
        /// <summary>
        /// Id that Apply resolves through LookupSnakeById; 0 is the protobuf default and is not
        /// written to the wire, so it reads back as 0.
        /// </summary>
        public int affectedSnakeId;

        public FreezeActionTO()
        {
        }

        public FreezeActionTO(FreezeActionTO other) : this()
        {
            affectedSnakeId = other.affectedSnakeId;
        }

        public static void FreezeSnake(BattleProcessContext processContext, SnakeTO affectedSnake, int freezeToTick)
        {
            var config = processContext.repositoryFactory.battleConfigHandler.config.root.battleConfig.snakeCollision;
            
            // Converts the configured duration from ticks to milliseconds for the event, e.g. 20
            // ticks at 50 ms gives 1000 ms, and the cast drops any fraction. The tick stored on
            // the snake is the freezeToTick argument, not this value.
            var freezeDurationMs = (int) (config.durationInTick * processContext.tickConstants.tickIntervalMs);
            affectedSnake.frozenToTick = freezeToTick;
            processContext.actionEvents.Enqueue(new FreezeSnakeEvent(affectedSnake.snakeId, freezeDurationMs));
            
        }

        public override int Apply(BattleProcessContext context)
        {
            SnakeTO affectedSnake = context.LookupSnakeById(affectedSnakeId);
            if (affectedSnake == null)
            {
                return -1;
            }
            // The event carries IsSnakeMovable's answer for the current tick rather than a fixed
            // value.
            var movable = affectedSnake.IsSnakeMovable(context.progress.tickNum);
            context.actionEvents.Enqueue(new UnfreezeSnakeEvent(affectedSnake.snakeId, movable));

            // Always -1, so the action runs once and is not rescheduled, including when the snake
            // is missing.
            return -1;
        }

        public FreezeActionTO Clone()
        {
            return new FreezeActionTO(this);
        }

        public override object CloneMessage()
        {
            return new FreezeActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as FreezeActionTO);
        }

        public bool Equals(FreezeActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (affectedSnakeId != other.affectedSnakeId) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (affectedSnakeId != 0) hash ^= affectedSnakeId.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (affectedSnakeId != 0)
            {
                output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(affectedSnakeId);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (affectedSnakeId != 0)
            {
                // Field 101 with varint type gives the tag value 808, which takes two varint
                // bytes; that is the 2, and ComputeInt32Size adds the value's own bytes.
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(affectedSnakeId);
            }

            return size;
        }

        public void MergeFrom(FreezeActionTO other)
        {
            if (other == null)
            {
                return;
            }

            affectedSnakeId = other.affectedSnakeId;
        }

        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 101:
                    {
                        affectedSnakeId = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
