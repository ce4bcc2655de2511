/*
 * Carries three strings, two integers and two lists of nested messages as a protobuf message.
 * WriteTo, CalculateSize and ReadFrom share field numbers 1 to 7. The lists are written, sized and
 * read only through the static currenciesMeta and requirementsMeta with protobuf.FieldCodec, so
 * their numbers 5 and 7 are set in those definitions. Equals compares all seven fields, and Clone,
 * the copy constructor and MergeFrom copy or combine them.
 */
using Google.Protobuf;
using protobuf;
using snake.game.model;
using snake.gameconfig.requirements;
using System;
using System.Collections.Generic;

namespace snake.gameconfig.iap
{
	public class BundleProduct : IMessage<BundleProduct>, IEquatable<BundleProduct>, IDeepCloneable<BundleProduct>
	{
		public string iapId;

		public string name;

		public int usdPrice;

		public string gachaId;

		public List<Currency> currencies = new List<Currency>();

		public int expireInHours;

		public List<Requirement> requirements = new List<Requirement>();

		/// <summary>
		/// Field 5 holds length-delimited Currency messages, and each new element comes from the
		/// delegate that returns new Currency().
		/// </summary>
		public static FieldMeta<Currency> currenciesMeta = new FieldMeta<Currency>(false, 5, WireFormat.WireType.LengthDelimited, new MessageClassCodec<Currency>(delegate
		{
			return new Currency();
		}));

		/// <summary>
		/// Field 7 elements are produced through RequirementFieldReader.instance rather than
		/// through a fixed factory like the one used for currencies.
		/// </summary>
		public static FieldMeta<Requirement> requirementsMeta = new FieldMeta<Requirement>(false, 7, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<Requirement>(RequirementFieldReader.instance));

		public BundleProduct()
		{
		}

		/// <summary>
		/// Lists are copied through protobuf.Cloner.Clone, not the CloneImmutables used for the
		/// string lists in HeroTemplate, while scalars and strings are assigned directly. other
		/// must not be null.
		/// </summary>
		public BundleProduct(BundleProduct other)
			: this()
		{
			iapId = other.iapId;
			name = other.name;
			usdPrice = other.usdPrice;
			gachaId = other.gachaId;
			currencies = protobuf.Cloner.Clone(other.currencies);
			expireInHours = other.expireInHours;
			requirements = protobuf.Cloner.Clone(other.requirements);
		}

		public BundleProduct Clone()
		{
			return new BundleProduct(this);
		}

		public object CloneMessage()
		{
			return new BundleProduct(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as BundleProduct);
		}

		public bool Equals(BundleProduct other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			if (!protobuf.Comparator.Equals(iapId, other.iapId))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(name, other.name))
			{
				return false;
			}
			if (usdPrice != other.usdPrice)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(gachaId, other.gachaId))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(currencies, other.currencies))
			{
				return false;
			}
			if (expireInHours != other.expireInHours)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(requirements, other.requirements))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int num = 1;
			if (iapId != null && iapId.Length != 0)
			{
				num ^= iapId.GetHashCode();
			}
			if (name != null && name.Length != 0)
			{
				num ^= name.GetHashCode();
			}
			if (usdPrice != 0)
			{
				num ^= usdPrice.GetHashCode();
			}
			if (gachaId != null && gachaId.Length != 0)
			{
				num ^= gachaId.GetHashCode();
			}
			num ^= currencies.GetHashCode();
			if (expireInHours != 0)
			{
				num ^= expireInHours.GetHashCode();
			}
			num ^= requirements.GetHashCode();
			return num;
		}

		/// <summary>
		/// Fields go out in number order 1 to 7, with both lists written by protobuf.FieldCodec at
		/// 5 and 7. Strings are skipped only when null, and integers only when 0.
		/// </summary>
		public void WriteTo(CodedOutputStream output)
		{
			if (iapId != null)
			{
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(iapId);
			}
			if (name != null)
			{
				output.WriteTag(2, WireFormat.WireType.LengthDelimited);
				output.WriteString(name);
			}
			if (usdPrice != 0)
			{
				output.WriteTag(3, WireFormat.WireType.Varint);
				output.WriteInt32(usdPrice);
			}
			if (gachaId != null)
			{
				output.WriteTag(4, WireFormat.WireType.LengthDelimited);
				output.WriteString(gachaId);
			}
			protobuf.FieldCodec.WriteTo(output, currenciesMeta, currencies);
			if (expireInHours != 0)
			{
				output.WriteTag(6, WireFormat.WireType.Varint);
				output.WriteInt32(expireInHours);
			}
			protobuf.FieldCodec.WriteTo(output, requirementsMeta, requirements);
		}

		/// <summary>
		/// All seven field numbers are under 16, so each tag costs one byte; the total must stay
		/// equal to what WriteTo emits.
		/// </summary>
		public int CalculateSize()
		{
			int num = 0;
			if (iapId != null)
			{
				num += 1 + CodedOutputStream.ComputeStringSize(iapId);
			}
			if (name != null)
			{
				num += 1 + CodedOutputStream.ComputeStringSize(name);
			}
			if (usdPrice != 0)
			{
				num += 1 + CodedOutputStream.ComputeInt32Size(usdPrice);
			}
			if (gachaId != null)
			{
				num += 1 + CodedOutputStream.ComputeStringSize(gachaId);
			}
			num += protobuf.FieldCodec.CalculateSize(currenciesMeta, currencies);
			if (expireInHours != 0)
			{
				num += 1 + CodedOutputStream.ComputeInt32Size(expireInHours);
			}
			num += protobuf.FieldCodec.CalculateSize(requirementsMeta, requirements);
			return num;
		}

		/// <summary>
		/// Scalars and strings are replaced outright, even by null or 0, while currencies and
		/// requirements are appended. Merging a bundle with one currency into one that already has
		/// two leaves three.
		/// </summary>
		public void MergeFrom(BundleProduct other)
		{
			if (other != null)
			{
				iapId = other.iapId;
				name = other.name;
				usdPrice = other.usdPrice;
				gachaId = other.gachaId;
				currencies.AddRange(other.currencies);
				expireInHours = other.expireInHours;
				requirements.AddRange(other.requirements);
			}
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint num;
			// Stops when ReadTag returns 0 and skips unknown numbers. Later scalars win, and each
			// list element is appended to what the list already holds.
			while ((num = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(num))
				{
				default:
					input.SkipLastField();
					break;
				case 1:
					iapId = input.ReadString();
					break;
				case 2:
					name = input.ReadString();
					break;
				case 3:
					usdPrice = input.ReadInt32();
					break;
				case 4:
					gachaId = input.ReadString();
					break;
				case 5:
					protobuf.FieldCodec.ReadInto(input, currenciesMeta, delegate(Currency v)
					{
						currencies.Add(v);
					});
					break;
				case 6:
					expireInHours = input.ReadInt32();
					break;
				case 7:
					protobuf.FieldCodec.ReadInto(input, requirementsMeta, delegate(Requirement v)
					{
						requirements.Add(v);
					});
					break;
				}
			}
		}
	}
}
