/*
 * Freezes or unfreezes a tower's auto-attack as a two-step scheduled action. A first Apply with a
 * non-negative unfreezeTick sets noAutoAttackUntilTick, enqueues a FreezeTowerEvent, sets
 * unfreezeTick to -1 and returns the old value as the tick to run again. The rerun then finds -1,
 * resets noAutoAttackUntilTick to 0, enqueues the unfreeze event and returns -1. Both fields
 * travel as protobuf fields 101 and 102.
 */
using System;

namespace snake.model.action
{
    public class FreezeTowerActionTO : ScheduledActionTO, Google.Protobuf.IMessage<FreezeTowerActionTO>, Google.Protobuf.IMessage, System.IEquatable<FreezeTowerActionTO>, Google.Protobuf.IDeepCloneable<FreezeTowerActionTO>
    {
        public int towerId;
        /// <summary>
        /// A non-negative value means freeze until this tick and a negative one means unfreeze now;
        /// Apply overwrites it, so the object's state changes between runs.
        /// </summary>
        public int unfreezeTick;

        public FreezeTowerActionTO()
        {
        }

        public FreezeTowerActionTO(FreezeTowerActionTO other) : this()
        {
            towerId = other.towerId;
            unfreezeTick = other.unfreezeTick;
        }

        public override int Apply(BattleProcessContext context)
        {
            // The tower is a HeroTO found by towerId; if it is gone the action ends with -1 and
            // neither branch runs.
            HeroTO tower = context.LookupHeroById(towerId);
            if (tower == null)
            {
                return -1;
            }

            // Zero also takes the freeze branch, because only negative values mean unfreeze.
            if (unfreezeTick >= 0)
            {
                //params given => freeze it for duration
                tower.noAutoAttackUntilTick = unfreezeTick;
                // Milliseconds are the battle tick interval times unfreezeTick itself, e.g. 50 ms
                // per tick and unfreezeTick 40 give 2000 ms.
                int unfreezeTimeMs = context.GetBattleConfigHandler().config.root.battleConfig.battleTickIntervalMs *
                                     unfreezeTick;
                context.actionEvents.Enqueue(new FreezeTowerEvent(towerId, unfreezeTimeMs, true));
                int result = unfreezeTick;
                // Setting -1 before returning is what sends the rescheduled run down the unfreeze
                // path; result keeps the original tick so it can still be returned, e.g. 40 goes
                // back to the scheduler.
                unfreezeTick = -1;
                return result;
            }

            //no params given ==> unfreeze it now
            tower.noAutoAttackUntilTick = 0;
            context.actionEvents.Enqueue(new FreezeTowerEvent(towerId, 0, false));
            return -1;
        }

        public FreezeTowerActionTO Clone()
        {
            return new FreezeTowerActionTO(this);
        }

        public override object CloneMessage()
        {
            return new FreezeTowerActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as FreezeTowerActionTO);
        }

        public bool Equals(FreezeTowerActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (towerId != other.towerId) return false;
            if (unfreezeTick != other.unfreezeTick) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (towerId != 0) hash ^= towerId.GetHashCode();
            if (unfreezeTick != 0) hash ^= unfreezeTick.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (towerId != 0)
            {
                output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(towerId);
            }

            // After a freeze has run, unfreezeTick is -1, so it is written, and as a negative
            // int32 its value takes ten varint bytes.
            if (unfreezeTick != 0)
            {
                output.WriteTag(102, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(unfreezeTick);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (towerId != 0)
            {
                // Tags 808 and 816 for fields 101 and 102 both take two varint bytes, hence 2 plus
                // each value's size.
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(towerId);
            }

            if (unfreezeTick != 0)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(unfreezeTick);
            }

            return size;
        }

        public void MergeFrom(FreezeTowerActionTO other)
        {
            if (other == null)
            {
                return;
            }

            towerId = other.towerId;
            unfreezeTick = other.unfreezeTick;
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
                        towerId = input.ReadInt32();
                        break;
                    }
                    case 102:
                    {
                        unfreezeTick = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
