/*
 * Wraps one AttachFacebookStatus value as varint field 1 of a response message. Attached is the
 * value left off the wire, so a response carrying it encodes to zero bytes. CalculateSize applies
 * the same test as WriteTo so that the reported size matches what is written.
 */
using Google.Protobuf;
using protobuf;
using snake.model;

namespace snake.game.proto {
	public class RespAttachFacebookLogin : IMessage<RespAttachFacebookLogin> {
		public AttachFacebookStatus attachStatus;

		public RespAttachFacebookLogin() {
		}

		public RespAttachFacebookLogin(RespAttachFacebookLogin other) : this() {
			attachStatus = other.attachStatus;
		}

		public RespAttachFacebookLogin Clone() {
			return new RespAttachFacebookLogin(this);
		}

		public object CloneMessage() {
			return new RespAttachFacebookLogin(this);
		}

		public override bool Equals(object other) {
			return Equals(other as RespAttachFacebookLogin);
		}

		public bool Equals(RespAttachFacebookLogin other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Compared directly, with no special case for Attached.
			if (attachStatus != other.attachStatus) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// Attached is treated as the default and leaves the hash at 1.
			if (attachStatus != AttachFacebookStatus.Attached) hash ^= attachStatus.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			// Attached is omitted on the wire, so a missing field 1 reads back as Attached only if it
			// is the enum's default value.
			if (attachStatus != AttachFacebookStatus.Attached) {
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteEnum((int) attachStatus);
			}
		}

		public int CalculateSize() {
			var size = 0;

			// For any other status whose underlying value is below 128, the size is 1 tag byte
			// plus 1 value byte, so 2.
			if (attachStatus != AttachFacebookStatus.Attached) {
				size += 1 + CodedOutputStream.ComputeEnumSize((int) attachStatus);
			}
			return size;
		}

		public void MergeFrom(RespAttachFacebookLogin other) {
			if (other == null) {
				return;
			}
			// Overwrites unconditionally, including with Attached.
			attachStatus = other.attachStatus;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				int number = WireFormat.GetTagFieldNumber(tag);
				switch (number) {
				default:
					input.SkipLastField();
					break;
				case 1:
					// The cast keeps integers that match no named member, since C# does not
					// range-check enum casts.
					attachStatus = (AttachFacebookStatus) input.ReadEnum();
					break;
				}

			}
		}
	}
}
