/*
 * Holds a room id string as field 1 and a startBattle flag as field 2, and encodes them by hand as
 * protobuf. roomId is written whenever it is non-null. startBattle is written only when true, so
 * false costs no bytes and is also what a reader keeps when field 2 is absent. CalculateSize must
 * mirror WriteTo condition for condition so that the computed length matches the bytes written.
 */
using System;
using Google.Protobuf;
using protobuf;
using snake.model;

namespace snake.game.proto {
    public class ReqUpdatePrivateRoom : IMessage<ReqUpdatePrivateRoom> {
        public string roomId;
        public bool startBattle;
		public ReqUpdatePrivateRoom() {
		}

		public ReqUpdatePrivateRoom(ReqUpdatePrivateRoom other) : this() {
			roomId = other.roomId;
			startBattle = other.startBattle;
		}

		public ReqUpdatePrivateRoom Clone() {
			return new ReqUpdatePrivateRoom(this);
		}

		public object CloneMessage() {
			return new ReqUpdatePrivateRoom(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqUpdatePrivateRoom);
		}

		public bool Equals(ReqUpdatePrivateRoom other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(roomId, other.roomId)) return false;
			if (startBattle != other.startBattle) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (roomId != null && roomId.Length != 0) hash ^= roomId.GetHashCode();
            if (startBattle != false) hash ^= startBattle.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			if (roomId != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(roomId);
			}
            // For true, the tag is (2 << 3) | 0 = 16 and the bool takes one byte. With roomId
            // "abc", CalculateSize gives 5 + 2 = 7.
            if (startBattle != false) {
                output.WriteTag(2, WireFormat.WireType.Varint);
                output.WriteBool(startBattle);
            }
		}

		public int CalculateSize() {
			var size = 0;

			if (roomId != null) {
				size += 1 + CodedOutputStream.ComputeStringSize(roomId);
			}
			if (startBattle != false) {
				size += 1 + CodedOutputStream.ComputeBoolSize(startBattle);
			}
			return size;
		}

		public void MergeFrom(ReqUpdatePrivateRoom other) {
			if (other == null) {
				return;
			}
            // Both fields are copied even when other holds null or false, unlike WriteTo, which
            // skips false.
            roomId = other.roomId;
			startBattle = other.startBattle;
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
                    // Each case assigns, so a later occurrence of a field replaces an earlier one.
                    roomId = input.ReadString();
				    break;
			    case 2:
                    startBattle = input.ReadBool();
                    break;
				}

			}
		}
	}
}
