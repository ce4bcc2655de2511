/*
 * Holds a repeated list of BattleEvent messages, missingEvents, as length-delimited protobuf field
 * 1. The static missingEventsMeta supplies the field number, wire type and a codec built on
 * BattleEventFieldReader.instance. WriteTo, CalculateSize and ReadFrom pass it to FieldCodec, so
 * writing, sizing and reading use one encoding. The copy constructor fills its list through
 * Cloner, while MergeFrom and ReadFrom append to the current list.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using snake.model.events;

namespace snake.proto {


	public class RespStartBattle : IMessage<RespStartBattle> {
		public List<BattleEvent> missingEvents = new List<BattleEvent>();


		public RespStartBattle () { }

		public RespStartBattle (RespStartBattle other) : this() {
			missingEvents = Cloner.Clone(other.missingEvents);
		}


		public RespStartBattle Clone () { return new RespStartBattle(this); }

		public object CloneMessage () { return new RespStartBattle(this); }


		public override bool Equals(object other) { return Equals(other as RespStartBattle); }

		public bool Equals(RespStartBattle other) {
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(other, this)) return true;

			if (!Comparator.Equals(this.missingEvents, other.missingEvents)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			hash ^= missingEvents.GetHashCode();
			return hash;
		}

public static FieldMeta<BattleEvent> missingEventsMeta = new FieldMeta<BattleEvent>(false, 1, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<BattleEvent>(BattleEventFieldReader.instance));

		public void WriteTo(CodedOutputStream output) {
			FieldCodec.WriteTo(output, missingEventsMeta, this.missingEvents);
		}

		public int CalculateSize() {
			int size = 0;
			size += FieldCodec.CalculateSize(missingEventsMeta, this.missingEvents);
			return size;
		}

		public void MergeFrom(RespStartBattle other) {
			if (other == null) {
				return;
			}
			// Appends by reference, so after merging both instances hold the same event objects,
			// and a list of 2 merged with 3 has 5.
			this.missingEvents.AddRange(other.missingEvents);
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						// Each decoded event is added after any already present, so a reused
						// instance accumulates events across reads.
						FieldCodec.ReadInto(input, missingEventsMeta, delegate(BattleEvent v){ this.missingEvents.Add(v); });
						break;
					}
				}
			}
		}
	}
}
