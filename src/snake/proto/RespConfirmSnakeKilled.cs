/*
 * Carries two int32 fields, snakeId as field 1 and killedByMappedPlayerId as field 2, with
 * protobuf encoding, sizing, reading, merging, copying and equality. Each field is written only
 * when nonzero, and CalculateSize applies the same tests so its length matches what WriteTo emits.
 * ReadFrom assigns each field as its tag arrives, so a repeated tag keeps the last value, and
 * unknown tags are skipped.
 */
using Google.Protobuf;
using protobuf;

namespace snake.proto {
	public class RespConfirmSnakeKilled : IMessage<RespConfirmSnakeKilled> {
		public int snakeId = 0;
		public int killedByMappedPlayerId = 0;


		public RespConfirmSnakeKilled () { }

		public RespConfirmSnakeKilled (RespConfirmSnakeKilled other) : this() {
			snakeId = other.snakeId;
			killedByMappedPlayerId = other.killedByMappedPlayerId;
		}


		public RespConfirmSnakeKilled Clone () { return new RespConfirmSnakeKilled(this); }

		public object CloneMessage () { return new RespConfirmSnakeKilled(this); }


		public override bool Equals(object other) { return Equals(other as RespConfirmSnakeKilled); }

		public bool Equals(RespConfirmSnakeKilled other) {
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(other, this)) return true;

			if (!(this.snakeId == other.snakeId)) return false;

			if (!(this.killedByMappedPlayerId == other.killedByMappedPlayerId)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (this.snakeId != 0) hash ^= this.snakeId.GetHashCode();
			if (this.killedByMappedPlayerId != 0) hash ^= this.killedByMappedPlayerId.GetHashCode();
			return hash;
		}


		/// <summary>
		/// Fields go out in number order. An instance with both fields zero writes nothing.
		/// </summary>
		public void WriteTo(CodedOutputStream output) {
			if (this.snakeId != 0) {
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteInt32(this.snakeId);
			}
			if (this.killedByMappedPlayerId != 0) {
				output.WriteTag(2, WireFormat.WireType.Varint);
				output.WriteInt32(this.killedByMappedPlayerId);
			}
		}

		public int CalculateSize() {
			int size = 0;
			// Example: snakeId 7 with killedByMappedPlayerId 0 gives 1 tag byte plus 1 value byte
			// for field 1 and nothing for field 2, so the size is 2.
			if (this.snakeId != 0) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(this.snakeId);
			}
			if (this.killedByMappedPlayerId != 0) {
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeInt32Size(this.killedByMappedPlayerId);
			}
			return size;
		}

		public void MergeFrom(RespConfirmSnakeKilled other) {
			if (other == null) {
				return;
			}
			// Both fields are copied as they stand, even when zero, so merging overwrites any
			// value this instance held.
			this.snakeId = other.snakeId;
			this.killedByMappedPlayerId = other.killedByMappedPlayerId;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						this.snakeId = input.ReadInt32();
						break;
					}
					case 2: {
						this.killedByMappedPlayerId = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
}
