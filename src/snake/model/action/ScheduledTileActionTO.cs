/*
 * A scheduled action that carries one tile and, when run, activates it and adds it to the battle
 * progress's activeTiles. Because TileTO is read back as a concrete tile type, writing and reading
 * both wrap it in PolyMessageBuilder with TileTOFieldReader.instance, under field 100.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using protobuf;
using snake.model.tiles;

namespace snake.model.action
{
    public class ScheduledTileActionTO : ScheduledActionTO, IMessage<ScheduledTileActionTO>
	{
		public TileTO tileTO;


		public ScheduledTileActionTO()
		{
		}
		
		/// <summary>
		/// A null tile in the source stays null in the copy. Otherwise the tile is copied through
		/// Cloner.
		/// </summary>
		public ScheduledTileActionTO(ScheduledTileActionTO other) : this()
		{
			if (other.tileTO != null) {
				tileTO = Cloner.Clone(other.tileTO);
			} else {
				tileTO = null;
			}
		}
		
		/// <summary>
		/// With no tile nothing happens. Either way -1 is returned. ActivateTile runs before the
		/// tile is added to activeTiles.
		/// </summary>
		public override int Apply(BattleProcessContext context)
		{
			if (tileTO != null) {
				tileTO.ActivateTile(context);
				context.progress.activeTiles.Add(tileTO);
			}
			
			return -1;
		}

        public ScheduledTileActionTO Clone() {
          return new ScheduledTileActionTO(this);
        }

        public override object CloneMessage() {
          return new ScheduledTileActionTO(this);
        }

        public override bool Equals(object other) {
          return Equals(other as ScheduledTileActionTO);
        }
        public bool Equals(ScheduledTileActionTO other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (!Comparator.Equals(tileTO, other.tileTO)) return false;
          return true;
        }

        public override int GetHashCode() {
          int hash = 1;
          if (tileTO != null) {
            hash ^= tileTO.GetHashCode();
          }
          return hash;
        }

        public override void WriteSubMessageTo(CodedOutputStream output) {
            if (tileTO != null) {
              // 162, 6 is the varint 802, which is field 100, length-delimited.
              output.WriteRawTag(162, 6);
              output.WriteMessage(new PolyMessageBuilder<TileTO>(tileTO, TileTOFieldReader.instance));
            }
        }

        public override int CalculateSubMessageSize() {
          int size = 0;
          if (tileTO != null) {
            size += 2 + CodedOutputStream.ComputeMessageSize(new PolyMessageBuilder<TileTO>(tileTO, TileTOFieldReader.instance));
          }
          return size;
        }

        /// <summary>
        /// Replaces the tile with a clone of other's only when other has one. A null tile in other
        /// keeps the current tile.
        /// </summary>
        public void MergeFrom(ScheduledTileActionTO other) {
          if (other == null) {
            return;
          }
          if (other.tileTO != null) {
            tileTO = Cloner.Clone(other.tileTO);
          }
        }

        /// <summary>
        /// Field 100 is decoded through a builder, and the tile it yields replaces any current one.
        /// Other fields are skipped.
        /// </summary>
        public override void ReadFrom(CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          if(pb::WireFormat.GetTagFieldNumber(tag) == 100) {
            PolyMessageBuilder<TileTO> __builder = new PolyMessageBuilder<TileTO>(TileTOFieldReader.instance);
            input.ReadMessage(__builder);
            tileTO = __builder.GetMessage();
            continue;
          }
            input.SkipLastField();
          }
        }
    }
}
