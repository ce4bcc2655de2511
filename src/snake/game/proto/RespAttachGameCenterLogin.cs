/*
 * Carries one AttachGameCenterStatus value as varint field 1 of a response message. Attached is
 * the only value that WriteTo, CalculateSize and GetHashCode skip, so such a response has an empty
 * encoding and a hash of 1. Every other value costs a tag byte plus its varint.
 */
using Google.Protobuf;
using protobuf;
using snake.model;

namespace snake.game.proto {
	public class RespAttachGameCenterLogin : IMessage<RespAttachGameCenterLogin> {
		public AttachGameCenterStatus attachStatus;

		public RespAttachGameCenterLogin() {
		}

		public RespAttachGameCenterLogin(RespAttachGameCenterLogin other) : this() {
			attachStatus = other.attachStatus;
		}

		public RespAttachGameCenterLogin Clone() {
			return new RespAttachGameCenterLogin(this);
		}

		public object CloneMessage() {
			return new RespAttachGameCenterLogin(this);
		}

		public override bool Equals(object other) {
			return Equals(other as RespAttachGameCenterLogin);
		}

		public bool Equals(RespAttachGameCenterLogin other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Direct enum comparison, with no special case for Attached.
			if (attachStatus != other.attachStatus) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// Attached is the value skipped both in the hash and on the wire.
			if (attachStatus != AttachGameCenterStatus.Attached) hash ^= attachStatus.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			// Nothing is written for Attached, so the reader depends on that value being the
			// enum's default.
			if (attachStatus != AttachGameCenterStatus.Attached) {
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteEnum((int) attachStatus);
			}
		}

		public int CalculateSize() {
			var size = 0;

			// Uses the same condition as WriteTo; an underlying value of 5, for example, gives 1 +
			// 1 = 2 bytes.
			if (attachStatus != AttachGameCenterStatus.Attached) {
				size += 1 + CodedOutputStream.ComputeEnumSize((int) attachStatus);
			}
			return size;
		}

		public void MergeFrom(RespAttachGameCenterLogin other) {
			if (other == null) {
				return;
			}
			// Copies the value as-is, Attached included.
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
					// Each field-1 occurrence replaces the last, and integers outside the named
					// members survive the cast to the enum.
					attachStatus = (AttachGameCenterStatus) input.ReadEnum();
					break;
				}

			}
		}
	}
}
