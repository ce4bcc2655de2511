/*
 * Carries a battle slot id and two lists of Currency messages, one marked before and one after,
 * and converts them to and from the protobuf wire format. WriteTo and CalculateSize walk the same
 * fields in the same order and must agree byte for byte, because a buffer sized by one is filled
 * by the other. ReadFrom and MergeFrom add to the two lists instead of replacing them, so reading
 * into a reused instance piles up entries.
 */
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;

namespace snake.game.proto {
	public class ReqResetBattleMode : IMessage<ReqResetBattleMode> {
		public string battleSlotId;
		public List<snake.game.model.Currency> currenciesBefore = new List<snake.game.model.Currency>();
		public List<snake.game.model.Currency> currenciesAfter = new List<snake.game.model.Currency>();

		/// <summary>
		/// Repeated field 7, length-delimited; the codec builds a fresh Currency for each element
		/// it decodes, and WriteTo, CalculateSize and ReadFrom all go through this one descriptor.
		/// </summary>
		public static FieldMeta<snake.game.model.Currency> currenciesBeforeMeta = new FieldMeta<snake.game.model.Currency>(false, 7, WireFormat.WireType.LengthDelimited, new MessageClassCodec<snake.game.model.Currency>(()=> new snake.game.model.Currency())); 
		public static FieldMeta<snake.game.model.Currency> currenciesAfterMeta = new FieldMeta<snake.game.model.Currency>(false, 8, WireFormat.WireType.LengthDelimited, new MessageClassCodec<snake.game.model.Currency>(()=> new snake.game.model.Currency())); 

		public ReqResetBattleMode() {
		}

		/// <summary>
		/// The lists pass through protobuf.Cloner.Clone, while the string is assigned directly,
		/// which works because strings are immutable.
		/// </summary>
		public ReqResetBattleMode(ReqResetBattleMode other) : this() {
			battleSlotId = other.battleSlotId;
			currenciesBefore = protobuf.Cloner.Clone(other.currenciesBefore);
			currenciesAfter = protobuf.Cloner.Clone(other.currenciesAfter);
		}

		public ReqResetBattleMode Clone() {
			return new ReqResetBattleMode(this);
		}

		public object CloneMessage() {
			return new ReqResetBattleMode(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqResetBattleMode);
		}

		public bool Equals(ReqResetBattleMode other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(battleSlotId, other.battleSlotId)) return false;
			if (!Comparator.Equals(currenciesBefore, other.currenciesBefore)) return false;
			if (!Comparator.Equals(currenciesAfter, other.currenciesAfter)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// A null or empty slot id leaves the hash at its starting value of 1 before the lists
			// are mixed in.
			if (battleSlotId != null && battleSlotId.Length != 0) hash ^= battleSlotId.GetHashCode();
			hash ^= currenciesBefore.GetHashCode();
			hash ^= currenciesAfter.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			// Only null is skipped; an empty string still writes the tag plus a zero length byte.
			if (battleSlotId != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(battleSlotId);
			}
			FieldCodec.WriteTo(output, currenciesBeforeMeta, currenciesBefore);
			FieldCodec.WriteTo(output, currenciesAfterMeta, currenciesAfter);
		}

		public int CalculateSize() {
			int size = 0;
			if (battleSlotId != null) {
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(battleSlotId);
			}
			size += FieldCodec.CalculateSize(currenciesBeforeMeta, currenciesBefore);
			size += FieldCodec.CalculateSize(currenciesAfterMeta, currenciesAfter);
			return size;
		}
		public void MergeFrom(ReqResetBattleMode other) {
			if (other == null) {
				return;
			}
			battleSlotId = other.battleSlotId;
			// Lists are appended, not replaced: 2 entries here plus 3 in other gives 5, while
			// battleSlotId is overwritten even with null.
			currenciesBefore .AddRange(other.currenciesBefore);
			currenciesAfter .AddRange(other.currenciesAfter);
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at end of input, which ends the loop; unknown field numbers are
			// skipped rather than rejected.
			while ((tag = input.ReadTag()) != 0) {
				switch (WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1: {
					battleSlotId = input.ReadString();
					break;
				}
				case 7: {
					FieldCodec.ReadInto(input, currenciesBeforeMeta, v=> currenciesBefore.Add(v));
					break;
				}
				case 8: {
					FieldCodec.ReadInto(input, currenciesAfterMeta, v=> currenciesAfter.Add(v));
					break;
				}
				}
			}
		}

	}
}
