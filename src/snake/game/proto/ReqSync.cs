/*
 * Defines a protobuf message with no fields: every non-null instance equals every other, hashes to
 * 1, writes no bytes and reports size 0. ReadFrom still consumes the whole input, skipping each
 * field it meets, so a sender's extra fields are accepted.
 */
using Google.Protobuf;
using protobuf;

namespace snake.game.proto {
	public class ReqSync : IMessage<ReqSync> {
		public ReqSync() {
		}

		public ReqSync(ReqSync other) : this() {
		}

		public ReqSync Clone() {
			return new ReqSync(this);
		}

		public object CloneMessage() {
			return new ReqSync(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqSync);
		}

		public bool Equals(ReqSync other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}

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
		public void MergeFrom(ReqSync other) {
			if (other == null) {
				return;
			}
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			// Loops until ReadTag returns 0 at end of input.
			while ((tag = input.ReadTag()) != 0) {
				switch (WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				}
			}
		}

	}
}
