/*
 * Ends the dizziness caused by a collision. DizzySnake stops a snake, and a scheduled instance of
 * this action later runs UnDizzySnake through Apply for the snake in affectedSnakeId. Player
 * snakes are released by clearing isDizzy and isStopped, while NPC and player-simulator snakes
 * instead have their leader flagged as collided. The snake id is protobuf field 101, with the same
 * tag bytes as the other actions.
 */
using System ;
using Google.Protobuf ;
using Google.Protobuf.Collections ;
using Google.Protobuf.Reflection ;
using protobuf ;
using snake.model ;

namespace snake.model.action {
	public class CollideDizzyActionTO : ScheduledActionTO, IMessage<CollideDizzyActionTO>, IMessage, IEquatable<CollideDizzyActionTO>, IDeepCloneable<CollideDizzyActionTO>{
		public int affectedSnakeId;

		public CollideDizzyActionTO() {
		}

		public CollideDizzyActionTO(CollideDizzyActionTO other) : this() {
			affectedSnakeId = other.affectedSnakeId;
		}

		public void UnDizzySnake(BattleProcessContext processContext) {
			SnakeTO affectedSnake = processContext.LookupSnakeById(affectedSnakeId);

			// A missing snake sets affectedSnakeId to -1, and nothing else happens.
			if (affectedSnake == null) {
				affectedSnakeId = -1;
				return;
			}

			SnakeService snakeService = processContext.repositoryFactory.snakeService;
			// npc and simulated snakes only mark their leader as collided
			if (snakeService.IsSnakeNPC(affectedSnake) || snakeService.IsSnakePlayerSimulator(affectedSnake, processContext.progress)) {
				HeroTO affectedHero = affectedSnake.GetSnakeLeader();
				// Without a leader, nothing is flagged and no event is sent; isDizzy and isStopped
				// are left as they are in either case.
				if(affectedHero != null)
				{
					affectedHero.behaviourState.isCollidedHero = true;
					processContext.actionEvents.Enqueue(new UnDizzySnakeEvent(affectedSnake.snakeId));
				}
				return;
			}

			// Player snakes send the event and clear both flags.
			processContext.actionEvents.Enqueue(new UnDizzySnakeEvent(affectedSnake.snakeId));
			affectedSnake.isDizzy = false;
			affectedSnake.isStopped = false;
		}

		/// <summary>
		/// Only sets isStopped: isDizzy is not touched here, and a snake that is already stopped is
		/// left unchanged.
		/// </summary>
		public static void DizzySnake(BattleProcessContext processContext, SnakeTO affectedSnake) {
			if (affectedSnake.isStopped == false) {
				// Set snake stopped
				affectedSnake.isStopped = true;
			}
		}
		
		// Called by action executor to execute the action with a specific processContext
		public override int Apply(BattleProcessContext context) {
			// end the dizziness of the affected snake
			UnDizzySnake(context);

			// Stop the action from executing again
			return -1;
		}

		public CollideDizzyActionTO Clone() {
			return new CollideDizzyActionTO(this); 
		}

		public override object CloneMessage () {
			return new CollideDizzyActionTO (this);
		}

		public override bool Equals (object other) {
			return Equals (other as CollideDizzyActionTO);
		} 

		public bool Equals (CollideDizzyActionTO other) {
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
		/// Same field 101 tag as the other actions, with 168, 6 as its two-byte varint encoding.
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

		public void MergeFrom(CollideDizzyActionTO other) {
			if (other == null) {
				return;
			}
			affectedSnakeId = other.affectedSnakeId;
		}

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
