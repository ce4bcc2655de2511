/*
 * Restores hero speed that a collision reduced, as a one-shot scheduled action. Apply looks the
 * hero up by heroId, passes reducedSpeed back to HeroService.AddHeroSpeed, clears the hero's
 * reducedSpeedDueToCollision flag and returns -1. The three int fields make up the whole state.
 * They are copied, compared, hashed and serialized as protobuf fields 101, 102 and 103, in that
 * order.
 */
using System;

namespace snake.model.action
{
    public class RollbackTheSpeedToRawActionTO : ScheduledActionTO, Google.Protobuf.IMessage<RollbackTheSpeedToRawActionTO>, Google.Protobuf.IMessage, System.IEquatable<RollbackTheSpeedToRawActionTO>, Google.Protobuf.IDeepCloneable<RollbackTheSpeedToRawActionTO>
    {
        public int heroId;
        /// <summary>
        /// Amount added back to the hero's speed, e.g. a value of 30 leads to AddHeroSpeed(hero,
        /// 30); a value of 0 is not written and reads back as 0.
        /// </summary>
        public int reducedSpeed;
        public int snakeId;

        public RollbackTheSpeedToRawActionTO()
        {
        }

        public RollbackTheSpeedToRawActionTO(RollbackTheSpeedToRawActionTO other) : this()
        {
            heroId = other.heroId;
            reducedSpeed = other.reducedSpeed;
            snakeId = other.snakeId;
        }

        public override int Apply(BattleProcessContext context)
        {
            HeroTO hero = null;
            // A hero that no longer exists skips the restore, and the action still ends with -1.
            hero = context.LookupHeroById(heroId);

            if (hero != null)
            {
                // Speed and flag change together in a single Apply, so after it returns they are
                // in step.
                context.repositoryFactory.heroService.AddHeroSpeed(hero, reducedSpeed);
                hero.reducedSpeedDueToCollision = false;
            }
            // -1 tells the scheduler not to run this action again.
            return -1;
        }

        public RollbackTheSpeedToRawActionTO Clone()
        {
            return new RollbackTheSpeedToRawActionTO(this);
        }

        public override object CloneMessage()
        {
            return new RollbackTheSpeedToRawActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as RollbackTheSpeedToRawActionTO);
        }

        public bool Equals(RollbackTheSpeedToRawActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (heroId != other.heroId) return false;
            if (reducedSpeed != other.reducedSpeed) return false;
            if (snakeId != other.snakeId) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // The hash starts at 1 and XORs in only non-zero fields, so an all-default object
            // hashes to 1. Equal objects always hash alike, but distinct ones can collide, e.g.
            // heroId 3 with snakeId 5 and heroId 5 with snakeId 3.
            if (heroId != 0) hash ^= heroId.GetHashCode();
            if (reducedSpeed != 0) hash ^= reducedSpeed.GetHashCode();
            if (snakeId != 0) hash ^= snakeId.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (heroId != 0)
            {
                output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(heroId);
            }

            if (reducedSpeed != 0)
            {
                output.WriteTag(102, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(reducedSpeed);
            }

            if (snakeId != 0)
            {
                output.WriteTag(103, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(snakeId);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (heroId != 0)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(heroId);
            }

            if (reducedSpeed != 0)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(reducedSpeed);
            }

            if (snakeId != 0)
            {
                // Tags 808, 816 and 824 each take two varint bytes, so every present field costs 2
                // plus its value's size, e.g. heroId 7 adds 3.
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(snakeId);
            }

            return size;
        }

        public void MergeFrom(RollbackTheSpeedToRawActionTO other)
        {
            if (other == null)
            {
                return;
            }

            heroId = other.heroId;
            // All three fields are copied outright, zeros included, so a zero in other also
            // overwrites this object's value.
            reducedSpeed = other.reducedSpeed;
            snakeId = other.snakeId;
        }

        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    // Unknown field numbers are skipped, so the read does not fail on them.
                    default:
                        input.SkipLastField();
                        break;
                    case 101:
                    {
                        heroId = input.ReadInt32();
                        break;
                    }
                    case 102:
                    {
                        reducedSpeed = input.ReadInt32();
                        break;
                    }
                    case 103:
                    {
                        snakeId = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
