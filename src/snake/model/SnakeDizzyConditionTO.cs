/*
 * Compares whether a snake is stopped against the template's isDizzy flag. Beyond that check, it
 * only copies, compares, hashes, merges and encodes that template as protobuf field 100.
 */
using System;
using Google.Protobuf;
using protobuf;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model
{
	public class SnakeDizzyConditionTO : BehaviourConditionTO, IMessage<SnakeDizzyConditionTO>, IEquatable<SnakeDizzyConditionTO>, IDeepCloneable<SnakeDizzyConditionTO>
	{
		public SnakeDizzyConditionTemplate template;

		public SnakeDizzyConditionTO()
		{
			
		}
        
		public SnakeDizzyConditionTO(SnakeDizzyConditionTO other): this()
		{
			if (other.template != null)
				template = Cloner.Clone(other.template);
			else
				template = null;
		}

		public override bool ConditionIsMet(BehaviourContext context)
		{
			// An equality, not a plain test: with isDizzy true it holds for a stopped snake, and
			// with isDizzy false it holds for a moving one. A null template throws here.
			return context.snake.isStopped == template.isDizzy;
		}

		public SnakeDizzyConditionTO Clone()
		{
			return new SnakeDizzyConditionTO(this);
		}

		public override object CloneMessage()
		{
			return new SnakeDizzyConditionTO(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as SnakeDizzyConditionTO);
		}

		public bool Equals(SnakeDizzyConditionTO other)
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
			// The hash starts at 1, so an instance without a template hashes to 1.
			if (template != null)
				hash ^= template.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (template != null)
			{
				output.WriteTag(100, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(template);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (template != null)
			{
				// The length-delimited tag for field 100 is 802 and fits in two varint bytes,
				// hence the 2.
				size += 2 + CodedOutputStream.ComputeMessageSize(template);
			}
			return size;
		}

		public void MergeFrom(SnakeDizzyConditionTO other)
		{
			if (other == null)
			{
				return;
			}
			// Keeps the current template when other has none. When this instance has none, it
			// creates an empty one to merge into.
			if (other.template != null)
			{
				if (template == null)
				{
					template = new SnakeDizzyConditionTemplate();
				}
				template.MergeFrom(other.template);
			}
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// Stops when ReadTag returns 0 at the end of input. Any field other than 100 is
			// skipped.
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
							template = new SnakeDizzyConditionTemplate();
						}
						input.ReadMessage(template);
						break;
				}
			}
		}
	}
}
