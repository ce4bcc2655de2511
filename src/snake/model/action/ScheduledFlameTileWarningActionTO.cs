/*
 * Shows a flame tile and its warning when the scheduled tick arrives. The action holds one
 * FlameTileTO; Apply enqueues a NewTileEvent and then a ShowFlameWarning for the same tile, and
 * returns -1. When the tile is null, Apply only returns -1. The tile is copied through Cloner,
 * merged field by field and serialized as a nested message in protobuf field 100.
 */
using System;
using snake.model.tiles;

namespace snake.model.action
{
    public class ScheduledFlameTileWarningActionTO : ScheduledActionTO, Google.Protobuf.IMessage<ScheduledFlameTileWarningActionTO>, Google.Protobuf.IMessage, System.IEquatable<ScheduledFlameTileWarningActionTO>, Google.Protobuf.IDeepCloneable<ScheduledFlameTileWarningActionTO>
    {
        public snake.model.tiles.FlameTileTO flameTile;

        public ScheduledFlameTileWarningActionTO()
        {
        }

        public ScheduledFlameTileWarningActionTO(ScheduledFlameTileWarningActionTO other) : this()
        {
            if (other.flameTile != null)
            {
                flameTile = protobuf.Cloner.Clone<snake.model.tiles.FlameTileTO>(other.flameTile);
            }
            else
            {
                flameTile = null;
            }
        }

        public override int Apply(BattleProcessContext context)
        {
            // Both events receive the same tile object, and the new-tile event is enqueued before
            // the warning.
            if (flameTile != null)
            {
                context.actionEvents.Enqueue(new NewTileEvent(flameTile));
                context.actionEvents.Enqueue(new ShowFlameWarning(flameTile));
            }
            return -1;
        }

        public ScheduledFlameTileWarningActionTO Clone()
        {
            return new ScheduledFlameTileWarningActionTO(this);
        }

        public override object CloneMessage()
        {
            return new ScheduledFlameTileWarningActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as ScheduledFlameTileWarningActionTO);
        }

        public bool Equals(ScheduledFlameTileWarningActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (!protobuf.Comparator.Equals(flameTile, other.flameTile)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // A null tile contributes nothing and leaves the hash at 1.
            if (flameTile != null) hash ^= flameTile.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (flameTile != null)
            {
                output.WriteTag(100, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteMessage(flameTile);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (flameTile != null)
            {
                // Tag 100 with length-delimited type is 802, which takes two varint bytes;
                // ComputeMessageSize adds the length prefix and the tile's own bytes.
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(flameTile);
            }

            return size;
        }

        public void MergeFrom(ScheduledFlameTileWarningActionTO other)
        {
            if (other == null)
            {
                return;
            }

            // Unlike the copy constructor, merging keeps an existing tile and merges other's tile
            // into it, creating an empty one first when needed; a null tile in other changes
            // nothing.
            if (other.flameTile != null)
            {
                if (flameTile == null)
                {
                    flameTile = new snake.model.tiles.FlameTileTO();
                }

                flameTile.MergeFrom(other.flameTile);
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
                        // A repeated field 100 merges into the tile already read instead of
                        // replacing it, as protobuf does for nested messages.
                        if (flameTile == null)
                        {
                            flameTile = new snake.model.tiles.FlameTileTO();
                        }

                        input.ReadMessage(flameTile);
                        break;
                    }
                }
            }
        }
    }
}
