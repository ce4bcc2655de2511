/*
 * Holds one spell's stats as a protobuf message whose only own field is damage, alongside the
 * inherited id, level and durationTicks, plus a creator that returns blank instances. ReadFrom
 * reads all four fields by number. WriteSubMessageTo and CalculateSubMessageSize deal only with
 * damage, as field 100.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.spells {
	#region Messages

	public class GatlingShotSpellStats : global::snake.gameconfig.spells.SpellStats, pb::IMessage<GatlingShotSpellStats> {

		public int damage;

		public GatlingShotSpellStats() {
		}

		/// <summary>
		/// Copies all four fields and shares the immutable id string. A null other throws
		/// NullReferenceException.
		/// </summary>
		public GatlingShotSpellStats(GatlingShotSpellStats other) : this() {
			id = other.id;
		 	level = other.level;
		 	durationTicks = other.durationTicks;
			damage = other.damage;
		}

		public GatlingShotSpellStats Clone() {
			return new GatlingShotSpellStats(this);
		}

		public override object CloneMessage() {
			return new GatlingShotSpellStats(this);
		}

		public override bool Equals(object other) {
			return Equals(other as GatlingShotSpellStats);
		}

		public bool Equals(GatlingShotSpellStats other) {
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
			return true;
		}

		public override int GetHashCode() {
			// XORs each non-zero field into a base of 1. A null id and an empty id both add
			// nothing, so they hash alike.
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
			return hash;
		}

  		public override void WriteSubMessageTo(pb::CodedOutputStream output) {
			if (damage != 0) {
				output.WriteTag(100, pb::WireFormat.WireType.Varint);
				output.WriteInt32(damage);
			}
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			// Zero damage is not written and costs nothing. Otherwise the size is 2 bytes for tag
			// 800 plus the varint, so damage 100 gives 2 + 1 = 3 and damage 300 gives 4.
			if (damage != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(damage);
			}
			return size;
		}

		public void MergeFrom(GatlingShotSpellStats other) {
			if (other == null) {
				return;
			}
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
			damage = other.damage;
		}

		public override void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			// Loops until ReadTag returns 0 at end of input. Fields absent from the stream keep
			// whatever value the instance already held.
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
					case 100:
						damage = input.ReadInt32();
						break;
				}
			}
		}
	}
	#endregion
}
namespace snake.gameconfig.spells {
	public class GatlingShotSpellStatsCreator : global::protobuf.InstanceCreator {
		public object NewInstance() {
			return new snake.gameconfig.spells.GatlingShotSpellStats();
		}
	}
}
