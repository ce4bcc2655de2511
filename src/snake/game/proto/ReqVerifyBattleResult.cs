/*
 * Packs a battle result for verification: a ticket string (field 1), a nested BattleResultTO
 * (field 2), a repeated LagHistogramTO list (field 3) and a map template id (field 4). Strings and
 * the nested message are encoded inline. The list is handed to FieldCodec through the shared
 * static histogramMeta, which ties field number 3 to a codec that builds each element with new
 * LagHistogramTO(). WriteTo and CalculateSize visit the fields in the same ascending order under
 * the same null tests, and ReadFrom dispatches on field number, skipping any number it does not
 * know.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using snake.model;

namespace snake.game.proto {
	public class ReqVerifyBattleResult : IMessage<ReqVerifyBattleResult> {
		public string battleTicket;

		public snake.model.BattleResultTO result;

		/// <summary>
		/// Starts as an empty list so that WriteTo, CalculateSize, MergeFrom and ReadFrom can use
		/// it without a null check; the copy constructor replaces it with whatever Cloner.Clone
		/// returns.
		/// </summary>
		public List<LagHistogramTO> histogram = new List<LagHistogramTO>();

		public string mapLevelTemplateId;


        public static FieldMeta<LagHistogramTO> histogramMeta=new FieldMeta<LagHistogramTO>(
			false,
			3,
			WireFormat.WireType.LengthDelimited,
			new MessageClassCodec<LagHistogramTO>(new MessageClassCodec<LagHistogramTO>.Factory(()=>new LagHistogramTO ())));

		public ReqVerifyBattleResult() {
		}

		public ReqVerifyBattleResult(ReqVerifyBattleResult other) : this() {
			battleTicket = other.battleTicket;
			// A null result stays null instead of being passed to Cloner.Clone.
			result = other.result != null ? Cloner.Clone(other.result) : null;
			histogram=Cloner.Clone(other.histogram);
			mapLevelTemplateId = other.mapLevelTemplateId;
		}

		public ReqVerifyBattleResult Clone() {
			return new ReqVerifyBattleResult(this);
		}

		public object CloneMessage() {
			return new ReqVerifyBattleResult(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqVerifyBattleResult);
		}

		public bool Equals(ReqVerifyBattleResult other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(battleTicket, other.battleTicket)) return false;
			if (!Comparator.Equals(result, other.result)) return false;
			if(!Comparator.Equals(histogram,other.histogram)) return false;
			if(!Comparator.Equals(mapLevelTemplateId,other.mapLevelTemplateId)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (battleTicket != null && battleTicket.Length != 0) hash ^= battleTicket.GetHashCode();
			if (result != null) hash ^= result.GetHashCode();
			hash ^= histogram.GetHashCode();
			if(mapLevelTemplateId!=null && mapLevelTemplateId.Length!=0)hash^=mapLevelTemplateId.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			if (battleTicket != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(battleTicket);
			}
			// Field 2 with length-delimited type has tag (2 << 3) | 2 = 18, one byte, which is the
			// leading 1 in the matching CalculateSize term.
			if (result != null) {
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(result);
			}
			FieldCodec.WriteTo(output,histogramMeta,histogram);

			if(mapLevelTemplateId!=null){
				output.WriteTag(4, WireFormat.WireType.LengthDelimited);
				output.WriteString(mapLevelTemplateId);
			}
		}

		public int CalculateSize() {
			var size = 0;

			if (battleTicket != null) {
				size += 1 + CodedOutputStream.ComputeStringSize(battleTicket);
			}
			if (result != null) {
				size += 1 + CodedOutputStream.ComputeMessageSize(result);
			}
			size += FieldCodec.CalculateSize (histogramMeta,histogram);

			if(mapLevelTemplateId!=null){
				size+=1+CodedOutputStream.ComputeStringSize(mapLevelTemplateId);
			}
			return size;
		}

		public void MergeFrom(ReqVerifyBattleResult other) {
			if (other == null) {
				return;
			}
			battleTicket = other.battleTicket;
			// The nested result is merged into this one's, which is created first if absent, so
			// the existing object is updated in place rather than replaced.
			if (other.result != null) {
				if (result == null) {
					result = new snake.model.BattleResultTO();
				}
				result.MergeFrom(other.result);
			}
			// Appends rather than replaces, so merging a source that holds 3 entries into a target
			// that holds 2 leaves 5.
			histogram.AddRange (other.histogram);
			mapLevelTemplateId = other.mapLevelTemplateId;
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				int number = WireFormat.GetTagFieldNumber(tag);
				switch (number) {
				default:
					input.SkipLastField();
					break;
				case 1:
					battleTicket = input.ReadString();
					break;
				case 2:
					// Because an existing result is reused, ReadMessage merges into it, so several
					// field-2 occurrences in one stream combine into one object.
					if (result == null) {
						result = new snake.model.BattleResultTO();
					}
					input.ReadMessage(result);
					break;
				case 3:
					// Each decoded element is appended, so reading into an instance that already
					// holds entries keeps those entries ahead of the new ones.
					FieldCodec.ReadInto (input,histogramMeta,v=>histogram.Add(v));
					break;
				case 4:
						mapLevelTemplateId=input.ReadString();
					break;
				}
			}
		}
	}
}
