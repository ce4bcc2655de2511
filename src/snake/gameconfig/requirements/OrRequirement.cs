/*
 * Passes when at least one nested Requirement in its list passes. The list is written and read as
 * repeated field 10 through requirementsMeta, whose poly codec carries RequirementFieldReader, so
 * the entries can be any Requirement subclass. The base class drives serialization through
 * WriteSubMessageTo and CalculateSubMessageSize, and here both only delegate to FieldCodec.
 */
using Google.Protobuf;
using protobuf;
using System.Collections.Generic;

namespace snake.gameconfig.requirements
{
	public class OrRequirement : global::snake.gameconfig.requirements.Requirement, IMessage<OrRequirement>, IMessage, System.IEquatable<OrRequirement>, IDeepCloneable<OrRequirement>
	{
		public static FieldMeta<global::snake.gameconfig.requirements.Requirement> requirementsMeta = new FieldMeta<global::snake.gameconfig.requirements.Requirement>(false, 10, WireFormat.WireType.LengthDelimited, new PolyMessageClassCodec<global::snake.gameconfig.requirements.Requirement>(global::snake.gameconfig.requirements.RequirementFieldReader.instance));

		public List<global::snake.gameconfig.requirements.Requirement> requirements = new List<global::snake.gameconfig.requirements.Requirement>();

		public OrRequirement()
		{
		}

		public OrRequirement(OrRequirement other) : this()
		{
			requirements = Cloner.Clone(other.requirements);
		}

		public OrRequirement Clone()
		{
			return new OrRequirement(this);
		}

		public override object CloneMessage()
		{
			return new OrRequirement(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as OrRequirement);
		}

		public bool Equals(OrRequirement other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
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
			return hash ^ requirements.GetHashCode();
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			FieldCodec.WriteTo<global::snake.gameconfig.requirements.Requirement>(output, requirementsMeta, requirements);
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			return size + FieldCodec.CalculateSize<global::snake.gameconfig.requirements.Requirement>(requirementsMeta, requirements);
		}

		public void MergeFrom(OrRequirement other)
		{
			if (other != null)
			{
				// Entries from other are appended after the existing ones, and duplicates are
				// kept.
				requirements.AddRange(other.requirements);
			}
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
				default:
					input.SkipLastField();
					break;
				case 10:
					// Repeated field 10 entries are appended in stream order, and IsValid later
					// checks them in that same order.
					FieldCodec.ReadInto(input, requirementsMeta, delegate(global::snake.gameconfig.requirements.Requirement v)
					{
						requirements.Add(v);
					});
					break;
				}
			}
		}

		public override bool IsValid(GlobalContext globalContext, string templateId = null)
		{
			// Stops at the first entry that passes, so the entries after it are not evaluated. An
			// empty list returns false, the opposite of the static Requirement.IsValid, which
			// returns true for an empty list.
			for (int i = 0; i < requirements.Count; i++)
			{
				global::snake.gameconfig.requirements.Requirement requirement = requirements[i];
				if (requirement.IsValid(globalContext, templateId))
				{
					return true;
				}
			}
			return false;
		}
	}
}
