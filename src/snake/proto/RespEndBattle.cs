/*
 * Carries a single bool, ended, as protobuf field 1, and implements encoding, sizing, reading,
 * merging, copying and equality for it. Only true is put on the wire, so an empty message decodes
 * as false. When true, the field costs two bytes: one for the tag and one for the value.
 */
using Google.Protobuf;
using protobuf;

namespace snake.proto {
	public class RespEndBattle : IMessage<RespEndBattle> {
		public bool ended = false;


		public RespEndBattle () { }

		public RespEndBattle (RespEndBattle other) : this() {
			ended = other.ended;
		}


		public RespEndBattle Clone () { return new RespEndBattle(this); }

		public object CloneMessage () { return new RespEndBattle(this); }


		public override bool Equals(object other) { return Equals(other as RespEndBattle); }

		public bool Equals(RespEndBattle other) {
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(other, this)) return true;

			if (!(this.ended == other.ended)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (this.ended != false) hash ^= this.ended.GetHashCode();
			return hash;
		}


		public void WriteTo(CodedOutputStream output) {
			if (this.ended != false) {
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteBool(this.ended);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (this.ended != false) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeBoolSize(this.ended);
			}
			return size;
		}

		public void MergeFrom(RespEndBattle other) {
			if (other == null) {
				return;
			}
			// Copies even a false value, so merging can turn ended back off.
			this.ended = other.ended;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						// A repeated tag 1 overwrites the earlier value, so the last occurrence in
						// the stream wins.
						this.ended = input.ReadBool();
						break;
					}
				}
			}
		}
	}
}
