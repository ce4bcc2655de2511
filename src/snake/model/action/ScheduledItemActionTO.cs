/*
 * Adds an item to the battle at a scheduled tick. Apply puts itemTO into progress.items under its
 * id, then activates it and returns -1. Afterwards the item can be found by that id, which is how
 * ScheduledItemTriggerActionTO reaches it. Writing, sizing and reading all go through
 * PolyMessageBuilder with ItemTOFieldReader, and the item is stored in protobuf field 100.
 */
using System;
using snake.model.items;

namespace snake.model.action
{
    public class ScheduledItemActionTO : ScheduledActionTO, Google.Protobuf.IMessage<ScheduledItemActionTO>, Google.Protobuf.IMessage, System.IEquatable<ScheduledItemActionTO>, Google.Protobuf.IDeepCloneable<ScheduledItemActionTO>
    {
        public snake.model.items.ItemTO itemTO;

        public ScheduledItemActionTO()
        {
        }

        public ScheduledItemActionTO(ScheduledItemActionTO other) : this()
        {
            if (other.itemTO != null)
            {
                itemTO = protobuf.Cloner.Clone<snake.model.items.ItemTO>(other.itemTO);
            }
            else
            {
                itemTO = null;
            }
        }

        public override int Apply(BattleProcessContext context)
        {
            if (itemTO != null)
            {
                // Registration comes before Activate, so the item is already in progress.items
                // while it activates; a null item means nothing happens and -1 is still returned.
                context.progress.items.Add(itemTO.id, itemTO);
                itemTO.Activate(context);
            }
            return -1;
        }

        public ScheduledItemActionTO Clone()
        {
            return new ScheduledItemActionTO(this);
        }

        public override object CloneMessage()
        {
            return new ScheduledItemActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as ScheduledItemActionTO);
        }

        public bool Equals(ScheduledItemActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (!protobuf.Comparator.Equals(itemTO, other.itemTO)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (itemTO != null) hash ^= itemTO.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (itemTO != null)
            {
                output.WriteTag(100, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteMessage(new protobuf.PolyMessageBuilder<ItemTO>(itemTO, ItemTOFieldReader.instance));
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (itemTO != null)
            {
                // Size is measured on the same PolyMessageBuilder wrapper that WriteSubMessageTo
                // writes, so the two agree; tag 802 for field 100 takes two bytes.
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(
                          new protobuf.PolyMessageBuilder<ItemTO>(itemTO, ItemTOFieldReader.instance));
            }

            return size;
        }

        public void MergeFrom(ScheduledItemActionTO other)
        {
            if (other == null)
            {
                return;
            }

            if (other.itemTO != null)
            {
                // Merging replaces itemTO with a copy of other's item instead of merging into it;
                // a null item in other leaves this one unchanged.
                itemTO = protobuf.Cloner.Clone<snake.model.items.ItemTO>(other.itemTO);
            }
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
                    case 100:
                    {
                        // Each occurrence of field 100 builds a fresh item through the reader, so
                        // a later occurrence replaces an earlier one rather than merging with it.
                        var fieldReader = new protobuf.PolyMessageBuilder<ItemTO>(ItemTOFieldReader.instance);
                        
                        input.ReadMessage(fieldReader);

                        itemTO = fieldReader.GetMessage();
                        break;
                    }
                }
            }
        }
    }
}
