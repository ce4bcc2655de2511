/*
 * Holds one spell's stats as a protobuf message with a single own field, healHealthPoint, next to
 * the inherited id, level and durationTicks, plus a creator that returns blank instances. ReadFrom
 * reads all four fields by field number. WriteSubMessageTo and CalculateSubMessageSize handle only
 * healHealthPoint, as field 101, and skip it when it is zero.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.spells {
	#region Messages

	public class HealTeamSpellStats : global::snake.gameconfig.spells.SpellStats, pb::IMessage<HealTeamSpellStats> {

		public int healHealthPoint;

		public HealTeamSpellStats() {
		}

		public HealTeamSpellStats(HealTeamSpellStats other) : this() {
			id = other.id;
		 	level = other.level;
		 	durationTicks = other.durationTicks;
			healHealthPoint = other.healHealthPoint;
		}

		public HealTeamSpellStats Clone() {
			return new HealTeamSpellStats(this);
		}

		public override object CloneMessage() {
			return new HealTeamSpellStats(this);
		}

		/// <summary>
		/// An argument that is not a HealTeamSpellStats becomes null through as, so the typed
		/// Equals returns false.
		/// </summary>
		public override bool Equals(object other) {
			return Equals(other as HealTeamSpellStats);
		}

		public bool Equals(HealTeamSpellStats other) {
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
			// XORs each non-zero field into a base of 1. With every field zero or empty, the hash
			// is 1.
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
			// Adds 2 tag bytes, since field 101 gives tag 808, plus the varint: healHealthPoint 50
			// gives 3, 500 gives 4, and any negative value gives 12.
			if (healHealthPoint != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(healHealthPoint);
			}
			return size;
		}

		public void MergeFrom(HealTeamSpellStats other) {
			// Ignores a null other. Otherwise it overwrites all four fields, even with zero or
			// null values.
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
			while ((tag = input.ReadTag()) != 0) {
				switch(pb::WireFormat.GetTagFieldNumber(tag)) {
					default:
						// Skips any field number without a case, so extra fields in the input
						// don't stop the read.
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
	public class HealTeamSpellStatsCreator : global::protobuf.InstanceCreator {
		public object NewInstance() {
			return new snake.gameconfig.spells.HealTeamSpellStats();
		}
	}
}
