/*
 * Holds a single AttachGooglePlayStatus value, sent as varint field 1 of a response message.
 * Attached alone produces an empty encoding. When field 1 is absent, ReadFrom leaves the field
 * untouched, so the instance keeps whatever it already held.
 */
using Google.Protobuf;
using protobuf;
using snake.model;

namespace snake.game.proto {
	public class RespAttachGooglePlayLogin : IMessage<RespAttachGooglePlayLogin> {
		public AttachGooglePlayStatus attachStatus;

		public RespAttachGooglePlayLogin() {
		}

		public RespAttachGooglePlayLogin(RespAttachGooglePlayLogin other) : this() {
			attachStatus = other.attachStatus;
		}

		public RespAttachGooglePlayLogin Clone() {
			return new RespAttachGooglePlayLogin(this);
		}

		public object CloneMessage() {
			return new RespAttachGooglePlayLogin(this);
		}

		public override bool Equals(object other) {
			return Equals(other as RespAttachGooglePlayLogin);
		}

		public bool Equals(RespAttachGooglePlayLogin other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Only the enum value is compared.
			if (attachStatus != other.attachStatus) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// Attached contributes nothing, which matches its omission from the encoded form.
			if (attachStatus != AttachGooglePlayStatus.Attached) hash ^= attachStatus.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			// Attached is left out of the output, so an empty message decodes to the enum's default,
			// expected to be Attached.
			if (attachStatus != AttachGooglePlayStatus.Attached) {
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteEnum((int) attachStatus);
			}
		}

		public int CalculateSize() {
			var size = 0;

			// Kept in step with WriteTo: tag byte 8 for field 1 as a varint, plus the varint
			// length of the value. For example, an underlying value of 1 gives 2 bytes in total.
			if (attachStatus != AttachGooglePlayStatus.Attached) {
				size += 1 + CodedOutputStream.ComputeEnumSize((int) attachStatus);
			}
			return size;
		}

		public void MergeFrom(RespAttachGooglePlayLogin other) {
			if (other == null) {
				return;
			}
			// Assigns unconditionally, so merging in an Attached response resets this one to
			// Attached.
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
					// The cast does no range check, so integers that match no named member are
					// stored.
					attachStatus = (AttachGooglePlayStatus) input.ReadEnum();
					break;
				}

			}
		}
	}
}
