/*
 * Inverts one nested Requirement. The nested entry is written as a length-delimited message in
 * field 10, wrapped in a PolyMessageBuilder that carries RequirementFieldReader, and ReadFrom
 * rebuilds it the same way, so the inner object can be any Requirement subclass. Putting an
 * OrRequirement or another NotRequirement inside builds compound conditions.
 */
using Google.Protobuf;
using protobuf;

namespace snake.gameconfig.requirements
{
	public class NotRequirement : global::snake.gameconfig.requirements.Requirement, IMessage<NotRequirement>, IMessage, System.IEquatable<NotRequirement>, IDeepCloneable<NotRequirement>
	{
		public global::snake.gameconfig.requirements.Requirement requirement;

		public NotRequirement()
		{
		}

		public NotRequirement(NotRequirement other) : this()
		{
			// A null inner requirement stays null and is never passed to Cloner.Clone.
			if (other.requirement != null)
			{
				requirement = Cloner.Clone(other.requirement);
			}
			else
			{
				requirement = null;
			}
		}

		public NotRequirement Clone()
		{
			return new NotRequirement(this);
		}

		public override object CloneMessage()
		{
			return new NotRequirement(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as NotRequirement);
		}

		public bool Equals(NotRequirement other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(requirement, other.requirement))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
			if (requirement != null)
			{
				hash ^= requirement.GetHashCode();
			}
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (requirement != null)
			{
				output.WriteTag(10, WireFormat.WireType.LengthDelimited);
				// The PolyMessageBuilder wrapper lets the inner entry be written along with its
				// subtype; CalculateSubMessageSize builds the same wrapper so that both sizes
				// agree.
				output.WriteMessage(new PolyMessageBuilder<global::snake.gameconfig.requirements.Requirement>(requirement, global::snake.gameconfig.requirements.RequirementFieldReader.instance));
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (requirement != null)
			{
				size += CodedOutputStream.ComputeTagSize(10) + CodedOutputStream.ComputeMessageSize(new PolyMessageBuilder<global::snake.gameconfig.requirements.Requirement>(requirement, global::snake.gameconfig.requirements.RequirementFieldReader.instance));
			}
			return size;
		}

		public void MergeFrom(NotRequirement other)
		{
			// A null inner requirement in other leaves the current one in place instead of
			// clearing it; a present one replaces the current one rather than merging into it.
			if (other != null && other.requirement != null)
			{
				requirement = Cloner.Clone(other.requirement);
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
				{
					PolyMessageBuilder<global::snake.gameconfig.requirements.Requirement> polyMessageBuilder = new PolyMessageBuilder<global::snake.gameconfig.requirements.Requirement>(global::snake.gameconfig.requirements.RequirementFieldReader.instance);
					input.ReadMessage(polyMessageBuilder);
					// A later field 10 in the same stream replaces an earlier one, so only the
					// last is kept.
					requirement = polyMessageBuilder.GetMessage();
					break;
				}
				}
			}
		}

		public override bool IsValid(GlobalContext globalContext, string templateId = null)
		{
			if (requirement == null)
			{
				// With no inner requirement, the negation passes.
				return true;
			}
			// templateId is passed through so that a negated hero gate checks the same hero. An
			// inner _UnknownRequirement always returns false, so its negation returns true.
			return !requirement.IsValid(globalContext, templateId);
		}
	}
}
