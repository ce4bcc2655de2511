/*
 * Carries one string, battleId, as protobuf field 1, with encoding, sizing, reading, merging,
 * copying and equality. Null marks the field as absent. WriteTo and CalculateSize skip only null,
 * so an empty string still goes out as a tag with a zero length.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.proto {
	public class RespPong : IMessage<RespPong> {
		public string battleId = null;


		public RespPong () { }

		public RespPong (RespPong other) : this() {
			battleId = other.battleId;
		}


		public RespPong Clone () { return new RespPong(this); }

		public object CloneMessage () { return new RespPong(this); }


		public override bool Equals(object other) { return Equals(other as RespPong); }

		public bool Equals(RespPong other) {
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(other, this)) return true;

			if (!Comparator.Equals(this.battleId, other.battleId)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// Null and empty both leave the hash at 1, even though only null is left off the wire.
			if (this.battleId != null && this.battleId.Length != 0) hash ^= this.battleId.GetHashCode();
			return hash;
		}


		public void WriteTo(CodedOutputStream output) {
			if (this.battleId != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(this.battleId);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (this.battleId != null) {
				// Example: battleId "ab" takes one tag byte, one length byte and two UTF-8 bytes,
				// so the size is 4.
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(this.battleId);
			}
			return size;
		}

		public void MergeFrom(RespPong other) {
			if (other == null) {
				return;
			}
			this.battleId = other.battleId;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						// When the tag is absent, the field stays null rather than empty.
						this.battleId = input.ReadString();
						break;
					}
				}
			}
		}
	}
}
