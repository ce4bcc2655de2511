/*
 * Carries a list of battle participants as a protobuf message with one repeated field, number 1,
 * where each entry is its own length-delimited BattleParticipantTO. All list encoding goes through
 * the shared participantsMeta descriptor. WriteTo and CalculateSize pass it the whole list, and
 * ReadFrom gets each decoded entry back through a callback that adds it to the existing list.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
namespace snake.game.model {
public class BattleReadyNoticationTO : pb::IMessage<BattleReadyNoticationTO> {
	public List<BattleParticipantTO> participants = new List<BattleParticipantTO>();

	public BattleReadyNoticationTO() {
	}

	public BattleReadyNoticationTO (BattleReadyNoticationTO other) : this(){
		participants = protobuf.Cloner.Clone(other.participants);
	}
	public BattleReadyNoticationTO Clone(){
		return new BattleReadyNoticationTO(this);
	}
	public object CloneMessage(){
		return new BattleReadyNoticationTO(this);
	}
	public override bool Equals (object other) {
		return Equals(other as BattleReadyNoticationTO);
	}

	public bool Equals(BattleReadyNoticationTO other) {
		if (ReferenceEquals(other, null)) {
			return false;
		}
		if (ReferenceEquals(other, this)) {
			return true;
		}
		if (!protobuf.Comparator.Equals(this.participants, other.participants)) return false;
		return true;
	}

	public override int GetHashCode() {
		int hash = 1;
		// The list is hashed by its entries, so two messages that are Equals give the same
		// hash code.
		hash ^= protobuf.Comparator.GetHashCode(participants);
		return hash;
	}

	public void WriteTo(pb::CodedOutputStream output) {
		protobuf.FieldCodec.WriteTo(output, participantsMeta, participants);
	}

	public int CalculateSize() {
		int size = 0;
		size += protobuf.FieldCodec.CalculateSize(participantsMeta, participants);
		return size;
	}

	/// <summary>
	/// Appends rather than replaces, so merging a message with two entries into one with three
	/// leaves five. The entries are added by reference, not copied.
	/// </summary>
	public void MergeFrom(BattleReadyNoticationTO other) {
		if (other == null) {
			return;
		}
		participants.AddRange(other.participants);
	}

	/// <summary>
	/// Decoding appends to participants, so reading into an instance that already holds entries
	/// keeps them. Tags other than field 1 are skipped and not kept.
	/// </summary>
	public void ReadFrom(pb::CodedInputStream input) {
		uint tag;
		while ((tag = input.ReadTag()) != 0) {
			int field = pb::WireFormat.GetTagFieldNumber(tag);
			switch(field){
				default:
					input.SkipLastField();
					break;
				case 1:
					protobuf.FieldCodec.ReadInto(input, participantsMeta, v=>participants.Add(v));
					break;
			}
		}
	}

	//meta data for fields
	public static protobuf.FieldMeta<BattleParticipantTO> participantsMeta = new protobuf.FieldMeta<BattleParticipantTO> (false /*no packed*/, 1, pb::WireFormat.WireType.LengthDelimited,
		new protobuf.MessageClassCodec<BattleParticipantTO>(() => new BattleParticipantTO()));
}
}
