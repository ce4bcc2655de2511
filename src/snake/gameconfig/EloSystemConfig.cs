using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using System;
using System.Collections.Generic;

using protobuf;

namespace snake.gameconfig {
	/// <summary>
	/// System for the Elo Score system to check for the final player's rank
	/// </summary>

	public class EloSystemConfig : pb::IMessage<EloSystemConfig> {
		///<field name = "PvPKScore" label = "Optional", type = "int32", default = "40">
		///The factor used in order to calculate the Elo score like change between players. 
		///It's the representation of the value of a point to the score.
		///</field>
		public int PvPKScore = 40;

		///<field name = "scoreWeight" label = "Optional", type = "int32", default = "400">
		///The weight of the central part in the Elo score system
		///</field>
		public int scoreWeight = 400;

		///<field name = "trophyGroups" label = "Repeated", type = "int32">
		///In which rank intervals are players to be separated
		///</field>
		public List<int> trophyGroups = new List<int>();
		/// <summary>
		/// Field number 4 must match the case 4 in ReadFrom; fields 1 and 2 are written by hand, so
		/// 3 stays unused.
		/// </summary>
		static public FieldMeta<int> trophyGroupsMeta = new FieldMeta<int>(false, 4, pb::WireFormat.WireType.Varint, new Int32MessageCodec());

		public EloSystemConfig() {
		}
		/// <summary>
		/// Copy constructor; the trophy bracket list gets its own copy, so editing the clone's
		/// brackets leaves the source unchanged.
		/// </summary>
		public EloSystemConfig(EloSystemConfig other) : this() {
			PvPKScore = other.PvPKScore;
			scoreWeight = other.scoreWeight;
			this.trophyGroups = Cloner.CloneImmutables<int>(other.trophyGroups);
		}
		public EloSystemConfig Clone() {
			return new EloSystemConfig(this);
		}
		public object CloneMessage() {
			return new EloSystemConfig(this);
		}

		public override bool Equals(object other) {
			return this.Equals(other as EloSystemConfig);
		}

		public bool Equals(EloSystemConfig other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (PvPKScore != other.PvPKScore) return false;
			if (scoreWeight != other.scoreWeight) return false;
			if (!Comparator.Equals<int>(trophyGroups, other.trophyGroups)) return false;
			return true;

		}

		public override int GetHashCode() {
			int hash = 1;
			// Values equal to the defaults (40 and 400) are left out of the hash, the same way
			// WriteTo leaves them off the wire.
			if (PvPKScore != 40) hash ^= PvPKScore.GetHashCode();
			if (scoreWeight != 400) hash ^= scoreWeight.GetHashCode();
			hash ^= Comparator.GetHashCode(trophyGroups);
			return hash;
		}

		public void WriteTo(pb::CodedOutputStream output) {
			// Defaults are never written, so a reader must start from 40 and 400 or it would
			// decode a missing field as zero.
			if (PvPKScore != 40) {
				output.WriteTag(1, pb::WireFormat.WireType.Varint);
				output.WriteInt32(PvPKScore);
			}
			if (scoreWeight != 400) {
				output.WriteTag(2, pb::WireFormat.WireType.Varint);
				output.WriteInt32(scoreWeight);
			}
			FieldCodec.WriteTo<int>(output, trophyGroupsMeta, trophyGroups);
		}

		public int CalculateSize() {
			int size = 0;
			if (PvPKScore != 40) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(PvPKScore);
			}
			if (scoreWeight != 400) {
				size += 1 + pb::CodedOutputStream.ComputeInt32Size(scoreWeight);
			}
			// The 1 added for each scalar is the one-byte tag; tags up to field 15 fit in a single
			// byte.
			size += FieldCodec.CalculateSize<int>(trophyGroupsMeta, trophyGroups);
			return size;
		}

		/// <summary>
		/// Scalars are always overwritten, even with default values, while brackets are appended,
		/// so merging twice duplicates every bracket.
		/// </summary>
		public void MergeFrom(EloSystemConfig other) {
			if (other == null) {
				return;
			}
			PvPKScore = other.PvPKScore;
			scoreWeight = other.scoreWeight;
			this.trophyGroups.AddRange(other.trophyGroups);
		}

		/// <summary>
		/// Reads until tag 0 (end of input). Unknown fields are skipped, and repeated tag-4 entries
		/// keep adding to the existing list rather than replacing it.
		/// </summary>
		public void ReadFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (pb::WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1:
					PvPKScore = input.ReadInt32();
					break;
				case 2:
					scoreWeight = input.ReadInt32();
					break;
				case 4: {
						FieldCodec.ReadInto<int>(input, trophyGroupsMeta, v => this.trophyGroups.Add(v));
						break;
					}
				}
			}
		}

	}
}
