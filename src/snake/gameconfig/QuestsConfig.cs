/*
 * Holds the quest-period settings as a protobuf message: an Int32 count in field 1, repeated
 * strings in field 2 and an Int32 hour count in field 3. WriteTo and CalculateSize visit the same
 * fields in the same order with the same zero tests, so the reported size matches the bytes
 * written. ReadFrom reverses them and accepts the fields in any order. The copy constructor backs
 * both Clone methods.
 */
using Google.Protobuf;
using protobuf;
using System.Collections.Generic;

namespace snake.gameconfig
{
	public class QuestsConfig : IMessage<QuestsConfig>, IMessage, System.IEquatable<QuestsConfig>, IDeepCloneable<QuestsConfig>
	{
		/// <summary>
		/// Shared descriptor for field 2, used by WriteTo, CalculateSize and ReadFrom; its number
		/// must stay 2 to match the switch in ReadFrom.
		/// </summary>
		public static FieldMeta<string> requiredQuestsMeta = new FieldMeta<string>(false, 2, WireFormat.WireType.LengthDelimited, new StringMessageCodec());

		public int totalNumberOfQuestsPerPeriod;

		public int hoursBetweenQuestsReset;

		public List<string> requiredQuests = new List<string>();

		public QuestsConfig()
		{
		}

		public QuestsConfig(QuestsConfig other) : this()
		{
			totalNumberOfQuestsPerPeriod = other.totalNumberOfQuestsPerPeriod;
			requiredQuests = Cloner.CloneImmutables(other.requiredQuests);
			hoursBetweenQuestsReset = other.hoursBetweenQuestsReset;
		}

		public QuestsConfig Clone()
		{
			return new QuestsConfig(this);
		}

		public object CloneMessage()
		{
			return new QuestsConfig(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as QuestsConfig);
		}

		public bool Equals(QuestsConfig other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			if (totalNumberOfQuestsPerPeriod != other.totalNumberOfQuestsPerPeriod)
			{
				return false;
			}
			if (!Comparator.Equals(requiredQuests, other.requiredQuests))
			{
				return false;
			}
			if (hoursBetweenQuestsReset != other.hoursBetweenQuestsReset)
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
			if (totalNumberOfQuestsPerPeriod != 0)
			{
				hash ^= totalNumberOfQuestsPerPeriod.GetHashCode();
			}
			hash ^= Comparator.GetHashCode(requiredQuests);
			if (hoursBetweenQuestsReset != 0)
			{
				hash ^= hoursBetweenQuestsReset.GetHashCode();
			}
			return hash;
		}

		public void WriteTo(CodedOutputStream output)
		{
			// A zero count is not written at all; a reader that finds no field 1 keeps the default
			// 0, so the value still round-trips.
			if (totalNumberOfQuestsPerPeriod != 0)
			{
				output.WriteTag(1, WireFormat.WireType.Varint);
				output.WriteInt32(totalNumberOfQuestsPerPeriod);
			}
			FieldCodec.WriteTo(output, requiredQuestsMeta, requiredQuests);
			if (hoursBetweenQuestsReset != 0)
			{
				output.WriteTag(3, WireFormat.WireType.Varint);
				output.WriteInt32(hoursBetweenQuestsReset);
			}
		}

		public int CalculateSize()
		{
			int size = 0;
			if (totalNumberOfQuestsPerPeriod != 0)
			{
				// Example: a count of 5 costs 1 tag byte plus 1 varint byte, so 2 bytes.
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(totalNumberOfQuestsPerPeriod);
			}
			size += FieldCodec.CalculateSize(requiredQuestsMeta, requiredQuests);
			if (hoursBetweenQuestsReset != 0)
			{
				size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeInt32Size(hoursBetweenQuestsReset);
			}
			return size;
		}

		public void MergeFrom(QuestsConfig other)
		{
			if (other != null)
			{
				// Scalars are overwritten by other's values, while quest names are appended, so
				// merging the same message twice repeats its entries.
				totalNumberOfQuestsPerPeriod = other.totalNumberOfQuestsPerPeriod;
				requiredQuests.AddRange(other.requiredQuests);
				hoursBetweenQuestsReset = other.hoursBetweenQuestsReset;
			}
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// ReadTag returns 0 at the end of input, which ends the loop; unknown field numbers
			// are skipped so that unexpected data still parses.
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
				default:
					input.SkipLastField();
					break;
				case 1:
					totalNumberOfQuestsPerPeriod = input.ReadInt32();
					break;
				case 2:
					// Each decoded string is appended, so reading into a non-empty instance adds
					// to the existing entries instead of replacing them.
					FieldCodec.ReadInto(input, requiredQuestsMeta, delegate(string v)
					{
						requiredQuests.Add(v);
					});
					break;
				case 3:
					hoursBetweenQuestsReset = input.ReadInt32();
					break;
				}
			}
		}
	}
}
