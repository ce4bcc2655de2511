/*
 * Wraps one BattleReadyRespStatus value as varint field 1 of a response message, and leaves
 * NoError out of the encoding. CalculateSize tests the same condition as WriteTo, so the size it
 * returns matches the bytes written.
 */
using Google.Protobuf;
using protobuf;
using snake.model;

namespace snake.game.proto {
	public class RespBattleReady : IMessage<RespBattleReady> {
		public BattleReadyRespStatus status;

		public RespBattleReady() {
		}

		public RespBattleReady(RespBattleReady other) : this() {
			status = other.status;
		}

		public RespBattleReady Clone() {
			return new RespBattleReady(this);
		}

		public object CloneMessage() {
			return new RespBattleReady(this);
		}

		public override bool Equals(object other) {
			return Equals(other as RespBattleReady);
		}

		public bool Equals(RespBattleReady other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Only status is compared.
			if (status != other.status) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// NoError is treated as the default and leaves the hash at 1.
			if (status != BattleReadyRespStatus.NoError) hash ^= status.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			// NoError is not sent, so a reader that gets no field 1 sees the enum's default.
			if (status != BattleReadyRespStatus.NoError) {
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteEnum((int) status);
			}
		}

		public int CalculateSize() {
			var size = 0;

			// A status other than NoError whose underlying value is under 128 costs tag byte 8
			// plus one value byte, 2 bytes in total.
			if (status != BattleReadyRespStatus.NoError) {
				size += 1 + CodedOutputStream.ComputeEnumSize((int) status);
			}
			return size;
		}

		public void MergeFrom(RespBattleReady other) {
			if (other == null) {
				return;
			}
			// Overwrites unconditionally, NoError included.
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
					// An unknown integer survives the enum cast, and a second field 1 replaces the
					// first.
					status = (BattleReadyRespStatus) input.ReadEnum();
					break;
				}

			}
		}
	}
}
