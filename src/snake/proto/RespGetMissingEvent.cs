/*
 * Holds a repeated list of BattleEvent messages as length-delimited protobuf field 1. The static
 * battleEventMeta pairs the field number and wire type with a codec built on
 * BattleEventFieldReader.instance. WriteTo, CalculateSize and ReadFrom all go through FieldCodec
 * with it, so they share one encoding of each event. MergeFrom and ReadFrom both append to the
 * existing list rather than replacing it.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using snake.model.events;

namespace snake.proto {


	public class RespGetMissingEvent : IMessage<RespGetMissingEvent> {
		/// <summary>
		/// Order is kept: entries are handed to FieldCodec in list order, and ReadFrom appends them
		/// in the order they arrive.
		/// </summary>
		public List<BattleEvent> battleEvent = new List<BattleEvent>();


		public RespGetMissingEvent () { }

		public RespGetMissingEvent (RespGetMissingEvent other) : this() {
			battleEvent = Cloner.Clone(other.battleEvent);
		}


		public RespGetMissingEvent Clone () { return new RespGetMissingEvent(this); }

		public object CloneMessage () { return new RespGetMissingEvent(this); }


		public override bool Equals(object other) { return Equals(other as RespGetMissingEvent); }

		public bool Equals(RespGetMissingEvent other) {
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(other, this)) return true;

			if (!Comparator.Equals(this.battleEvent, other.battleEvent)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			hash ^= battleEvent.GetHashCode();
			return hash;
		}

public static FieldMeta<BattleEvent> battleEventMeta = new FieldMeta<BattleEvent>(false, 1, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<BattleEvent>(BattleEventFieldReader.instance));

		public void WriteTo(CodedOutputStream output) {
			FieldCodec.WriteTo(output, battleEventMeta, this.battleEvent);
		}

		public int CalculateSize() {
			int size = 0;
			size += FieldCodec.CalculateSize(battleEventMeta, this.battleEvent);
			return size;
		}

		public void MergeFrom(RespGetMissingEvent other) {
			if (other == null) {
				return;
			}
			// The other list's entries are added by reference, so both instances then hold the
			// same event objects.
			this.battleEvent.AddRange(other.battleEvent);
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						FieldCodec.ReadInto(input, battleEventMeta, delegate(BattleEvent v){ this.battleEvent.Add(v); });
						break;
					}
				}
			}
		}
	}
}
