/*
 * Carries one int32, currentEventSeqId, as protobuf field 1, and implements copying, equality,
 * hashing, sizing, and wire reading and writing for it. WriteTo and CalculateSize both skip the
 * field when it is zero, so the computed size matches the emitted bytes. ReadFrom reverses WriteTo
 * and leaves the value at 0 when the tag is absent.
 */
using Google.Protobuf;
using protobuf;

namespace snake.proto {
	public class ReqStartBattle : IMessage<ReqStartBattle> {
		/// <summary>
		/// Zero means unset: it is neither written nor counted in the size, so a reader sees the
		/// default 0.
		/// </summary>
		public int currentEventSeqId = 0;


		public ReqStartBattle () { }

		public ReqStartBattle (ReqStartBattle other) : this() {
			currentEventSeqId = other.currentEventSeqId;
		}


		public ReqStartBattle Clone () { return new ReqStartBattle(this); }

		public object CloneMessage () { return new ReqStartBattle(this); }


		public override bool Equals(object other) { return Equals(other as ReqStartBattle); }

		public bool Equals(ReqStartBattle other) {
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(other, this)) return true;

			if (!(this.currentEventSeqId == other.currentEventSeqId)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (this.currentEventSeqId != 0) hash ^= this.currentEventSeqId.GetHashCode();
			return hash;
		}


		public void WriteTo(CodedOutputStream output) {
			if (this.currentEventSeqId != 0) {
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteInt32(this.currentEventSeqId);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (this.currentEventSeqId != 0) {
				// Example: a value of 300 takes one tag byte plus two varint bytes, giving 3. A
				// negative value takes ten varint bytes.
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(this.currentEventSeqId);
			}
			return size;
		}

		public void MergeFrom(ReqStartBattle other) {
			if (other == null) {
				return;
			}
			this.currentEventSeqId = other.currentEventSeqId;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						this.currentEventSeqId = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
}
