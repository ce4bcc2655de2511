/*
 * Tests whether the snake has fewer heroes than the template's length. Beyond that check, it only
 * copies, compares, hashes, merges and encodes that template as protobuf field 100.
 */
using System;
using System.Linq;
using Google.Protobuf;
using protobuf;
using snake.gameconfig.behaviours;

namespace snake.model
{
	public class SnakeLengthIsLessThanConditionTO : BehaviourConditionTO, IMessage<SnakeLengthIsLessThanConditionTO>, IEquatable<SnakeLengthIsLessThanConditionTO>, IDeepCloneable<SnakeLengthIsLessThanConditionTO>
	{
		public SnakeLengthIsLessThanConditionTemplate template;

		public SnakeLengthIsLessThanConditionTO()
		{
			
		}

		public SnakeLengthIsLessThanConditionTO(SnakeLengthIsLessThanConditionTO other): this()
		{
			if (other.template != null)
				template = Cloner.Clone(other.template);
			else
				template = null;
		}

		public override bool ConditionIsMet(BehaviourContext context)
		{
			// Strict comparison on the hero count: with length 3, a snake of 2 heroes passes and
			// one of 3 does not. A length of 0 or less never passes. The template must be set.
			return context.snake.heroes.Count < template.length;
		}

		public SnakeLengthIsLessThanConditionTO Clone()
		{
			return new SnakeLengthIsLessThanConditionTO(this);
		}

		public override object CloneMessage()
		{
			return new SnakeLengthIsLessThanConditionTO(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as SnakeLengthIsLessThanConditionTO);
		}

		public bool Equals(SnakeLengthIsLessThanConditionTO other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			if (!Comparator.Equals(template, other.template)) return false;
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
			// Only the template contributes. The hash starts at 1, so an instance without a
			// template hashes to 1.
			if (template != null)
				hash ^= template.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (template != null)
			{
				// Written only when a template is present. An instance without one encodes as zero
				// bytes, which matches CalculateSubMessageSize.
				output.WriteTag(100, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(template);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (template != null)
			{
				size += 2 + CodedOutputStream.ComputeMessageSize(template);
			}
			return size;
		}

		public void MergeFrom(SnakeLengthIsLessThanConditionTO other)
		{
			if (other == null)
			{
				return;
			}
			if (other.template != null)
			{
				if (template == null)
				{
					template = new SnakeLengthIsLessThanConditionTemplate();
				}
				template.MergeFrom(other.template);
			}
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// Unknown fields are skipped rather than failing the read. Field 100 is read into any
			// existing template instead of replacing it.
			while ((tag = input.ReadTag()) != 0)
			{
				int fieldNumber = WireFormat.GetTagFieldNumber(tag);
				switch (fieldNumber)
				{
					default:
						input.SkipLastField();
						break;
					case 100:
						if (template == null)
						{
							template = new SnakeLengthIsLessThanConditionTemplate();
						}
						input.ReadMessage(template);
						break;
				}
			}
		}
	}
}
