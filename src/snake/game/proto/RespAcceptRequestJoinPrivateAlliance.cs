/*
 * Wraps one RequestJoinPrivateAllianceRespStatus value as varint field 1 of a response message.
 * WriteTo, CalculateSize and GetHashCode all skip NoError, so a NoError response encodes to zero
 * bytes. ReadFrom casts whatever integer arrives back to the enum.
 */
using Google.Protobuf;
using protobuf;
using snake.model;

namespace snake.game.proto {
	public class RespAcceptRequestJoinPrivateAlliance : IMessage<RespAcceptRequestJoinPrivateAlliance> {
		public RequestJoinPrivateAllianceRespStatus status;

		public RespAcceptRequestJoinPrivateAlliance() {
		}

		public RespAcceptRequestJoinPrivateAlliance(RespAcceptRequestJoinPrivateAlliance other) : this() {
			status = other.status;
		}

		public RespAcceptRequestJoinPrivateAlliance Clone() {
			return new RespAcceptRequestJoinPrivateAlliance(this);
		}

		public object CloneMessage() {
			return new RespAcceptRequestJoinPrivateAlliance(this);
		}

		public override bool Equals(object other) {
			return Equals(other as RespAcceptRequestJoinPrivateAlliance);
		}

		public bool Equals(RespAcceptRequestJoinPrivateAlliance other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// This is a plain enum comparison; NoError gets no special treatment here.
			if (status != other.status) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// NoError is treated as the default and contributes nothing to the hash, which keeps
			// the hash consistent with WriteTo omitting it.
			if (status != RequestJoinPrivateAllianceRespStatus.NoError) hash ^= status.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			// NoError is never written, so an empty payload decodes to the default enum value.
			// This relies on NoError being that default.
			if (status != RequestJoinPrivateAllianceRespStatus.NoError) {
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteEnum((int) status);
			}
		}

		public int CalculateSize() {
			var size = 0;

			if (status != RequestJoinPrivateAllianceRespStatus.NoError) {
				// For a status whose underlying value is below 128, the tag (1 << 3) | 0 = 8 and
				// the value each take one byte, so the size is 2. A negative value takes 10 bytes
				// for the value.
				size += 1 + CodedOutputStream.ComputeEnumSize((int) status);
			}
			return size;
		}

		public void MergeFrom(RespAcceptRequestJoinPrivateAlliance other) {
			if (other == null) {
				return;
			}
			// The value is copied even when other holds NoError.
			status = other.status;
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
					// A C# enum cast does not check range, so an integer that matches no named
					// member is kept as-is.
					status = (RequestJoinPrivateAllianceRespStatus) input.ReadEnum();
					break;
				}

			}
		}
	}
}
