/*
 * Holds a sequence id, a range flag and min and max bounds, and reads and writes them in protobuf
 * binary form as varint fields 1 to 4. WriteTo and CalculateSize both skip fields left at 0 or
 * false, so they must stay in step for the computed size to match the bytes written.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;

namespace snake.model
{
	public class RandomCallTO : IMessage<RandomCallTO>, IMessage, IEquatable<RandomCallTO>, IDeepCloneable<RandomCallTO>
	{
		public int seqId;
		public bool inRange;
		public int min;
		public int max;
		public RandomCallTO()
		{
		}
		/// <summary>
		/// Copies all four primitive fields; Clone and CloneMessage both build on this.
		/// </summary>
		public RandomCallTO(RandomCallTO other) : this()
		{
			seqId = other.seqId;
			inRange = other.inRange;
			min = other.min;
			max = other.max;
		}
		public RandomCallTO Clone()
		{
			return new RandomCallTO(this);
		}
		public object CloneMessage()
		{
			return new RandomCallTO(this);
		}
		public override bool Equals(object other)
		{
			return Equals(other as RandomCallTO);
		}
		public bool Equals(RandomCallTO other)
		{
			// Null is never equal, and the same reference is equal without comparing fields.
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (seqId != other.seqId) return false;
			if (inRange != other.inRange) return false;
			if (min != other.min) return false;
			if (max != other.max) return false;
			return true;
		}
		public override int GetHashCode()
		{
			// XORs each non-default field into 1, and an int hashes to itself, so min = 3 with max
			// = 3 cancels back to 1.
			int hash = 1;
			if (seqId != 0) hash ^= seqId.GetHashCode();
			if (inRange != false) hash ^= inRange.GetHashCode();
			if (min != 0) hash ^= min.GetHashCode();
			if (max != 0) hash ^= max.GetHashCode();
			return hash;
		}
		public void WriteTo(CodedOutputStream output)
		{
			if (seqId != 0) {
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteInt32(seqId);
			}
			if (inRange != false) {
				output.WriteTag(2, WireFormat.WireType.Varint);
				output.WriteBool(inRange);
			}
			if (min != 0) {
				output.WriteTag(3, WireFormat.WireType.Varint);
				output.WriteInt32(min);
			}
			if (max != 0) {
				output.WriteTag(4, WireFormat.WireType.Varint);
				output.WriteInt32(max);
			}
		}
		public int CalculateSize()
		{
			// Each tag takes one byte because field numbers 1 to 4 with varint type stay below
			// 128; seqId = 5 gives 1 + 1 = 2 bytes.
			int size = 0;
			if (seqId != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(seqId);
			}
			if (inRange != false) {
				size += 1 + CodedOutputStream.ComputeBoolSize(inRange);
			}
			if (min != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(min);
			}
			if (max != 0) {
				size += 1 + CodedOutputStream.ComputeInt32Size(max);
			}
			return size;
		}
		public void MergeFrom(RandomCallTO other)
		{
			if (other == null) {
				return;
			}
			// Overwrites every field, even with 0 or false from the other message.
			seqId = other.seqId;
			inRange = other.inRange;
			min = other.min;
			max = other.max;
		}
		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// A tag of 0 ends the loop; unknown fields are skipped, and a repeated field keeps its
			// last value.
			while ((tag = input.ReadTag()) != 0)
			{
			switch(WireFormat.GetTagFieldNumber(tag))
			{
				default:
					input.SkipLastField();
				break;
				case 1: {
					seqId = input.ReadInt32();
					break;
				}
				case 2: {
					inRange = input.ReadBool();
					break;
				}
				case 3: {
					min = input.ReadInt32();
					break;
				}
				case 4: {
					max = input.ReadInt32();
					break;
				}
			}
			}
		}
	}
}
