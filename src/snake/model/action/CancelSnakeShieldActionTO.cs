/*
 * Scheduled action that removes the shield from a snake's leader hero when it runs. SetSnakeShield
 * turns the shield on until a given tick and announces it with a TriggerHeroShieldEvent. Apply
 * later calls CancelSnakeShield, which turns the shield off and enqueues the matching event with
 * false. The target snake is stored in affectedSnakeId, protobuf field 101.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using protobuf;
using snake.model;

namespace snake.model.action {
	public class CancelSnakeShieldActionTO : ScheduledActionTO, IMessage<CancelSnakeShieldActionTO>, IMessage, IEquatable<CancelSnakeShieldActionTO>, IDeepCloneable<CancelSnakeShieldActionTO>{
		public int affectedSnakeId;

		public CancelSnakeShieldActionTO() {
		}

		public CancelSnakeShieldActionTO(CancelSnakeShieldActionTO other) : this() {
			affectedSnakeId = other.affectedSnakeId;
		}

		public override int Apply(BattleProcessContext context) {
			// cancel the shield
			CancelSnakeShield(context); 

			// Returns -1 like CollideDizzyActionTO.Apply, so the action runs once.
			return -1;
		}
		
		/// <summary>
		/// Shields only the leader, and only when it exists and is not a summon; otherwise nothing
		/// changes and no event is sent.
		/// </summary>
		public static void SetSnakeShield(BattleProcessContext context, SnakeTO snake, int endShieldTick) {
			var heroService = context.repositoryFactory.heroService;
			
			HeroTO snakeLeader = snake.GetSnakeLeader();
			if (snakeLeader == null || snakeLeader.isSummon) {
				return;
			}

			heroService.SetHeroShield(snakeLeader,endShieldTick);
			
			context.actionEvents.Enqueue(new TriggerHeroShieldEvent(snakeLeader.heroId,true));
		}

		private void CancelSnakeShield(BattleProcessContext context) {
			var heroService = context.repositoryFactory.heroService;
			// LookupSnakeById is checked for null here, as in CollideDizzyActionTO.
			SnakeTO snake = context.LookupSnakeById(affectedSnakeId);
			// A snake that no longer exists, or has no leader, makes the action a no-op that sends
			// no event.
			if (snake == null) {
				return;
			}
			
			HeroTO snakeLeader = snake.GetSnakeLeader();
			if (snakeLeader == null) {
				return;
			}

			heroService.DisableHeroShield(snakeLeader);
			
			context.actionEvents.Enqueue(new TriggerHeroShieldEvent(snakeLeader.heroId,false));
		}
		
		public CancelSnakeShieldActionTO Clone() {
			return new CancelSnakeShieldActionTO(this); 
		}

		public override object CloneMessage () {
			return new CancelSnakeShieldActionTO (this);
		}

		public override bool Equals (object other) {
			return Equals (other as CancelSnakeShieldActionTO);
		} 

		public bool Equals (CancelSnakeShieldActionTO other) {
	    	if (ReferenceEquals (other, null)) {
	      		return false;
	    	}
	    	if (ReferenceEquals (other, this)) {
	      		return true;
	    	}
	    	if (affectedSnakeId != other.affectedSnakeId) return false;
	    	return true;
	  	}

		public override int GetHashCode () {
	    	int hash = 1;
	    	if (affectedSnakeId != 0) hash ^= affectedSnakeId.GetHashCode ();
		    return hash;
	    }

		/// <summary>
		/// Bytes 168, 6 are the two-byte varint tag for field 101 with varint wire type (101 × 8 =
		/// 808); this is why CalculateSubMessageSize adds 2.
		/// </summary>
		public override void WriteSubMessageTo(CodedOutputStream output) {
			if (affectedSnakeId != 0) {
				output.WriteRawTag(168, 6);
				output.WriteInt32(affectedSnakeId);
			}
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			if (affectedSnakeId != 0) {
				size += 2 + CodedOutputStream.ComputeInt32Size(affectedSnakeId);
			}
			return size;
		}

		public void MergeFrom(CancelSnakeShieldActionTO other) {
			if (other == null) {
				return;
			}
			affectedSnakeId = other.affectedSnakeId;
		}

		/// <summary>
		/// Only field 101 is read; other fields are skipped until tag 0.
		/// </summary>
		public override void ReadFrom(CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 101: {
						affectedSnakeId = input.ReadInt32();
						break;
					}
				}
			}
		}
	}
}
