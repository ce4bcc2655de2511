/*
 * Reports whether the snake's leader hero has its isCollided behaviour flag set. The rule's
 * template is carried through copying, equality, hashing, merging and protobuf encoding as field
 * 100.
 */
using System;
using Google.Protobuf;
using protobuf;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model
{
	public class SnakeHasRecentlyCollidedConditionTO : BehaviourConditionTO, IMessage<SnakeHasRecentlyCollidedConditionTO>, IEquatable<SnakeHasRecentlyCollidedConditionTO>, IDeepCloneable<SnakeHasRecentlyCollidedConditionTO>
	{
		public SnakeHasRecentlyCollidedConditionTemplate template;

		public SnakeHasRecentlyCollidedConditionTO()
		{
			
		}
        
		public SnakeHasRecentlyCollidedConditionTO(SnakeHasRecentlyCollidedConditionTO other): this()
		{
			// Leaves template null when other's is null. Otherwise it takes the result of
			// Cloner.Clone.
			if (other.template != null)
				template = Cloner.Clone(other.template);
			else
				template = null;
		}

		public override bool ConditionIsMet(BehaviourContext context)
		{
			// The answer comes from the leader's behaviourState read at call time. Nothing is
			// stored in this instance between calls.
			HeroTO leader = context.snake.GetSnakeLeader();
			return leader.behaviourState.isCollided;
		}

		public SnakeHasRecentlyCollidedConditionTO Clone()
		{
			return new SnakeHasRecentlyCollidedConditionTO(this);
		}

		public override object CloneMessage()
		{
			return new SnakeHasRecentlyCollidedConditionTO(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as SnakeHasRecentlyCollidedConditionTO);
		}

		public bool Equals(SnakeHasRecentlyCollidedConditionTO other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			// Instances match when Comparator.Equals accepts both templates. A null other is never
			// equal.
			if (!Comparator.Equals(template, other.template)) return false;
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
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
				// 2 bytes for the field-100 tag (802) plus the template's length-prefixed size.
				size += 2 + CodedOutputStream.ComputeMessageSize(template);
			}
			return size;
		}

		public void MergeFrom(SnakeHasRecentlyCollidedConditionTO other)
		{
			if (other == null)
			{
				return;
			}
			if (other.template != null)
			{
				if (template == null)
				{
					template = new SnakeHasRecentlyCollidedConditionTemplate();
				}
				template.MergeFrom(other.template);
			}
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
				int fieldNumber = WireFormat.GetTagFieldNumber(tag);
				switch (fieldNumber)
				{
					default:
						input.SkipLastField();
						break;
					case 100:
						// A template already present is reused, so its existing fields remain
						// unless the encoded message sets them.
						if (template == null)
						{
							template = new SnakeHasRecentlyCollidedConditionTemplate();
						}
						input.ReadMessage(template);
						break;
				}
			}
		}
	}
}
