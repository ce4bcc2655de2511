/*
 * Holds one spell's stats as a protobuf message that adds no fields of its own to the inherited
 * id, level and durationTicks, plus a creator that returns blank instances. ReadFrom reads those
 * three fields by field number. WriteSubMessageTo writes nothing and CalculateSubMessageSize
 * returns 0, so the two stay consistent.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.spells {
	#region Messages

	public class MeleeSwingProjectilesSpellStats : global::snake.gameconfig.spells.SpellStats, pb::IMessage<MeleeSwingProjectilesSpellStats> {


		public MeleeSwingProjectilesSpellStats() {
		}

		/// <summary>
		/// Copies the three inherited fields and shares the immutable id string. A null other
		/// throws NullReferenceException.
		/// </summary>
		public MeleeSwingProjectilesSpellStats(MeleeSwingProjectilesSpellStats other) : this() {
			id = other.id;
		 	level = other.level;
		 	durationTicks = other.durationTicks;
		}

		public MeleeSwingProjectilesSpellStats Clone() {
			return new MeleeSwingProjectilesSpellStats(this);
		}

		public override object CloneMessage() {
			return new MeleeSwingProjectilesSpellStats(this);
		}

		public override bool Equals(object other) {
			return Equals(other as MeleeSwingProjectilesSpellStats);
		}

		public bool Equals(MeleeSwingProjectilesSpellStats other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!global::protobuf.Comparator.Equals(id, other.id)) return false;
			if (level != other.level) return false;
			if (durationTicks != other.durationTicks) return false;
			return true;
		}

		public override int GetHashCode() {
			// XORs the non-zero fields into a base of 1, so an instance with an empty id and zero
			// numbers hashes to 1.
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
			return hash;
		}

  		public override void WriteSubMessageTo(pb::CodedOutputStream output) {
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			return size;
		}

		public void MergeFrom(MeleeSwingProjectilesSpellStats other) {
			// Ignores a null other. Otherwise it overwrites all three fields, including zero and
			// null values.
			if (other == null) {
				return;
			}
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
		}

		public override void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			// Loops until ReadTag returns 0 at end of input. Any field number other than 1, 3 or 8
			// is skipped.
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
				}
			}
		}
	}
	#endregion
}
namespace snake.gameconfig.spells {
	public class MeleeSwingProjectilesSpellStatsCreator : global::protobuf.InstanceCreator {
		public object NewInstance() {
			return new snake.gameconfig.spells.MeleeSwingProjectilesSpellStats();
		}
	}
}
