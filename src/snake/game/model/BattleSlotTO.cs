/*
 * Names one battle slot and the world map node it belongs to as a protobuf message with two string
 * fields, numbers 1 and 2. WriteTo, CalculateSize, Equals and GetHashCode handle the two fields
 * the same way, and ReadFrom skips any other tag.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace snake.game.model {
public class BattleSlotTO : pb::IMessage<BattleSlotTO> {
	public string battleSlotId;
	public string worldMapNodeId;

	public BattleSlotTO() {
	}

	public BattleSlotTO (BattleSlotTO other) : this(){
		battleSlotId = other.battleSlotId;
		worldMapNodeId = other.worldMapNodeId;
	}
	public BattleSlotTO Clone(){
		return new BattleSlotTO(this);
	}
	public object CloneMessage(){
		return new BattleSlotTO(this);
	}
	public override bool Equals (object other) {
		return Equals(other as BattleSlotTO);
	}

	public bool Equals(BattleSlotTO other) {
		if (ReferenceEquals(other, null)) {
			return false;
		}
		if (ReferenceEquals(other, this)) {
			return true;
		}
		if (!protobuf.Comparator.Equals(this.battleSlotId, other.battleSlotId)) return false;
		if (!protobuf.Comparator.Equals(this.worldMapNodeId, other.worldMapNodeId)) return false;
		return true;
	}

	public override int GetHashCode() {
		int hash = 1;
		// The hash skips null and empty ids, but WriteTo still writes an empty string. Null and
		// empty therefore differ on the wire while adding the same nothing to the hash.
		if (battleSlotId != null && battleSlotId.Length != 0) hash ^= battleSlotId.GetHashCode();
		if (worldMapNodeId != null && worldMapNodeId.Length != 0) hash ^= worldMapNodeId.GetHashCode();
		return hash;
	}

	public void WriteTo(pb::CodedOutputStream output) {
		if (battleSlotId != null) {
			output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
			output.WriteString(battleSlotId);
		}
		if (worldMapNodeId != null) {
			output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
			output.WriteString(worldMapNodeId);
		}
	}

	public int CalculateSize() {
		int size = 0;
		if (battleSlotId != null) {
			// Size is the tag byte plus the length prefix plus the UTF-8 bytes, so an id "slot7"
			// gives 1 + 1 + 5 = 7.
			size += 1 + pb::CodedOutputStream.ComputeStringSize(battleSlotId);
		}
		if (worldMapNodeId != null) {
			size += 1 + pb::CodedOutputStream.ComputeStringSize(worldMapNodeId);
		}
		return size;
	}

	/// <summary>
	/// Both ids are taken from other as they are, so a null there clears the value here.
	/// </summary>
	public void MergeFrom(BattleSlotTO other) {
		if (other == null) {
			return;
		}
		battleSlotId = other.battleSlotId;
		worldMapNodeId = other.worldMapNodeId;
	}

	public void ReadFrom(pb::CodedInputStream input) {
		uint tag;
		while ((tag = input.ReadTag()) != 0) {
			int field = pb::WireFormat.GetTagFieldNumber(tag);
			switch (field) {
				default:
           			input.SkipLastField();
					break;
				case 1:
				{
					battleSlotId = input.ReadString();
					break;
				}
				case 2:
				{
					worldMapNodeId = input.ReadString();
					break;
				}
			}
		}
	}
}
}
