/*
 * Fires an item that is already in the battle when its scheduled tick comes. Apply looks itemId up
 * in progress.items, the same collection ScheduledItemActionTO adds items to. It calls TriggerItem
 * on a found item and returns -1 either way. The item id is the only state and is serialized as
 * protobuf field 101.
 */
using System;
using snake.model.items;

namespace snake.model.action
{
    public class ScheduledItemTriggerActionTO : ScheduledActionTO, Google.Protobuf.IMessage<ScheduledItemTriggerActionTO>, Google.Protobuf.IMessage, System.IEquatable<ScheduledItemTriggerActionTO>, Google.Protobuf.IDeepCloneable<ScheduledItemTriggerActionTO>
    {
        /// <summary>
        /// Refers to the item by id rather than holding it, so the trigger acts on whatever item is
        /// registered under that id when Apply runs.
        /// </summary>
        public int itemId;

        public ScheduledItemTriggerActionTO()
        {
        }

        public ScheduledItemTriggerActionTO(ScheduledItemTriggerActionTO other) : this()
        {
            itemId = other.itemId;
        }

        public override int Apply(BattleProcessContext battleProcessContext)
        {
            ItemTO item;
            // TryGetValue leaves item null when the id is absent, so a missing item is skipped
            // instead of causing an exception.
            battleProcessContext.progress.items.TryGetValue(itemId, out item);
            if (item != null)
            {
                item.TriggerItem(battleProcessContext);
            }
            // One-shot: -1 means no rerun, also when no item was found.
            return -1;
        }

        public ScheduledItemTriggerActionTO Clone()
        {
            return new ScheduledItemTriggerActionTO(this);
        }

        public override object CloneMessage()
        {
            return new ScheduledItemTriggerActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as ScheduledItemTriggerActionTO);
        }

        public bool Equals(ScheduledItemTriggerActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (itemId != other.itemId) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // Only a non-zero id changes the hash from 1, which matches the write side that omits
            // 0.
            if (itemId != 0) hash ^= itemId.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (itemId != 0)
            {
                output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(itemId);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (itemId != 0)
            {
                // Tag 808 for field 101 takes two varint bytes, so e.g. itemId 200 costs 2 + 2 = 4
                // bytes.
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(itemId);
            }

            return size;
        }

        public void MergeFrom(ScheduledItemTriggerActionTO other)
        {
            if (other == null)
            {
                return;
            }

            itemId = other.itemId;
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
                        itemId = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
