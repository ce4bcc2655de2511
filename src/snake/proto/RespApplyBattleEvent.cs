/*
 * Holds a repeated bool field, rejected, as protobuf field 1, with reading, writing, sizing,
 * cloning, merging and equality. The static rejectedMeta ties the field number, wire type and bool
 * codec together. WriteTo, CalculateSize and ReadFrom all pass it to FieldCodec, so the three
 * agree on one encoding.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;

namespace snake.proto {


	public class RespApplyBattleEvent : IMessage<RespApplyBattleEvent> {
		public List<bool> rejected = new List<bool>();


		public RespApplyBattleEvent () { }

		public RespApplyBattleEvent (RespApplyBattleEvent other) : this() {
			rejected = Cloner.CloneImmutables(other.rejected);
		}


		public RespApplyBattleEvent Clone () { return new RespApplyBattleEvent(this); }

		public object CloneMessage () { return new RespApplyBattleEvent(this); }


		public override bool Equals(object other) { return Equals(other as RespApplyBattleEvent); }

		public bool Equals(RespApplyBattleEvent other) {
			if (ReferenceEquals(other, null)) return false;
			if (ReferenceEquals(other, this)) return true;

			if (!Comparator.Equals(this.rejected, other.rejected)) return false;

			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			hash ^= rejected.GetHashCode();
			return hash;
		}

public static FieldMeta<bool> rejectedMeta = new FieldMeta<bool>(false, 1, WireFormat.WireType.Varint, new BoolMessageCodec());

		public void WriteTo(CodedOutputStream output) {
			FieldCodec.WriteTo(output, rejectedMeta, this.rejected);
		}

		public int CalculateSize() {
			int size = 0;
			size += FieldCodec.CalculateSize(rejectedMeta, this.rejected);
			return size;
		}

		public void MergeFrom(RespApplyBattleEvent other) {
			if (other == null) {
				return;
			}
			// Appends rather than replaces, so merging a response with two entries into one with
			// three yields five, with this instance's entries first.
			this.rejected.AddRange(other.rejected);
		}

		public void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 1: {
						// Each decoded value is appended. ReadFrom on an instance that already
						// holds entries keeps them and adds the new ones after.
						FieldCodec.ReadInto(input, rejectedMeta, delegate(bool v){ this.rejected.Add(v); });
						break;
					}
				}
			}
		}
	}
}
