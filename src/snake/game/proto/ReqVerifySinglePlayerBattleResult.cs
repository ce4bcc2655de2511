/*
 * Packs a single-player battle for verification: a BattleResultTO (field 2), the game config
 * version and map template id strings (fields 3 and 4), the starting BattleTO (field 5) and a
 * repeated BattleRecordedEvent list (field 6). Field 1 is neither written nor read, so an incoming
 * field 1 falls to the default case and is skipped. The nested messages are encoded inline with
 * WriteMessage. The event list goes through FieldCodec with the shared static eventsMeta, whose
 * codec creates each element with new BattleRecordedEvent(). ReadFrom and MergeFrom fold data into
 * existing nested objects and lists rather than replacing them.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using snake.model;

namespace snake.game.proto {
	public class ReqVerifySinglePlayerBattleResult : IMessage<ReqVerifySinglePlayerBattleResult> {
		public snake.model.BattleResultTO result;

		public string gameConfigVersion;

		public string mapLevelTemplateId;

		public snake.model.BattleTO initBattleTO;

		/// <summary>
		/// Starts as an empty list so the codec, merge and read calls can use it without a null
		/// check.
		/// </summary>
		public List<snake.model.BattleRecordedEvent> events = new List<snake.model.BattleRecordedEvent>();


        public static FieldMeta<snake.model.BattleRecordedEvent> eventsMeta=new FieldMeta<snake.model.BattleRecordedEvent>(
			false,
			6,
			WireFormat.WireType.LengthDelimited,
			new MessageClassCodec<snake.model.BattleRecordedEvent>(new MessageClassCodec<snake.model.BattleRecordedEvent>.Factory(()=>new snake.model.BattleRecordedEvent ())));

		public ReqVerifySinglePlayerBattleResult() {
		}

		public ReqVerifySinglePlayerBattleResult(ReqVerifySinglePlayerBattleResult other) : this() {
			// Null nested messages stay null; non-null ones, and the events list, go through
			// Cloner.Clone.
			result = other.result != null ? Cloner.Clone(other.result) : null;
			gameConfigVersion = other.gameConfigVersion;
			mapLevelTemplateId = other.mapLevelTemplateId;
			initBattleTO = other.initBattleTO != null ? Cloner.Clone(other.initBattleTO) : null;
			events=Cloner.Clone(other.events);
		}

		public ReqVerifySinglePlayerBattleResult Clone() {
			return new ReqVerifySinglePlayerBattleResult(this);
		}

		public object CloneMessage() {
			return new ReqVerifySinglePlayerBattleResult(this);
		}

		public override bool Equals(object other) {
			return Equals(other as ReqVerifySinglePlayerBattleResult);
		}

		public bool Equals(ReqVerifySinglePlayerBattleResult other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (!Comparator.Equals(result, other.result)) return false;
			if (!Comparator.Equals(gameConfigVersion, other.gameConfigVersion)) return false;
			if(!Comparator.Equals(mapLevelTemplateId,other.mapLevelTemplateId)) return false;
			if (!Comparator.Equals(initBattleTO, other.initBattleTO)) return false;
			if(!Comparator.Equals(events,other.events)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (result != null) hash ^= result.GetHashCode();
			if (gameConfigVersion != null && gameConfigVersion.Length != 0) hash ^= gameConfigVersion.GetHashCode();
			if(mapLevelTemplateId!=null && mapLevelTemplateId.Length!=0)hash^=mapLevelTemplateId.GetHashCode();
			if (initBattleTO != null) hash ^= initBattleTO.GetHashCode();
			hash ^= events.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output) {
			if (result != null) {
				// Field 2 with length-delimited type gives tag byte (2 << 3) | 2 = 18. Every field
				// number here is at most 15, so each tag is one byte, which is the leading 1 in
				// each CalculateSize term.
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(result);
			}
			if (gameConfigVersion!=null) {
				output.WriteTag(3, WireFormat.WireType.LengthDelimited);
				output.WriteString(gameConfigVersion);
			}
			if(mapLevelTemplateId!=null){
				output.WriteTag(4, WireFormat.WireType.LengthDelimited);
				output.WriteString(mapLevelTemplateId);
			}
			if (initBattleTO != null) {
				output.WriteTag(5, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(initBattleTO);
			}
			// The events are written last, after field 5, matching the order used by
			// CalculateSize.
			FieldCodec.WriteTo(output,eventsMeta,events);
		}

		public int CalculateSize() {
			var size = 0;

			if (result != null) {
				size += 1 + CodedOutputStream.ComputeMessageSize(result);
			}
			if (gameConfigVersion != null) {
				size += 1 + CodedOutputStream.ComputeStringSize(gameConfigVersion);
			}
			if(mapLevelTemplateId!=null){
				size+=1+CodedOutputStream.ComputeStringSize(mapLevelTemplateId);
			}
			if (initBattleTO != null) {
				size += 1 + CodedOutputStream.ComputeMessageSize(initBattleTO);
			}
			size += FieldCodec.CalculateSize (eventsMeta,events);

			return size;
		}

		public void MergeFrom(ReqVerifySinglePlayerBattleResult other) {
			if (other == null) {
				return;
			}
			if (other.result != null) {
				if (result == null) {
					result = new snake.model.BattleResultTO();
				}
				result.MergeFrom(other.result);
			}
			// Both strings are overwritten unconditionally, so a null in other clears the value
			// held here.
			gameConfigVersion = other.gameConfigVersion;
			mapLevelTemplateId = other.mapLevelTemplateId;
			// initBattleTO follows the same create-then-merge rule as result, so the existing
			// object is updated in place rather than swapped out.
			if (other.initBattleTO != null) {
				if (initBattleTO == null) {
					initBattleTO = new snake.model.BattleTO();
				}
				initBattleTO.MergeFrom(other.initBattleTO);
			}
			// Events are appended: a source with 3 events merged into a target with 2 leaves 5.
			events.AddRange (other.events);
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				int number = WireFormat.GetTagFieldNumber(tag);
				switch (number) {
				default:
					input.SkipLastField();
					break;
				case 2:
					if (result == null) {
					  result = new snake.model.BattleResultTO();
					}
					input.ReadMessage(result);
					break;
				case 3:
					gameConfigVersion = input.ReadString();
					break;
				case 4:
					    mapLevelTemplateId=input.ReadString();
					    break;
				case 5:
					// Creating the object only when it is absent lets repeated field-5 occurrences
					// accumulate into one BattleTO through ReadMessage.
					if (initBattleTO == null) {
						initBattleTO = new snake.model.BattleTO();
					}
					input.ReadMessage(initBattleTO);
					break;
				case 6:
					// Each decoded event is appended in stream order after any events already
					// held.
					FieldCodec.ReadInto (input,eventsMeta,v=>events.Add(v));
					break;
				}
			}
		}
	}
}
