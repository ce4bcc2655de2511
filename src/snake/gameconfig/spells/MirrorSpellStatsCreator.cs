/*
 * Holds one spell's stats as a protobuf message: rank1And2HeroLevel and rank3And4HeroLevel on top
 * of the inherited id, level and durationTicks, plus a creator that returns blank instances.
 * ReadFrom fills all five fields by field number. WriteSubMessageTo writes the two fields declared
 * here as fields 100 and 101 when they are non-zero, and CalculateSubMessageSize must count the
 * same bytes.
 */
using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.spells {
	#region Messages

	public class MirrorSpellStats : global::snake.gameconfig.spells.SpellStats, pb::IMessage<MirrorSpellStats> {

		public int rank1And2HeroLevel;

		public int rank3And4HeroLevel;


		public MirrorSpellStats() {
		}

		/// <summary>
		/// Copies all five fields and shares the immutable id string. A null other throws
		/// NullReferenceException.
		/// </summary>
		public MirrorSpellStats(MirrorSpellStats other) : this() {
			id = other.id;
		 	level = other.level;
		 	durationTicks = other.durationTicks;
			rank1And2HeroLevel = other.rank1And2HeroLevel;
			rank3And4HeroLevel = other.rank3And4HeroLevel;
		}

		public MirrorSpellStats Clone() {
			return new MirrorSpellStats(this);
		}

		public override object CloneMessage() {
			return new MirrorSpellStats(this);
		}

		public override bool Equals(object other) {
			return Equals(other as MirrorSpellStats);
		}

		/// <summary>
		/// Null gives false and the same reference gives true. Otherwise all five fields must
		/// match, and the check stops at the first difference.
		/// </summary>
		public bool Equals(MirrorSpellStats other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!global::protobuf.Comparator.Equals(id, other.id)) return false;
			if (level != other.level) return false;
			if (durationTicks != other.durationTicks) return false;
			if (rank1And2HeroLevel != other.rank1And2HeroLevel) return false;
			if (rank3And4HeroLevel != other.rank3And4HeroLevel) return false;
			return true;
		}

		public override int GetHashCode() {
			// XORs each non-zero field into a base of 1. Swapping the two rank values, say 10 and
			// 30, leaves the hash unchanged.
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
			if (rank1And2HeroLevel != 0) {
				hash ^= rank1And2HeroLevel.GetHashCode();
			}
			if (rank3And4HeroLevel != 0) {
				hash ^= rank3And4HeroLevel.GetHashCode();
			}
			return hash;
		}

  		public override void WriteSubMessageTo(pb::CodedOutputStream output) {
			if (rank1And2HeroLevel != 0) {
				output.WriteTag(100, pb::WireFormat.WireType.Varint);
				output.WriteInt32(rank1And2HeroLevel);
			}
			if (rank3And4HeroLevel != 0) {
				output.WriteTag(101, pb::WireFormat.WireType.Varint);
				output.WriteInt32(rank3And4HeroLevel);
			}
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			// Each field costs 2 tag bytes, as tags 800 and 808 are two-byte varints, plus its
			// value: rank1And2HeroLevel 10 and rank3And4HeroLevel 150 give 3 + 4 = 7.
			if (rank1And2HeroLevel != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(rank1And2HeroLevel);
			}
			if (rank3And4HeroLevel != 0) {
				size += 2 + pb::CodedOutputStream.ComputeInt32Size(rank3And4HeroLevel);
			}
			return size;
		}

		public void MergeFrom(MirrorSpellStats other) {
			// A null other is ignored. Otherwise all five fields are overwritten, zeros included.
			if (other == null) {
				return;
			}
			id = other.id;
			level = other.level;
			durationTicks = other.durationTicks;
			rank1And2HeroLevel = other.rank1And2HeroLevel;
			rank3And4HeroLevel = other.rank3And4HeroLevel;
		}

		public override void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at end of input. Unknown field numbers are skipped, and a field
			// that appears twice keeps its last value.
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
						rank1And2HeroLevel = input.ReadInt32();
						break;
					case 101:
						rank3And4HeroLevel = input.ReadInt32();
						break;
				}
			}
		}
	}
	#endregion
}
namespace snake.gameconfig.spells {
	public class MirrorSpellStatsCreator : global::protobuf.InstanceCreator {
		public object NewInstance() {
			return new snake.gameconfig.spells.MirrorSpellStats();
		}
	}
}
