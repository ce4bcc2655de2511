/*
 * Fires once when the evaluating snake's leader box begins to intersect the box of the closest
 * tower, whose bounding radius is enlarged by a configured extra radius. The previous evaluation's
 * overlap lives in conditionAlready. That flag travels with the template through copying,
 * equality, hashing, merging and protobuf field 101, so edge detection resumes in a clone or a
 * decoded instance.
 */
using System;
using Google.Protobuf;
using protobuf;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model
{
	public class SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO : BehaviourConditionTO, IMessage<SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO>, IEquatable<SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO>, IDeepCloneable<SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO>
	{
		public SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate template;
		/// <summary>
		/// Overlap from the previous evaluation. While true, further overlaps return false.
		/// </summary>
		public bool conditionAlready;

		/// <summary>
		/// A fresh instance is made by the field initializer for each object, copies included, and
		/// it is never serialized.
		/// </summary>
		BehaviourService behaviourService = new BehaviourService();
		
		public SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO()
		{
			
		}

		public SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO(SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO other): this()
		{
			if (other.template != null)
				template = Cloner.Clone(other.template);
			else
				template = null;
			conditionAlready = other.conditionAlready;
		}

		public override bool ConditionIsMet(BehaviourContext context)
		{
			HeroTO tower = behaviourService.GetClosestTower(context);
			if (tower == null)
			{
				// With no tower the flag resets, so the first overlap with whichever tower is
				// closest later fires again.
				conditionAlready = false;
				return false;
			}

			// Both heroes' templates come from the same config, and the extra radius widens only
			// the tower box. Example: tower radius 100, extra 50 and leader radius 30 give boxes
			// of radius 150 and 30.
			HeroTO leader = context.snake.GetSnakeLeader();
			GameConfig config = context.battleProcessContext.GetBattleConfigHandler().config;
			HeroTemplate towerTemplate = config.HeroById(tower.templateId);
			HeroTemplate leaderTemplate = config.HeroById(leader.templateId);
			BoundingBoxTO towerBox = new BoundingBoxTO(tower.position, towerTemplate.boundingRadius + template.additionalRadiusForTowerBoundary);
			BoundingBoxTO leaderBox = new BoundingBoxTO(leader.position, leaderTemplate.boundingRadius);
			bool conditionIsMetNow = leaderBox.Intersects(towerBox);
			// True only when overlap appears after an evaluation without it. The flag is then set
			// to the current overlap, so the next call compares against this one.
			bool result = conditionIsMetNow && !conditionAlready;
			conditionAlready = conditionIsMetNow;
			return result;
		}

		public SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO Clone()
		{
			return new SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO(this);
		}

		public override object CloneMessage()
		{
			return new SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO);
		}

		public bool Equals(SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO other)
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
			// With no template and the flag set, 1 ^ true.GetHashCode() (which is 1) yields 0.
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
				// Field 101 as a varint takes a 2-byte tag (101 << 3 = 808) plus 1 byte for the
				// bool.
				size += 2 + CodedOutputStream.ComputeBoolSize(conditionAlready);
			}
			return size;
		}

		public void MergeFrom(SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO other)
		{
			if (other == null)
			{
				return;
			}
			if (other.template != null)
			{
				if (template == null)
				{
					template = new SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate();
				}
				template.MergeFrom(other.template);
			}
			// Always overwrites the flag from other, including with false.
			conditionAlready = other.conditionAlready;
		}

		public override void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// Loops until ReadTag returns 0. An absent field 101 leaves the flag as it was,
			// because a false flag is never written.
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
							template = new SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate();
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
