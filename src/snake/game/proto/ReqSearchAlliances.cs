/*
 * Holds alliance search criteria, a name, a location, member count bounds and a trophy limit, and
 * serialises them as protobuf fields 1 to 5. Strings are sent when not null and integers when not
 * zero, so a zero bound never reaches the wire and reads back as the default 0. WriteTo and
 * CalculateSize test the same conditions in the same order and must be changed together.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.game.proto {
	public class ReqSearchAlliances : IMessage<ReqSearchAlliances> {
		public string name;
		public string location;
		/// <summary>
		/// Written as a signed varint: small positive values take one byte, while a negative value
		/// takes ten.
		/// </summary>
		public int minMembers;
		public int maxMembers;
		public int maxTrophyPoints;

		public ReqSearchAlliances() {
		}

		public ReqSearchAlliances(ReqSearchAlliances other) : this() {
			name = other.name;
			location = other.location;
			minMembers = other.minMembers;
			maxMembers = other.maxMembers;
			maxTrophyPoints = other.maxTrophyPoints;
		}

		public ReqSearchAlliances Clone() {
			return new ReqSearchAlliances(this);
		}

		public object CloneMessage() {
			return new ReqSearchAlliances(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqSearchAlliances);
		}

		public bool Equals(ReqSearchAlliances other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(name, other.name)) return false;
			if (!Comparator.Equals(location, other.location)) return false;
			if (minMembers != other.minMembers) return false;
			if (maxMembers != other.maxMembers) return false;
			if (maxTrophyPoints != other.maxTrophyPoints) return false;

			return true;
		}

		/// <summary>
		/// Empty strings and zero integers are skipped, so they hash the same as unset fields; name
		/// "" and name null both leave hash at 1.
		/// </summary>
		public override int GetHashCode() {
			int hash = 1;
			if (name != null && name.Length != 0) hash ^= name.GetHashCode();
			if (location != null && location.Length != 0) hash ^= location.GetHashCode();
			if (minMembers != 0) hash ^= minMembers.GetHashCode();
			if (maxMembers != 0) hash ^= maxMembers.GetHashCode();
			if (maxTrophyPoints != 0) hash ^= maxTrophyPoints.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			if (name != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(name);
			}
			if (location != null) {
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteString(location);
			}
			if (minMembers != 0) {
				output.WriteTag(3, WireFormat.WireType.Varint);
				output.WriteInt32(minMembers);
			}
			if (maxMembers != 0) {
				output.WriteTag(4, WireFormat.WireType.Varint);
				output.WriteInt32(maxMembers);
			}
			if (maxTrophyPoints != 0) {
				output.WriteTag(5, WireFormat.WireType.Varint);
				output.WriteInt32(maxTrophyPoints);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (name != null) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(name);
			}
			if (location != null) {
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeStringSize(location);
			}
			// For minMembers 5 this adds 1 tag byte plus 1 varint byte, 2 in all.
			if (minMembers != 0) {
				size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeInt32Size(minMembers);
			}
			if (maxMembers != 0) {
				size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeInt32Size(maxMembers);
			}
			if (maxTrophyPoints != 0) {
				size += CodedOutputStream.ComputeTagSize(5) + CodedOutputStream.ComputeInt32Size(maxTrophyPoints);
			}
			return size;
		}
		/// <summary>
		/// Every field is overwritten, zeros and nulls included, so merging from a fresh instance
		/// clears this one rather than leaving it untouched.
		/// </summary>
		public void MergeFrom(ReqSearchAlliances other) {
			if (other == null) {
				return;
			}
			name = other.name;
			location = other.location;
			minMembers = other.minMembers;
			maxMembers = other.maxMembers;
			maxTrophyPoints = other.maxTrophyPoints;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				// A repeated field number keeps its last value; numbers outside 1 to 5 are skipped
				// through SkipLastField.
				switch (WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1: {
					name = input.ReadString();
					break;
				}
				case 2: {
					location = input.ReadString();
					break;
				}
				case 3: {
					minMembers = input.ReadInt32();
					break;
				}
				case 4: {
					maxMembers = input.ReadInt32();
					break;
				}
				case 5: {
					maxTrophyPoints = input.ReadInt32();
					break;
				}
				}
			}
		}

	}
}
