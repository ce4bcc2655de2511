/*
 * Holds one spell's stats as a protobuf message: healHealthPoint plus the id, level and
 * durationTicks inherited from SpellStats, with a creator that returns blank instances. ReadFrom
 * fills all four fields by number. WriteSubMessageTo and CalculateSubMessageSize cover only
 * healHealthPoint, as field 101, and both leave it out when it is zero.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.spells {
	#region Messages

	public class HealWeakestSpellStats : global::snake.gameconfig.spells.SpellStats, pb::IMessage<HealWeakestSpellStats> {

		public int healHealthPoint;


		public HealWeakestSpellStats() {
		}

		/// <summary>
		/// Clone and CloneMessage both use this copy constructor. It copies all four fields and
		/// throws NullReferenceException on a null other.
		/// </summary>
		public HealWeakestSpellStats(HealWeakestSpellStats other) : this() {
			id = other.id;
		 	level = other.level;
		 	durationTicks = other.durationTicks;
			healHealthPoint = other.healHealthPoint;
		}

		public HealWeakestSpellStats Clone() {
			return new HealWeakestSpellStats(this);
		}

		public override object CloneMessage() {
			return new HealWeakestSpellStats(this);
		}

		public override bool Equals(object other) {
			return Equals(other as HealWeakestSpellStats);
		}

		/// <summary>
		/// Null gives false and the same reference gives true. Otherwise all four fields must
		/// match, with id compared through protobuf.Comparator.Equals.
		/// </summary>
		public bool Equals(HealWeakestSpellStats other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!global::protobuf.Comparator.Equals(id, other.id)) return false;
			if (level != other.level) return false;
			if (durationTicks != other.durationTicks) return false;
			if (healHealthPoint != other.healHealthPoint) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (id != null && id.Length != 0) {
				hash ^= id.GetHashCode();
			}
			if (this.level != 0) {
				hash ^= level.GetHashCode();
			}
			if (this.durationTicks != 0) {
				hash ^= durationTicks.GetHashCode();
			}
			if (healHealthPoint != 0) {
				hash ^= healHealthPoint.GetHashCode();
			}
			return hash;
		}

  		public override void WriteSubMessageTo(pb::CodedOutputStream output) {
			if (healHealthPoint != 0) {
				output.WriteTag(101, pb::WireFormat.WireType.Varint);
				output.WriteInt32(healHealthPoint);
			}
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			// Must agree with WriteSubMessageTo. The 2 is tag 808 for field 101 as a two-byte
			// varint, so healHealthPoint 100 costs 3 bytes and 0 costs none.
			if (healHealthPoint != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(healHealthPoint);
			}
			return size;
		}

		public void MergeFrom(HealWeakestSpellStats other) {
			// Every field is overwritten, zeros included, so merging equals copying.
			if (other == null) {
				return;
			}
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
			healHealthPoint = other.healHealthPoint;
		}

		public override void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at end of input. A field that appears twice keeps the last value
			// read.
			while ((tag = input.ReadTag()) != 0) {
				switch(pb::WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1:
						id = input.ReadString();
						break;
					case 3:
						level = input.ReadInt32();
						break;
					case 8:
						durationTicks = input.ReadInt32();
						break;
					case 101:
						healHealthPoint = input.ReadInt32();
						break;
				}
			}
		}
	}
	#endregion
}
namespace snake.gameconfig.spells {
	public class HealWeakestSpellStatsCreator : global::protobuf.InstanceCreator {
		public object NewInstance() {
			return new snake.gameconfig.spells.HealWeakestSpellStats();
		}
	}
}
