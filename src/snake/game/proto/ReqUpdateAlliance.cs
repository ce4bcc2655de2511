/*
 * Carries the settings of an alliance update, a name, description, location, type, badge id and
 * required trophy count, as protobuf fields 1 to 6. Strings are written when not null, while the
 * enum and the integer are written only when not zero, so their zero values travel as absent
 * fields and read back as 0. Each method handles the fields in the same order, and WriteTo and
 * CalculateSize must keep identical conditions.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.game.proto {
	public class ReqUpdateAlliance : IMessage<ReqUpdateAlliance> {
		public string name;
		public string description;
		public string location;
		/// <summary>
		/// Serialised as an enum varint under field 4; a value of 0 is never sent.
		/// </summary>
		public snake.game.model.AllianceType allianceType;
		public string badgeId;
		public int requiredTrophies;

		public ReqUpdateAlliance() {
		}

		public ReqUpdateAlliance(ReqUpdateAlliance other) : this() {
			name = other.name;
			description = other.description;
			location = other.location;
			allianceType = other.allianceType;
			badgeId = other.badgeId;
			requiredTrophies = other.requiredTrophies;
		}

		public ReqUpdateAlliance Clone() {
			return new ReqUpdateAlliance(this);
		}

		public object CloneMessage() {
			return new ReqUpdateAlliance(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqUpdateAlliance);
		}

		public bool Equals(ReqUpdateAlliance other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(name, other.name)) return false;
			if (!Comparator.Equals(description, other.description)) return false;
			if (!Comparator.Equals(location, other.location)) return false;
			if (allianceType != other.allianceType) return false;
			if (!Comparator.Equals(badgeId, other.badgeId)) return false;
			if (requiredTrophies != other.requiredTrophies) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (name != null && name.Length != 0) hash ^= name.GetHashCode();
			if (description != null && description.Length != 0) hash ^= description.GetHashCode();
			if (location != null && location.Length != 0) hash ^= location.GetHashCode();
			// Both value fields are compared against 0, matching the tests WriteTo uses to leave
			// them out.
			if (allianceType != 0) hash ^= allianceType.GetHashCode();
			if (badgeId != null && badgeId.Length != 0) hash ^= badgeId.GetHashCode();
			if (requiredTrophies != 0) hash ^= requiredTrophies.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			if (name != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(name);
			}
			if (description != null) {
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteString(description);
			}
			if (location != null) {
				output.WriteTag(3, WireFormat.WireType.LengthDelimited);
				output.WriteString(location);
			}
			if (allianceType != 0) {
				output.WriteTag(4, WireFormat.WireType.Varint);
				// The enum is cast to int for the wire; WriteEnum encodes it like an int32 varint,
				// so a negative value costs ten bytes.
				output.WriteEnum((int)allianceType);
			}
			if (badgeId != null) {
				output.WriteTag(5, WireFormat.WireType.LengthDelimited);
				output.WriteString(badgeId);
			}
			if (requiredTrophies != 0) {
				output.WriteTag(6, WireFormat.WireType.Varint);
				output.WriteInt32(requiredTrophies);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (name != null) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(name);
			}
			if (description != null) {
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeStringSize(description);
			}
			if (location != null) {
				size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeStringSize(location);
			}
			if (allianceType != 0) {
				size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeEnumSize((int)allianceType);
			}
			if (badgeId != null) {
				size += CodedOutputStream.ComputeTagSize(5) + CodedOutputStream.ComputeStringSize(badgeId);
			}
			// Example: requiredTrophies 300 adds 1 tag byte plus 2 varint bytes, since 300 needs
			// more than the 7 bits one varint byte holds.
			if (requiredTrophies != 0) {
				size += CodedOutputStream.ComputeTagSize(6) + CodedOutputStream.ComputeInt32Size(requiredTrophies);
			}
			return size;
		}
		/// <summary>
		/// All six fields are copied over unconditionally, so unset values in other replace set
		/// ones here.
		/// </summary>
		public void MergeFrom(ReqUpdateAlliance other) {
			if (other == null) {
				return;
			}
			name = other.name;
			description = other.description;
			location = other.location;
			allianceType = other.allianceType;
			badgeId = other.badgeId;
			requiredTrophies = other.requiredTrophies;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (WireFormat.GetTagFieldNumber(tag)) {
				// A field number outside 1 to 6 lands here and is skipped.
				default:
					input.SkipLastField();
					break;
				case 1: {
					name = input.ReadString();
					break;
				}
				case 2: {
					description = input.ReadString();
					break;
				}
				case 3: {
					location = input.ReadString();
					break;
				}
				case 4: {
					// The cast accepts any integer read, including ones that name no AllianceType
					// member, because C# enum casts do not check range.
					allianceType = (snake.game.model.AllianceType) input.ReadEnum();
					break;
				}
				case 5: {
					badgeId = input.ReadString();
					break;
				}
				case 6: {
					requiredTrophies = input.ReadInt32();
					break;
				}
				}
			}
		}

	}
}
