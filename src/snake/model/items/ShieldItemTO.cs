/*
 * Makes a shield item that, on collision, shields the snake for the template's duration, schedules
 * a CancelSnakeShieldActionTO for the tick the shield ends, and counts the pickup on the snake.
 * Unlike the mystery box it carries one field of its own, durationTicks, serialized as field 101
 * after the shared ItemTO fields. That field is also included in copying, equality, hashing,
 * merging and reading.
 */
using System;
using snake.gameconfig;
using snake.gameconfig.items;
using snake.model.action;
using protobuf;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
namespace snake.model.items
{
    public class ShieldItemTO : ItemTO, IMessage<ShieldItemTO>, IEquatable<ShieldItemTO>, IDeepCloneable<ShieldItemTO>
    {
        /// <summary>
        /// Serialized as field 101; HandleItemCollision takes the duration from the ShieldItem
        /// template, not from this field.
        /// </summary>
        public int durationTicks;

        public ShieldItemTO()
        {
        }

        /// <summary>
        /// Copy constructor behind both clone methods. Position is cloned, the strings are shared,
        /// and durationTicks is copied.
        /// </summary>
        public ShieldItemTO(ShieldItemTO other) : this()
        {
            id = other.id;
            templateId = other.templateId;
            position = other.position != null ? Cloner.Clone(other.position) : null;
            isInvisible = other.isInvisible;
            ngItemId = other.ngItemId;
            spawnPointName = other.spawnPointName;
            durationTicks = other.durationTicks;
        }

        /// <summary>
        /// Empty: activation and triggering add nothing beyond ItemTO's own steps.
        /// </summary>
        protected override void ActivateItem(BattleProcessContext context)
        {
        }

        protected override void ApplyItemAction(BattleProcessContext context)
        {
            
        }

        public override void HandleItemCollision(BattleProcessContext context, SnakeTO snake)
        {
            ShieldItem shieldItem = (ShieldItem)context.repositoryFactory.battleConfigHandler.config.GetItemTemplate(templateId);
            // A missing template ends the collision with no shield and no count change.
            if (shieldItem == null)
            {
                return;
            }

            // The cancel action only names the affected snake; when it runs is decided by the tick
            // it is scheduled at.
            CancelSnakeShieldActionTO toAdd = new CancelSnakeShieldActionTO
            {
                affectedSnakeId = snake.snakeId
            };
            // The end tick is the current tick plus the template duration; for example, tick 200
            // with durationTicks 60 gives 260. The same value is stored on the snake and used as
            // the schedule tick, so both agree.
            int toCancelTickNum = context.progress.tickNum + shieldItem.durationTicks;
            CancelSnakeShieldActionTO.SetSnakeShield(context, snake, toCancelTickNum);

            context.repositoryFactory.battleModelHelper.ScheduleActionInProgress(context.progress, toCancelTickNum, toAdd);

            // Incremented on every pickup, with no check for an already active shield.
            ++snake.shieldCubeCount;
        }

        public ShieldItemTO Clone()
        {
            return new ShieldItemTO(this);
        }

        public override object CloneMessage()
        {
            return new ShieldItemTO(this);
        }

        #region Equals
        public bool Equals(ShieldItemTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (id != other.id) return false;
            if (!Comparator.Equals(templateId, other.templateId)) return false;
            if (!Comparator.Equals(position, other.position)) return false;
            if (isInvisible != other.isInvisible) return false;
            if (!Comparator.Equals(ngItemId, other.ngItemId)) return false;
            if (!Comparator.Equals(spawnPointName, other.spawnPointName)) return false;
            // durationTicks takes part in equality and hashing, so two shields that differ only in
            // it are unequal.
            if (durationTicks != other.durationTicks) return false;
            return true;
        }

        public override bool Equals(object other)
        {
            return Equals(other as ShieldItemTO);
        }
        #endregion

        #region Get the Hash
        public override int GetHashCode()
        {
            int hash = 1;
            if (id != 0) hash ^= id.GetHashCode();
            if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
            if (position != null) hash ^= position.GetHashCode();
            if (isInvisible != false) hash ^= isInvisible.GetHashCode();
            if (ngItemId != null && ngItemId.Length != 0) hash ^= ngItemId.GetHashCode();
            if (spawnPointName != null && spawnPointName.Length != 0) hash ^= spawnPointName.GetHashCode();
            if (durationTicks != 0) hash ^= durationTicks.GetHashCode();
            return hash;
        }
        #endregion

        #region Serialize
        public override void WriteSubMessageTo(pb::CodedOutputStream output)
        {
            // Field 101 is written as a varint only when non-zero, and a missing field reads back
            // as zero.
            if (durationTicks != 0)
            {
                output.WriteTag(101, pb::WireFormat.WireType.Varint);
                output.WriteInt32(durationTicks);
            }
        }
        #endregion

        #region Calculate size
        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (durationTicks != 0)
            {
                // 2 is the tag size for field 101, because the tag value 808 needs two varint
                // bytes. durationTicks 30 therefore costs 3 bytes, and a negative value costs 12
                // (2 plus a 10-byte Int32 varint).
                size += 2 + pb::CodedOutputStream.ComputeInt32Size(durationTicks);
            }
            return size;
        }
        #endregion

        #region Merge
        /// <summary>
        /// Copies every field, including durationTicks, even when the other's values are defaults;
        /// only position is merged, into an existing or new LongPosition.
        /// </summary>
        public void MergeFrom(ShieldItemTO other)
        {
            if (other == null)
            {
                return;
            }

            id = other.id;

            templateId = other.templateId;

            if (other.position != null)
            {
                if (position == null)
                {
                    position = new global::snake.gameconfig.LongPosition();
                }
                position.MergeFrom(other.position);
            }


            isInvisible = other.isInvisible;

            ngItemId = other.ngItemId;

            spawnPointName = other.spawnPointName;

            durationTicks = other.durationTicks;
        }
        #endregion

        #region MergeFrom
        public override void ReadFrom(pb::CodedInputStream input)
        {
            uint tag;
            // Loops until ReadTag returns 0; unknown field numbers are skipped, so data carrying
            // extra fields still reads.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (pb::WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        {
                            id = input.ReadInt32();
                            break;
                        }
                    case 3:
                        {
                            templateId = input.ReadString();
                            break;
                        }
                    case 4:
                        {
                            if (position == null)
                            {
                                position = new global::snake.gameconfig.LongPosition();
                            }
                            input.ReadMessage(position);
                            break;
                        }

                    case 6:
                        {
                            isInvisible = input.ReadBool();
                            break;
                        }

                    case 7:
                        {
                            ngItemId = input.ReadString();
                            break;
                        }

                    case 8:
                        {
                            spawnPointName = input.ReadString();
                            break;
                        }
                    // Field 101 is the only subtype field. Each case assigns its own field, so
                    // reading it before or after the shared fields gives the same result.
                    case 101:
                        {
                            durationTicks = input.ReadInt32();
                            break;
                        }
                }
            }
        }
        #endregion

    }
}
