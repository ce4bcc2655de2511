/*
 * Describes one rank-level step as a protobuf message: the rankLevel string in field 1, cost,
 * piecesRequired and xpReward as Int32s in fields 2 to 4, and a list of Requirement entries in
 * field 10. The entries go through requirementsMeta, whose poly codec carries
 * RequirementFieldReader, so each entry can be any Requirement subclass. The copy constructor
 * feeds Clone and CloneMessage. ReadFrom accepts the fields in any order and skips unknown ones.
 * The static Requirement.IsValid takes such a list and passes only if every entry passes.
 */
using Google.Protobuf;
using protobuf;
using System.Collections.Generic;

namespace snake.gameconfig
{
	public class RankLevelUpMatrix : IMessage<RankLevelUpMatrix>, IMessage, System.IEquatable<RankLevelUpMatrix>, IDeepCloneable<RankLevelUpMatrix>
	{
		/// <summary>
		/// Descriptor for repeated field 10; the number must match the case in ReadFrom.
		/// </summary>
		public static FieldMeta<global::snake.gameconfig.requirements.Requirement> requirementsMeta = new FieldMeta<global::snake.gameconfig.requirements.Requirement>(false, 10, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<global::snake.gameconfig.requirements.Requirement>(global::snake.gameconfig.requirements.RequirementFieldReader.instance));

		public List<global::snake.gameconfig.requirements.Requirement> requirements = new List<global::snake.gameconfig.requirements.Requirement>();

		public string rankLevel;

		public int cost;

		public int piecesRequired;

		public int xpReward;

		public RankLevelUpMatrix()
		{
		}

		public RankLevelUpMatrix(RankLevelUpMatrix other) : this()
		{
			rankLevel = other.rankLevel;
			cost = other.cost;
			piecesRequired = other.piecesRequired;
			xpReward = other.xpReward;
			// The scalars and the immutable string are assigned directly; only the requirements
			// list goes through Cloner.Clone.
			requirements = Cloner.Clone(other.requirements);
		}

		public RankLevelUpMatrix Clone()
		{
			return new RankLevelUpMatrix(this);
		}

		public object CloneMessage()
		{
			return new RankLevelUpMatrix(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as RankLevelUpMatrix);
		}

		public bool Equals(RankLevelUpMatrix other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(rankLevel, other.rankLevel))
			{
				return false;
			}
			if (cost != other.cost)
			{
				return false;
			}
			if (piecesRequired != other.piecesRequired)
			{
				return false;
			}
			if (xpReward != other.xpReward)
			{
				return false;
			}
			if (!Comparator.Equals(requirements, other.requirements))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
			// Null and empty names both leave the hash unchanged.
			if (rankLevel != null && rankLevel.Length != 0)
			{
				hash ^= rankLevel.GetHashCode();
			}
			if (cost != 0)
			{
				hash ^= cost.GetHashCode();
			}
			if (piecesRequired != 0)
			{
				hash ^= piecesRequired.GetHashCode();
			}
			if (xpReward != 0)
			{
				hash ^= xpReward.GetHashCode();
			}
			return hash ^ requirements.GetHashCode();
		}

		public void WriteTo(CodedOutputStream output)
		{
			// Unlike the numeric fields, an empty string is still written; only null is left out,
			// and CalculateSize uses the same test.
			if (rankLevel != null)
			{
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(rankLevel);
			}
			if (cost != 0)
			{
				output.WriteTag(2, WireFormat.WireType.Varint);
				output.WriteInt32(cost);
			}
			if (piecesRequired != 0)
			{
				output.WriteTag(3, WireFormat.WireType.Varint);
				output.WriteInt32(piecesRequired);
			}
			if (xpReward != 0)
			{
				output.WriteTag(4, WireFormat.WireType.Varint);
				output.WriteInt32(xpReward);
			}
			FieldCodec.WriteTo(output, requirementsMeta, requirements);
		}

		public int CalculateSize()
		{
			int size = 0;
			if (rankLevel != null)
			{
				// Example: a three-character ASCII rankLevel costs 1 tag byte plus 1 length byte
				// plus 3 bytes, so 5 bytes.
				size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeStringSize(rankLevel);
			}
			if (cost != 0)
			{
				size += CodedOutputStream.ComputeTagSize(2) + CodedOutputStream.ComputeInt32Size(cost);
			}
			if (piecesRequired != 0)
			{
				size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeInt32Size(piecesRequired);
			}
			if (xpReward != 0)
			{
				size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeInt32Size(xpReward);
			}
			// The requirements are sized last, matching their position at the end of WriteTo.
			return size + FieldCodec.CalculateSize(requirementsMeta, requirements);
		}

		public void MergeFrom(RankLevelUpMatrix other)
		{
			if (other != null)
			{
				// Scalars and rankLevel are replaced even by zero or null values from other;
				// requirements are appended.
				rankLevel = other.rankLevel;
				cost = other.cost;
				piecesRequired = other.piecesRequired;
				xpReward = other.xpReward;
				requirements.AddRange(other.requirements);
			}
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				// Field numbers 5 to 9 have no case and are skipped like any other unknown field.
				switch (WireFormat.GetTagFieldNumber(tag))
				{
				default:
					input.SkipLastField();
					break;
				case 1:
					rankLevel = input.ReadString();
					break;
				case 2:
					cost = input.ReadInt32();
					break;
				case 3:
					piecesRequired = input.ReadInt32();
					break;
				case 4:
					xpReward = input.ReadInt32();
					break;
				case 10:
					// Each decoded entry is appended in stream order, so the list keeps the order
					// in which it was written.
					FieldCodec.ReadInto(input, requirementsMeta, delegate(global::snake.gameconfig.requirements.Requirement v)
					{
						requirements.Add(v);
					});
					break;
				}
			}
		}
	}
}
