/*
 * Carries a target player id and a text as protobuf string fields 1 and 3. The text uses field
 * number 3 in WriteTo, CalculateSize and ReadFrom alike, so a field 2 arriving on the wire falls
 * to the default branch and is skipped. Each string is sent only when not null.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.game.proto {
	public class ReqSendMessageToPlayer : IMessage<ReqSendMessageToPlayer> {
		public string toPlayerId;
		public string text;

		public ReqSendMessageToPlayer() {
		}

		public ReqSendMessageToPlayer(ReqSendMessageToPlayer other) : this() {
			toPlayerId = other.toPlayerId;
			text = other.text;
		}

		public ReqSendMessageToPlayer Clone() {
			return new ReqSendMessageToPlayer(this);
		}

		public object CloneMessage() {
			return new ReqSendMessageToPlayer(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqSendMessageToPlayer);
		}

		public bool Equals(ReqSendMessageToPlayer other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(toPlayerId, other.toPlayerId)) return false;
			if (!Comparator.Equals(text, other.text)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (toPlayerId != null && toPlayerId.Length != 0) hash ^= toPlayerId.GetHashCode();
			if (text != null && text.Length != 0) hash ^= text.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Fields are written in number order, 1 then 3, matching the order CalculateSize adds
		/// them.
		/// </summary>
		public void WriteTo(CodedOutputStream output) {
			if (toPlayerId != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(toPlayerId);
			}
			if (text != null) {
				output.WriteTag(3, WireFormat.WireType.LengthDelimited);
				output.WriteString(text);
			}
		}

		public int CalculateSize() {
			int size = 0;
			if (toPlayerId != null) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(toPlayerId);
			}
			// The tag for field 3 takes one byte, as for any field number up to 15.
			if (text != null) {
				size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeStringSize(text);
			}
			return size;
		}
		/// <summary>
		/// Both fields are overwritten, nulls included; a null other leaves this instance
		/// unchanged.
		/// </summary>
		public void MergeFrom(ReqSendMessageToPlayer other) {
			if (other == null) {
				return;
			}
			toPlayerId = other.toPlayerId;
			text = other.text;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch (WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1: {
					toPlayerId = input.ReadString();
					break;
				}
				case 3: {
					text = input.ReadString();
					break;
				}
				}
			}
		}

	}
}
