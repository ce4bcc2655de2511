/*
 * Holds one spell's stats as a protobuf message: bombsAmount and damage on top of the id, level
 * and durationTicks inherited from SpellStats, plus a creator that returns blank instances.
 * ReadFrom fills all five fields by field number. WriteSubMessageTo and CalculateSubMessageSize
 * cover only the two fields declared here, and both skip zeros, so they must change together.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.spells {
	#region Messages

	public class BombermanSpellStats : global::snake.gameconfig.spells.SpellStats, pb::IMessage<BombermanSpellStats> {

		/// <summary>
		/// Protobuf field 101. A zero is never written, so it reads back as the default 0.
		/// </summary>
		public int bombsAmount;

		public int damage;

		public BombermanSpellStats() {
		}

		/// <summary>
		/// Copies all five fields and shares the immutable id string. A null other throws
		/// NullReferenceException.
		/// </summary>
		public BombermanSpellStats(BombermanSpellStats other) : this() {
			id = other.id;
		 	level = other.level;
		 	durationTicks = other.durationTicks;
			bombsAmount = other.bombsAmount;
			damage = other.damage;
		}

		public BombermanSpellStats Clone() {
			return new BombermanSpellStats(this);
		}

		public override object CloneMessage() {
			return new BombermanSpellStats(this);
		}

		public override bool Equals(object other) {
			return Equals(other as BombermanSpellStats);
		}

		public bool Equals(BombermanSpellStats other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!global::protobuf.Comparator.Equals(id, other.id)) return false;
			if (level != other.level) return false;
			if (durationTicks != other.durationTicks) return false;
			if (bombsAmount != other.bombsAmount) return false;
			if (damage != other.damage) return false;
			return true;
		}

		public override int GetHashCode() {
			// Starts at 1 and XORs in each non-zero field, so it does not record which field holds
			// a value: bombsAmount 3 with damage 5 hashes the same as bombsAmount 5 with damage 3.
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
			if (bombsAmount != 0) {
				hash ^= bombsAmount.GetHashCode();
			}
			if (damage != 0) {
				hash ^= damage.GetHashCode();
			}
			return hash;
		}

  		public override void WriteSubMessageTo(pb::CodedOutputStream output) {
			if (bombsAmount != 0) {
				output.WriteTag(101, pb::WireFormat.WireType.Varint);
				output.WriteInt32(bombsAmount);
			}
			if (damage != 0) {
				output.WriteTag(103, pb::WireFormat.WireType.Varint);
				output.WriteInt32(damage);
			}
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			if (bombsAmount != 0) {
				// The 2 is the tag: field 101 with wire type 0 makes tag 808, which takes two
				// varint bytes. A bombsAmount of 40 adds one more byte, 3 in all.
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(bombsAmount);
			}
			if (damage != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(damage);
			}
			return size;
		}

		public void MergeFrom(BombermanSpellStats other) {
			if (other == null) {
				return;
			}
			// Overwrites every field, zeros and a null id included, so merging acts as a copy.
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
			bombsAmount = other.bombsAmount;
			damage = other.damage;
		}

		public override void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at end of input. Fields missing from the stream keep their old
			// values, and a field that appears twice keeps the last value read.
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
						bombsAmount = input.ReadInt32();
						break;
					case 103:
						damage = input.ReadInt32();
						break;
				}
			}
		}
	}
	#endregion
}
namespace snake.gameconfig.spells {
	public class BombermanSpellStatsCreator : global::protobuf.InstanceCreator {
		public object NewInstance() {
			return new snake.gameconfig.spells.BombermanSpellStats();
		}
	}
}
