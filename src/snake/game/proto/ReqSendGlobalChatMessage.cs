/*
 * Wraps a single chat text as protobuf field 1, with copy, equality, hash, write, size, merge and
 * read methods built around that one string. A null text writes nothing and CalculateSize returns
 * 0, while an empty text writes two bytes, the tag and a zero length.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.game.proto {
	public class ReqSendGlobalChatMessage : IMessage<ReqSendGlobalChatMessage> {
		public string message;

		public ReqSendGlobalChatMessage() {
		}

		public ReqSendGlobalChatMessage(ReqSendGlobalChatMessage other) : this() {
			message = other.message;
		}

		public ReqSendGlobalChatMessage Clone() {
			return new ReqSendGlobalChatMessage(this);
		}

		public object CloneMessage() {
			return new ReqSendGlobalChatMessage(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqSendGlobalChatMessage);
		}

		public bool Equals(ReqSendGlobalChatMessage other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(message, other.message)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// Null and empty text both leave the hash at 1.
			if (message != null && message.Length != 0) hash ^= message.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			if (message != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(message);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (message != null) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(message);
			}
			return size;
		}
		/// <summary>
		/// Overwrites the text with the one in other, even when that is null; a null other changes
		/// nothing.
		/// </summary>
		public void MergeFrom(ReqSendGlobalChatMessage other) {
			if (other == null) {
				return;
			}
			message = other.message;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			// Reads tags until ReadTag returns 0; a repeated field 1 keeps its last value and
			// other numbers are skipped.
			while ((tag = input.ReadTag()) != 0) {
				switch (WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1: {
					message = input.ReadString();
					break;
				}
				}
			}
		}

	}
}
