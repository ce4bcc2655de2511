/*
 * Decides whether a snake should dash. The configured spell must exist and be off cooldown, and
 * the snake must either be on the final point of a multi-point path or still be farther than a
 * configured distance from its current path point. The template is the only state copied, compared
 * and serialized, as protobuf field 100.
 */
using System;
using Google.Protobuf;
using protobuf;
using snake.gameconfig;
using snake.gameconfig.behaviours;
using snake.gameconfig.spells;

namespace snake.model
{
	public class ShouldDashConditionTO : BehaviourConditionTO, IMessage<ShouldDashConditionTO>, IEquatable<ShouldDashConditionTO>, IDeepCloneable<ShouldDashConditionTO>
	{
		public ShouldDashConditionTemplate template;

		public ShouldDashConditionTO()
		{
			
		}
        
		public ShouldDashConditionTO(ShouldDashConditionTO other): this()
		{
			if (other.template != null)
				template = Cloner.Clone(other.template);
			else
				template = null;
		}

		public override bool ConditionIsMet(BehaviourContext context)
		{
			// Requires template to be set and pathPoints to hold an entry at currentPathPointIdx.
			// Neither is checked before use.
			SnakeTO snake = context.snake;
			SpellTemplate spellTemplate = context.battleProcessContext.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(template.spellTemplateId);
			if (spellTemplate == null)
				return false;
			// The spell counts as ready on the tick equal to nextSpellAvailableTick, since only a
			// strictly later tick blocks it.
			if (snake.nextSpellAvailableTick > context.battleProcessContext.progress.tickNum)
				return false;
			// On the last point of a path with at least two points, the result is true without any
			// distance test. A single-point path falls through to the distance check.
			if (snake.pathPoints.Count > 1 && snake.currentPathPointIdx == snake.pathPoints.Count - 1)
				return true;
			LongPosition destination = snake.pathPoints[snake.currentPathPointIdx];
			long distanceToPoint = LongPosition.Distance(snake.snakePosition, destination);
			// Strict comparison: with minDistanceToNextPathPoint at 500, a distance of 500 gives
			// false and 501 gives true.
			return distanceToPoint > template.minDistanceToNextPathPoint;
		}

		public ShouldDashConditionTO Clone()
		{
			return new ShouldDashConditionTO(this);
		}

		public override object CloneMessage()
		{
			return new ShouldDashConditionTO(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as ShouldDashConditionTO);
		}

		public bool Equals(ShouldDashConditionTO other)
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
				// The 2 covers the two-byte tag for field 100 (100 << 3 | 2 = 802).
				size += 2 + CodedOutputStream.ComputeMessageSize(template);
			}
			return size;
		}

		public void MergeFrom(ShouldDashConditionTO other)
		{
			if (other == null)
			{
				return;
			}
			if (other.template != null)
			{
				if (template == null)
				{
					template = new ShouldDashConditionTemplate();
				}
				template.MergeFrom(other.template);
			}
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// Unknown fields are skipped rather than rejected. Field 100 is chosen by its number
			// alone, without checking the wire type.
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
							template = new ShouldDashConditionTemplate();
						}
						input.ReadMessage(template);
						break;
				}
			}
		}
	}
}
