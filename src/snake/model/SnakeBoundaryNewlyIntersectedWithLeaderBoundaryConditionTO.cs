/*
 * Fires once when the closest enemy snake's bound starts overlapping a box around the evaluating
 * snake's leader, widened by a configured extra radius. It then stays false while that overlap
 * lasts. The previous evaluation's overlap is held in conditionAlready. That flag is copied,
 * compared, hashed, merged and serialized as field 101 alongside the template, so a clone or a
 * decoded copy continues the same edge detection.
 */
using System;
using Google.Protobuf;
using protobuf;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model
{
	public class SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO : BehaviourConditionTO, IMessage<SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO>, IEquatable<SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO>, IDeepCloneable<SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO>
	{
		public SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate template;
		/// <summary>
		/// Overlap seen on the last evaluation. While true, it suppresses positive results until an
		/// evaluation finds no overlap or no enemy.
		/// </summary>
		public bool conditionAlready;

		/// <summary>
		/// Created by the field initializer on every construction, including the copy constructor,
		/// so copies never share it. It is not serialized.
		/// </summary>
		BehaviourService behaviourService = new BehaviourService();
		
		public SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO()
		{
			
		}

		public SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO(SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO other): this()
		{
			if (other.template != null)
				template = Cloner.Clone(other.template);
			else
				template = null;
			conditionAlready = other.conditionAlready;
		}

		public override bool ConditionIsMet(BehaviourContext context)
		{
			SnakeTO enemySnake = behaviourService.GetClosestEnemySnake(context);
			if (enemySnake == null)
			{
				// Clearing the flag when there is no enemy means the next contact with any enemy
				// reports true again.
				conditionAlready = false;
				return false;
			}

			HeroTO leader = context.snake.GetSnakeLeader();
			HeroTemplate leaderTemplate = context.battleProcessContext.GetBattleConfigHandler().config.HeroById(leader.templateId);
			BoundingBoxTO leaderBox = new BoundingBoxTO(leader.position, leaderTemplate.boundingRadius + template.additionalRadiusForLeaderBoundary);
			bool conditionIsMetNow = leaderBox.Intersects(enemySnake.bound);
			// Rising-edge test: overlaps F, T, T, F, T across evaluations give results F, T, F, F,
			// T.
			bool result = conditionIsMetNow && !conditionAlready;
			conditionAlready = conditionIsMetNow;
			return result;
		}

		public SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO Clone()
		{
			return new SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO(this);
		}

		public override object CloneMessage()
		{
			return new SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO);
		}

		public bool Equals(SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO other)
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
			if (conditionAlready != other.conditionAlready) return false;
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
			if (template != null)
				hash ^= template.GetHashCode();
			// bool.GetHashCode of true is 1, so with no template a set flag turns the starting
			// hash of 1 into 0.
			if (conditionAlready != false) hash ^= conditionAlready.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(CodedOutputStream output)
		{
			if (template != null)
			{
				output.WriteTag(100, WireFormat.WireType.LengthDelimited);
				output.WriteMessage(template);
			}
			// A false flag is encoded as absence. CalculateSubMessageSize adds its 2-byte tag (101
			// << 3 = 808) plus one value byte only when the flag is true.
			if (conditionAlready != false)
			{
				output.WriteTag(101, WireFormat.WireType.Varint);
				output.WriteBool(conditionAlready);
			}
		}

		public override int CalculateSubMessageSize()
		{
			int size = 0;
			if (template != null)
			{
				size += 2 + CodedOutputStream.ComputeMessageSize(template);
			}
			if (conditionAlready != false)
			{
				size += 2 + CodedOutputStream.ComputeBoolSize(conditionAlready);
			}
			return size;
		}

		public void MergeFrom(SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO other)
		{
			if (other == null)
			{
				return;
			}
			if (other.template != null)
			{
				if (template == null)
				{
					template = new SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate();
				}
				template.MergeFrom(other.template);
			}
			// Copied unconditionally, so merging always takes other's flag even when it is false.
			// The template, by contrast, is merged only when other has one.
			conditionAlready = other.conditionAlready;
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// Because false is never written, reading an encoding without field 101 leaves an
			// already-true flag unchanged.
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
							template = new SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate();
						}
						input.ReadMessage(template);
						break;
					case 101: {
						conditionAlready = input.ReadBool();
						break;
					}
				}
			}
		}
	}
}
