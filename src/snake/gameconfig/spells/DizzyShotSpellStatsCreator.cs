/*
 * Holds one spell's stats as a protobuf message: damage and ticksDizzy added to the inherited id,
 * level and durationTicks, plus a creator that returns blank instances. ReadFrom fills all five
 * fields by field number. WriteSubMessageTo writes only damage, as field 100, and ticksDizzy, as
 * field 102, and CalculateSubMessageSize must count exactly what that writes.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.spells {
	#region Messages

	public class DizzyShotSpellStats : global::snake.gameconfig.spells.SpellStats, pb::IMessage<DizzyShotSpellStats> {

		public int damage;

		public int ticksDizzy;


		public DizzyShotSpellStats() {
		}

		public DizzyShotSpellStats(DizzyShotSpellStats other) : this() {
			id = other.id;
		 	level = other.level;
		 	durationTicks = other.durationTicks;
			damage = other.damage;
			ticksDizzy = other.ticksDizzy;
		}

		public DizzyShotSpellStats Clone() {
			return new DizzyShotSpellStats(this);
		}

		public override object CloneMessage() {
			return new DizzyShotSpellStats(this);
		}

		public override bool Equals(object other) {
			return Equals(other as DizzyShotSpellStats);
		}

		/// <summary>
		/// Returns false for null and true for the same reference. Otherwise it compares all five
		/// fields and stops at the first difference.
		/// </summary>
		public bool Equals(DizzyShotSpellStats other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!global::protobuf.Comparator.Equals(id, other.id)) return false;
			if (level != other.level) return false;
			if (durationTicks != other.durationTicks) return false;
			if (damage != other.damage) return false;
			if (ticksDizzy != other.ticksDizzy) return false;
			return true;
		}

		public override int GetHashCode() {
			// XORs each non-zero field into a base of 1. Equal damage and ticksDizzy, say both 7,
			// cancel out and hash as if both were 0.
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
			if (damage != 0) {
				hash ^= damage.GetHashCode();
			}
			if (ticksDizzy != 0) {
				hash ^= ticksDizzy.GetHashCode();
			}
			return hash;
		}

  		public override void WriteSubMessageTo(pb::CodedOutputStream output) {
  			if (damage != 0) {
				output.WriteTag(100, pb::WireFormat.WireType.Varint);
				output.WriteInt32(damage);
			}
			if (ticksDizzy != 0) {
				output.WriteTag(102, pb::WireFormat.WireType.Varint);
				output.WriteInt32(ticksDizzy);
			}
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			// Each field costs 2 tag bytes plus its varint. Tag 800 for field 100 needs two bytes,
			// so damage 200 adds 2 + 2 = 4, and a negative value takes 10 value bytes.
			if (damage != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(damage);
			}
			if (ticksDizzy != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(ticksDizzy);
			}
			return size;
		}

		/// <summary>
		/// A null other is ignored. Otherwise every field is overwritten, zeros and a null id
		/// included.
		/// </summary>
		public void MergeFrom(DizzyShotSpellStats other) {
			if (other == null) {
				return;
			}
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
			damage = other.damage;
			ticksDizzy = other.ticksDizzy;
		}

		public override void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(pb::WireFormat.GetTagFieldNumber(tag)) {
					default:
						// Unknown field numbers are skipped, so input with extra fields still
						// parses.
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
					case 100:
						damage = input.ReadInt32();
						break;
					case 102:
						ticksDizzy = input.ReadInt32();
						break;
				}
			}
		}
	}
	#endregion
}
namespace snake.gameconfig.spells {
	public class DizzyShotSpellStatsCreator : global::protobuf.InstanceCreator {
		public object NewInstance() {
			return new snake.gameconfig.spells.DizzyShotSpellStats();
		}
	}
}
