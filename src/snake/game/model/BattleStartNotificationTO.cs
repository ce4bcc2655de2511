/*
 * Carries a battle's start time as a protobuf message whose one field, number 2, is a 64-bit
 * varint. A start time of 0 is neither written nor hashed, so such a message serializes to no
 * bytes and reads back as 0.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace snake.game.model {
public class BattleStartNotificationTO : pb::IMessage<BattleStartNotificationTO> {
	public long startTime;

	public BattleStartNotificationTO() {
	}

	public BattleStartNotificationTO (BattleStartNotificationTO other) : this(){
		startTime = other.startTime;
	}
	public BattleStartNotificationTO Clone(){
		return new BattleStartNotificationTO(this);
	}
	public object CloneMessage(){
		return new BattleStartNotificationTO(this);
	}
	public override bool Equals (object other) {
		return Equals(other as BattleStartNotificationTO);
	}

	public bool Equals(BattleStartNotificationTO other) {
		if (ReferenceEquals(other, null)) {
			return false;
		}
		if (ReferenceEquals(other, this)) {
			return true;
		}
		if (this.startTime != other.startTime) return false;
		return true;
	}

	public override int GetHashCode() {
		int hash = 1;
		if (startTime != 0L) hash ^= startTime.GetHashCode();
		return hash;
	}

	public void WriteTo(pb::CodedOutputStream output) {
		if (startTime != 0L) {
			// Tag 2 with the varint type fits in one byte. A startTime of 1000 needs two varint
			// bytes, so CalculateSize gives 1 + 2 = 3.
			output.WriteTag(2, pb::WireFormat.WireType.Varint);
			output.WriteInt64(startTime);
		}
	}

	public int CalculateSize() {
		int size = 0;
		if (startTime != 0L) {
			size += 1 + pb::CodedOutputStream.ComputeInt64Size(startTime);
		}
		return size;
	}

	public void MergeFrom(BattleStartNotificationTO other) {
		if (other == null) {
			return;
		}
		// Overwrites startTime even when other holds 0.
		startTime = other.startTime;
	}

	public void ReadFrom(pb::CodedInputStream input) {
		uint tag;
		while ((tag = input.ReadTag()) != 0) {
			int field = pb::WireFormat.GetTagFieldNumber(tag);
			switch(field){
				default:
					// Any other field, including 1, is skipped.
					input.SkipLastField();
					break;
				case 2:
					startTime = input.ReadInt64();
					break;
			}
		}
	}
}
}
