/*
 * Holds one spell's stats as a protobuf message: damage and secondaryDamage added to the inherited
 * id, level and durationTicks, with a creator that returns blank instances. ReadFrom fills all
 * five fields by field number. WriteSubMessageTo writes damage as field 100 and secondaryDamage as
 * field 101, each only when non-zero, and CalculateSubMessageSize must count the same bytes.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.spells {
	#region Messages

	public class LightningSpellStats : global::snake.gameconfig.spells.SpellStats, pb::IMessage<LightningSpellStats> {

		public int damage;

		public int secondaryDamage;


		public LightningSpellStats() {
		}

		/// <summary>
		/// Copies all five fields and shares the immutable id string. A null other throws
		/// NullReferenceException.
		/// </summary>
		public LightningSpellStats(LightningSpellStats other) : this() {
			id = other.id;
		 	level = other.level;
		 	durationTicks = other.durationTicks;
			damage = other.damage;
			secondaryDamage = other.secondaryDamage;
		}

		public LightningSpellStats Clone() {
			return new LightningSpellStats(this);
		}

		public override object CloneMessage() {
			return new LightningSpellStats(this);
		}

		public override bool Equals(object other) {
			return Equals(other as LightningSpellStats);
		}

		public bool Equals(LightningSpellStats other) {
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
			if (secondaryDamage != other.secondaryDamage) return false;
			return true;
		}

		public override int GetHashCode() {
			// XORs every non-zero field into a base of 1. Equal damage and secondaryDamage cancel,
			// so damage 20 with secondaryDamage 20 hashes as if both were 0.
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
			if (secondaryDamage != 0) {
				hash ^= secondaryDamage.GetHashCode();
			}
			return hash;
		}

  		public override void WriteSubMessageTo(pb::CodedOutputStream output) {
  			if (damage != 0) {
				output.WriteTag(100, pb::WireFormat.WireType.Varint);
				output.WriteInt32(damage);
			}
			if (secondaryDamage != 0) {
				output.WriteTag(101, pb::WireFormat.WireType.Varint);
				output.WriteInt32(secondaryDamage);
			}
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			// Each set field costs 2 tag bytes, since tags 800 and 808 are two-byte varints, plus
			// its value: damage 20 and secondaryDamage 200 give 3 + 4 = 7.
			if (damage != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(damage);
			}
			if (secondaryDamage != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(secondaryDamage);
			}
			return size;
		}

		public void MergeFrom(LightningSpellStats other) {
			// A null other leaves this unchanged. Otherwise all five fields are overwritten.
			if (other == null) {
				return;
			}
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
			damage = other.damage;
			secondaryDamage = other.secondaryDamage;
		}

		public override void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			// Loops until ReadTag returns 0 at end of input. Fields absent from the stream keep
			// their current values rather than resetting.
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
					case 101:
						secondaryDamage = input.ReadInt32();
						break;
				}
			}
		}
	}
	#endregion
}
namespace snake.gameconfig.spells {
	public class LightningSpellStatsCreator : global::protobuf.InstanceCreator {
		public object NewInstance() {
			return new snake.gameconfig.spells.LightningSpellStats();
		}
	}
}
