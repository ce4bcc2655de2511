/*
 * Carries an int premiumAmount (field 1, varint) and two repeated Currency lists, before and after
 * (fields 2 and 3), over protobuf. The lists go through FieldCodec with static FieldMeta
 * descriptors that give field number, wire type and a factory for each decoded Currency, while
 * premiumAmount is written by hand and left out entirely when it is 0. Reading appends to the
 * lists and MergeFrom appends other's entries, so neither clears existing data.
 */
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using snake.game.model;

namespace snake.game.proto
{
	public class ReqBuyRevive : IMessage<ReqBuyRevive>
	{
		public int premiumAmount;
		public static FieldMeta<Currency> currenciesBeforeMeta = new FieldMeta<Currency>(false, 2, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<Currency>(() => new Currency()));
		public List<Currency> currenciesBefore = new List<Currency>();
		public static FieldMeta<Currency> currenciesAfterMeta = new FieldMeta<Currency>(false, 3, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<Currency>(() => new Currency()));
		public List<Currency> currenciesAfter = new List<Currency>();

		public ReqBuyRevive()
		{
		}

		public ReqBuyRevive(ReqBuyRevive other) : this()
		{
			premiumAmount = other.premiumAmount;
			currenciesBefore = Cloner.Clone(other.currenciesBefore);
			currenciesAfter = Cloner.Clone(other.currenciesAfter);
		}

		public ReqBuyRevive Clone()
		{
			return new ReqBuyRevive(this);
		}

		public object CloneMessage()
		{
			return new ReqBuyRevive(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ReqBuyRevive);
		}

		public bool Equals(ReqBuyRevive other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (premiumAmount != other.premiumAmount) return false;
			if (!Comparator.Equals(currenciesBefore, other.currenciesBefore)) return false;
			if (!Comparator.Equals(currenciesAfter, other.currenciesAfter)) return false;
			return true;
		}

		public override int GetHashCode()
		{
			var hash = 1;
			if (premiumAmount != 0) hash ^= premiumAmount.GetHashCode();
			hash ^= currenciesBefore.GetHashCode();
			hash ^= currenciesAfter.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			// Zero is the protobuf default and is not written; a reader that sees no field 1 keeps
			// premiumAmount at 0.
			if (premiumAmount != 0)
			{
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt32(premiumAmount);
			}
			FieldCodec.WriteTo<Currency>(output, currenciesBeforeMeta, currenciesBefore);
			FieldCodec.WriteTo<Currency>(output, currenciesAfterMeta, currenciesAfter);
		}

		public int CalculateSize()
		{
			var size = 0;
			if (premiumAmount != 0)
			{
				// Tag byte plus the varint length: 150 gives 1 + 2 = 3, and a negative amount
				// takes 1 + 10 = 11 because int32 varints are sign-extended to 64 bits.
				size += 1 + CodedOutputStream.ComputeInt32Size(premiumAmount);
			}
			size += FieldCodec.CalculateSize(currenciesBeforeMeta, currenciesBefore);
			size += FieldCodec.CalculateSize(currenciesAfterMeta, currenciesAfter);
			return size;
		}

		public void MergeFrom(ReqBuyRevive other)
		{
			if (other == null)
			{
				return;
			}
			// Copied unconditionally, so a 0 in other overwrites a nonzero amount here.
			premiumAmount = other.premiumAmount;
			currenciesBefore.AddRange(other.currenciesBefore);
			currenciesAfter.AddRange(other.currenciesAfter);
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
					default:
						input.SkipLastField();
						break;
					case 1: 
						premiumAmount = input.ReadInt32();
						break;
					case 2: 
						FieldCodec.ReadInto(input, currenciesBeforeMeta, v => currenciesBefore.Add(v));
						break;
					// ReadInto hands each decoded Currency to the lambda, which appends it to
					// currenciesAfter.
					case 3: 
						FieldCodec.ReadInto(input, currenciesAfterMeta, v => currenciesAfter.Add(v));
						break;
				}
			}
		}
	}
}
