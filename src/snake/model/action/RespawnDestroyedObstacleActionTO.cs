/*
 * Brings a destroyed obstacle back as a scheduled action, but only once no living hero is found at
 * its spot. Apply looks the obstacle up and searches the hero collision repository around its
 * position. If a living hero is found it returns a retry tick ten ticks ahead. Otherwise it clears
 * isDestroyed, registers a destructible collidable in the attack-blocking repository and enqueues
 * a RespawnObstacleEvent. The obstacle id is stored and serialized as protobuf field 101.
 */
using System;

namespace snake.model.action
{
    public class RespawnDestroyedObstacleActionTO : ScheduledActionTO, Google.Protobuf.IMessage<RespawnDestroyedObstacleActionTO>, Google.Protobuf.IMessage, System.IEquatable<RespawnDestroyedObstacleActionTO>, Google.Protobuf.IDeepCloneable<RespawnDestroyedObstacleActionTO>
    {
        public int obstacleId;

        public RespawnDestroyedObstacleActionTO()
        {
        }

        public RespawnDestroyedObstacleActionTO(RespawnDestroyedObstacleActionTO other) : this()
        {
            obstacleId = other.obstacleId;
        }

        public override int Apply(BattleProcessContext context)
        {
            // A missing obstacle ends the action with -1, so no retry is scheduled.
            ObstacleTO obstacle = context.LookupObstacleById(obstacleId);
            if (obstacle == null)
            {
                return -1;
            }

            int hard = 2000;
            // The box is built from the obstacle's position and the value 2000, and it serves only
            // the hero overlap test below.
            BoundingBoxTO boundingBox = new BoundingBoxTO(obstacle.position, hard);
            // Only the first match under firstNGCollidablePredicate is examined, so a hero blocks
            // the respawn only if it is that first hit.
            var foundHeroesCollidables =
                context.heroesCollisionRepository.FindFirstCollision(
                    boundingBox,
                    context.repositoryFactory.firstNGCollidablePredicate);

            if (foundHeroesCollidables != null)
            {
                // A collidable of any other type, a null hero or a hero with hp of 0 or less does
                // not block, and the respawn goes ahead.
                if (foundHeroesCollidables is HeroNGCollidable)
                {
                    var hero =  ((HeroNGCollidable)foundHeroesCollidables).GetHeroTO(context);
                    // A living hero blocks the respawn; the action returns tickNum + 10, e.g. 310
                    // at tick 300, and repeats this whole check then.
                    if (hero != null && hero.hp > 0)
                    {
                        // check after 10 ticks
                        return context.progress.tickNum + 10; 
                    }
                }
            }
            // The flag is cleared and the collidable is added only after the check passes, so a
            // blocked obstacle stays marked destroyed until a later run succeeds.
            obstacle.isDestroyed = false;
            // The new collidable is built from the obstacle's id and position with the value 500L.
            context.attackBlockingCollisionRepository.AddCollidableObject(new DestructibleObstacleNGCollidable(obstacle.id, obstacle.position, 500L));
            context.actionEvents.Enqueue(new RespawnObstacleEvent(obstacleId));
            return -1;
        }

        public RespawnDestroyedObstacleActionTO Clone()
        {
            return new RespawnDestroyedObstacleActionTO(this);
        }

        public override object CloneMessage()
        {
            return new RespawnDestroyedObstacleActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as RespawnDestroyedObstacleActionTO);
        }

        public bool Equals(RespawnDestroyedObstacleActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (obstacleId != other.obstacleId) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (obstacleId != 0) hash ^= obstacleId.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (obstacleId != 0)
            {
                output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(obstacleId);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (obstacleId != 0)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(obstacleId);
            }

            return size;
        }

        public void MergeFrom(RespawnDestroyedObstacleActionTO other)
        {
            if (other == null)
            {
                return;
            }

            obstacleId = other.obstacleId;
        }

        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 101:
                    {
                        obstacleId = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
