/*
 * Carries one member id as protobuf string field 1 and supports copying, comparing, hashing,
 * writing, sizing, merging and reading it. A null id is left off the wire, while an empty id is
 * sent as a tag and zero length and reads back as an empty string, not null.
 */
using System;
using Google.Protobuf;
using protobuf;

namespace snake.game.proto {
	public class ReqTransferAllianceOwnership : IMessage<ReqTransferAllianceOwnership> {
		public string memberId;

		public ReqTransferAllianceOwnership() {
		}

		public ReqTransferAllianceOwnership(ReqTransferAllianceOwnership other) : this() {
			memberId = other.memberId;
		}

		public ReqTransferAllianceOwnership Clone() {
			return new ReqTransferAllianceOwnership(this);
		}

		public object CloneMessage() {
			return new ReqTransferAllianceOwnership(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqTransferAllianceOwnership);
		}

		public bool Equals(ReqTransferAllianceOwnership other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(memberId, other.memberId)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (memberId != null && memberId.Length != 0) hash ^= memberId.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			if (memberId != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(memberId);
			}
		}

		public int CalculateSize() {
			int size = 0;
			// Must test the same condition as WriteTo, or the computed size will not match the
			// bytes written.
			if (memberId != null) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(memberId);
			}
			return size;
		}
		public void MergeFrom(ReqTransferAllianceOwnership other) {
			if (other == null) {
				return;
			}
			// Replaced even when other.memberId is null, so merging can clear a set id.
			memberId = other.memberId;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			// Field 1 keeps its last value; other numbers are skipped.
			while ((tag = input.ReadTag()) != 0) {
				switch (WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1: {
					memberId = input.ReadString();
					break;
				}
				}
			}
		}

	}
}
