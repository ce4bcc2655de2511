/*
 * Wraps one chat text as protobuf field 1 and supports cloning, equality, hashing, sizing and
 * reading for it. The text is written whenever it is not null, so an empty string still produces a
 * tag and a zero length, and reading it back gives "" rather than null.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.game.proto {
	public class ReqSendAllianceMessage : IMessage<ReqSendAllianceMessage> {
		public string message;

		public ReqSendAllianceMessage() {
		}

		public ReqSendAllianceMessage(ReqSendAllianceMessage other) : this() {
			message = other.message;
		}

		public ReqSendAllianceMessage Clone() {
			return new ReqSendAllianceMessage(this);
		}

		public object CloneMessage() {
			return new ReqSendAllianceMessage(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqSendAllianceMessage);
		}

		public bool Equals(ReqSendAllianceMessage other) {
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
		/// A null other is ignored, but a null message in other overwrites the current text.
		/// </summary>
		public void MergeFrom(ReqSendAllianceMessage other) {
			if (other == null) {
				return;
			}
			message = other.message;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			// Stops when ReadTag returns 0 at end of input; any field other than 1 is skipped.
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
