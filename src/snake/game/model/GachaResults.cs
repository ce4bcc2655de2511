/*
 * Holds the result of a gacha draw as three repeated protobuf fields (currency messages, icon
 * strings and newly unlocked hero strings) and converts it to and from the wire format. Each
 * static FieldMeta pairs a field number and wire type with a codec. WriteTo, CalculateSize and
 * ReadFrom each pass the same meta and list to FieldCodec, so all three must change together when
 * a field is added. Equality, copying and merging all work list by list.
 */
using Google.Protobuf;
using protobuf;
using System;
using System.Collections.Generic;

namespace snake.game.model
{
	public class GachaResults : IMessage<GachaResults>, IMessage, IEquatable<GachaResults>, IDeepCloneable<GachaResults>
	{
		/// <summary>
		/// Field 1 is length-delimited, and each element is decoded into a fresh Currency built by
		/// the factory lambda.
		/// </summary>
		public static FieldMeta<Currency> currenciesMeta = new FieldMeta<Currency>(false, 1, WireFormat.WireType.LengthDelimited, new MessageClassCodec<Currency>(() => new Currency()));

		public static FieldMeta<string> iconsMeta = new FieldMeta<string>(false, 2, WireFormat.WireType.LengthDelimited, new StringMessageCodec());

		public static FieldMeta<string> newlyUnlockedHeroesMeta = new FieldMeta<string>(false, 3, WireFormat.WireType.LengthDelimited, new StringMessageCodec());

		/// <summary>
		/// The lists start empty, not null, so the other members use them without null checks.
		/// </summary>
		public List<Currency> currencies = new List<Currency>();

		public List<string> icons = new List<string>();

		public List<string> newlyUnlockedHeroes = new List<string>();

		public GachaResults()
		{
		}

		public GachaResults(GachaResults other) : this()
		{
			// Currency elements are messages and go through Cloner.Clone, while the string lists
			// use CloneImmutables; other must not be null.
			currencies = Cloner.Clone(other.currencies);
			icons = Cloner.CloneImmutables(other.icons);
			newlyUnlockedHeroes = Cloner.CloneImmutables(other.newlyUnlockedHeroes);
		}

		public GachaResults Clone()
		{
			return new GachaResults(this);
		}

		public object CloneMessage()
		{
			return new GachaResults(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as GachaResults);
		}

		public bool Equals(GachaResults other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(currencies, other.currencies))
			{
				return false;
			}
			if (!Comparator.Equals(icons, other.icons))
			{
				return false;
			}
			if (!Comparator.Equals(newlyUnlockedHeroes, other.newlyUnlockedHeroes))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
			hash ^= currencies.GetHashCode();
			hash ^= icons.GetHashCode();
			return hash ^ newlyUnlockedHeroes.GetHashCode();
		}

		public void WriteTo(CodedOutputStream output)
		{
			FieldCodec.WriteTo(output, currenciesMeta, currencies);
			FieldCodec.WriteTo(output, iconsMeta, icons);
			FieldCodec.WriteTo(output, newlyUnlockedHeroesMeta, newlyUnlockedHeroes);
		}

		public int CalculateSize()
		{
			int size = 0;
			size += FieldCodec.CalculateSize(currenciesMeta, currencies);
			size += FieldCodec.CalculateSize(iconsMeta, icons);
			return size + FieldCodec.CalculateSize(newlyUnlockedHeroesMeta, newlyUnlockedHeroes);
		}

		/// <summary>
		/// Appends instead of replacing, as repeated protobuf fields merge; Currency objects from
		/// other are added by reference, so later changes to them show in both instances.
		/// </summary>
		public void MergeFrom(GachaResults other)
		{
			if (other != null)
			{
				currencies.AddRange(other.currencies);
				icons.AddRange(other.icons);
				newlyUnlockedHeroes.AddRange(other.newlyUnlockedHeroes);
			}
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at the end of input, which ends the loop; the lists are only
			// appended to, so reading into a non-empty instance keeps its earlier entries.
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
				// Unknown field numbers are skipped so that data carrying extra fields still
				// parses.
				default:
					input.SkipLastField();
					break;
				case 1:
				{
					FieldCodec.ReadInto(input, currenciesMeta, delegate(Currency v)
					{
						currencies.Add(v);
					});
					break;
				}
				case 2:
				{
					FieldCodec.ReadInto(input, iconsMeta, delegate(string v)
					{
						icons.Add(v);
					});
					break;
				}
				case 3:
				{
					FieldCodec.ReadInto(input, newlyUnlockedHeroesMeta, delegate(string v)
					{
						newlyUnlockedHeroes.Add(v);
					});
					break;
				}
				}
			}
		}
	}
}
