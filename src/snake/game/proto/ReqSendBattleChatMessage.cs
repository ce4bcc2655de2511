/*
 * Carries a chat text and a room id as string fields 1 and 2 of a protobuf message. Each field is
 * written only when not null, and CalculateSize adds tag and length-prefixed string sizes under
 * the same tests, so the two must change in step. Equality compares both strings through
 * Comparator, while hashing treats null and empty values alike.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.game.proto {
	public class ReqSendBattleChatMessage : IMessage<ReqSendBattleChatMessage> {
		public string message;
		public string roomId;

		public ReqSendBattleChatMessage() {
		}

		public ReqSendBattleChatMessage(ReqSendBattleChatMessage other) : this() {
			message = other.message;
			roomId = other.roomId;
		}

		public ReqSendBattleChatMessage Clone() {
			return new ReqSendBattleChatMessage(this);
		}

		public object CloneMessage() {
			return new ReqSendBattleChatMessage(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqSendBattleChatMessage);
		}

		public bool Equals(ReqSendBattleChatMessage other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(message, other.message)) return false;
			if (!Comparator.Equals(roomId, other.roomId)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (message != null && message.Length != 0) hash ^= message.GetHashCode();
			if (roomId != null && roomId.Length != 0) hash ^= roomId.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			if (message != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(message);
			}
			if (roomId != null) {
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteString(roomId);
			}
		}

		/// <summary>
		/// For message "hi" and a null roomId this returns 1 tag byte plus 1 length byte plus 2
		/// text bytes, 4 in all.
		/// </summary>
		public int CalculateSize() {
			int size = 0;
			if (message != null) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(message);
			}
			if (roomId != null) {
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeStringSize(roomId);
			}
			return size;
		}
		/// <summary>
		/// Both strings are replaced outright, including with null.
		/// </summary>
		public void MergeFrom(ReqSendBattleChatMessage other) {
			if (other == null) {
				return;
			}
			message = other.message;
			roomId = other.roomId;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				// Later occurrences of a field overwrite earlier ones; unknown field numbers are
				// skipped.
				switch (WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1: {
					message = input.ReadString();
					break;
				}
				case 2: {
					roomId = input.ReadString();
					break;
				}
				}
			}
		}

	}
}
