/*
 * Carries a currencyBoostId string plus two repeated Currency lists, before and after, as protobuf
 * fields 1, 2 and 3. The list fields are encoded and decoded through FieldCodec using static
 * FieldMeta descriptors shared by all instances, each giving the field number, wire type and a
 * codec that builds a new Currency for each element read. WriteTo and CalculateSize walk the
 * fields in the same order with the same metadata, so the size matches the bytes written.
 */
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using snake.game.model;

namespace snake.game.proto
{
	public class ReqBoostCurrency : IMessage<ReqBoostCurrency>
	{
		public string currencyBoostId;
		/// <summary>
		/// Field number 2, length-delimited; the factory lambda supplies a fresh Currency for each
		/// decoded element.
		/// </summary>
		public static FieldMeta<Currency> currenciesBeforeMeta = new FieldMeta<Currency>(false, 2, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<Currency>(() => new Currency()));
		/// <summary>
		/// Starts as an empty list, and the methods here use it without a null check.
		/// </summary>
		public List<Currency> currenciesBefore = new List<Currency>();
		public static FieldMeta<Currency> currenciesAfterMeta = new FieldMeta<Currency>(false, 3, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<Currency>(() => new Currency()));
		public List<Currency> currenciesAfter = new List<Currency>();

		public ReqBoostCurrency()
		{
		}

		public ReqBoostCurrency(ReqBoostCurrency other) : this()
		{
			currencyBoostId = other.currencyBoostId;
			currenciesBefore = Cloner.Clone(other.currenciesBefore);
			currenciesAfter = Cloner.Clone(other.currenciesAfter);
		}

		public ReqBoostCurrency Clone()
		{
			return new ReqBoostCurrency(this);
		}

		public object CloneMessage()
		{
			return new ReqBoostCurrency(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ReqBoostCurrency);
		}

		public bool Equals(ReqBoostCurrency other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(currencyBoostId, other.currencyBoostId)) return false;
			if (!Comparator.Equals(currenciesBefore, other.currenciesBefore)) return false;
			if (!Comparator.Equals(currenciesAfter, other.currenciesAfter)) return false;
			return true;
		}

		public override int GetHashCode()
		{
			var hash = 1;
			if (currencyBoostId != null && currencyBoostId.Length != 0) hash ^= currencyBoostId.GetHashCode();
			hash ^= currenciesBefore.GetHashCode();
			hash ^= currenciesAfter.GetHashCode();
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			if (currencyBoostId != null)
			{
				output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
				output.WriteString(currencyBoostId);
			}
			FieldCodec.WriteTo<Currency>(output, currenciesBeforeMeta, currenciesBefore);
			FieldCodec.WriteTo<Currency>(output, currenciesAfterMeta, currenciesAfter);
		}

		public int CalculateSize()
		{
			var size = 0;
			if (currencyBoostId != null)
			{
				size += 1 + CodedOutputStream.ComputeStringSize(currencyBoostId);
			}
			// Uses the same meta object as WriteTo, so the counted bytes and the written bytes
			// stay in step.
			size += FieldCodec.CalculateSize(currenciesBeforeMeta, currenciesBefore);
			size += FieldCodec.CalculateSize(currenciesAfterMeta, currenciesAfter);
			return size;
		}

		public void MergeFrom(ReqBoostCurrency other)
		{
			if (other == null)
			{
				return;
			}
			currencyBoostId = other.currencyBoostId;
			// AddRange appends to the entries already here and puts other's Currency objects into
			// this list without copying them.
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
						currencyBoostId = input.ReadString();
						break;
					case 2: 
						// Each occurrence of field 2 goes through ReadInto, whose callback appends
						// decoded elements, so reading into a used instance keeps the old entries.
						FieldCodec.ReadInto(input, currenciesBeforeMeta, v => currenciesBefore.Add(v));
						break;
					case 3: 
						FieldCodec.ReadInto(input, currenciesAfterMeta, v => currenciesAfter.Add(v));
						break;
				}
			}
		}
	}
}
