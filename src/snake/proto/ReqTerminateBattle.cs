/*
 * Defines a message with no fields, so it serializes to zero bytes, and any two non-null instances
 * compare equal and share the hash 1. ReadFrom still drains the stream and skips each field it
 * meets, so bytes from a sender that adds fields do not stop parsing.
 */
using Google.Protobuf;
using protobuf;

namespace snake.proto {
	public class ReqTerminateBattle : IMessage<ReqTerminateBattle> {


		public ReqTerminateBattle () { }

		public ReqTerminateBattle (ReqTerminateBattle other) : this() {
		}


		public ReqTerminateBattle Clone () { return new ReqTerminateBattle(this); }

		public object CloneMessage () { return new ReqTerminateBattle(this); }


		public override bool Equals(object other) { return Equals(other as ReqTerminateBattle); }

		public bool Equals(ReqTerminateBattle other) {
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(other, this)) return true;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			return hash;
		}


		public void WriteTo(CodedOutputStream output) {
		}

		public int CalculateSize() {
			int size = 0;
			return size;
		}

		public void MergeFrom(ReqTerminateBattle other) {
			if (other == null) {
				return;
			}
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
				}
			}
		}
	}
}
