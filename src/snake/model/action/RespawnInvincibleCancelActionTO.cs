/*
 * Starts and ends a snake's respawn invincibility. The static Invincible gives each of the snake's
 * heroes a shield up to endShieldTick and enqueues a semi-transparent event. A scheduled instance
 * of this class later runs Apply, which removes every hero's shield and enqueues a not-transparent
 * event for the snake named by snakeId. The id is the only state and is serialized as protobuf
 * field 101.
 */
using System;

namespace snake.model.action
{
    public class RespawnInvincibleCancelActionTO : ScheduledActionTO, Google.Protobuf.IMessage<RespawnInvincibleCancelActionTO>, Google.Protobuf.IMessage, System.IEquatable<RespawnInvincibleCancelActionTO>, Google.Protobuf.IDeepCloneable<RespawnInvincibleCancelActionTO>
    {
        /// <summary>
        /// Identifies the snake whose shields Apply removes; it is resolved with LookupSnakeById
        /// only when Apply runs.
        /// </summary>
        public int snakeId;

        public RespawnInvincibleCancelActionTO()
        {
        }

        public RespawnInvincibleCancelActionTO(RespawnInvincibleCancelActionTO other) : this()
        {
            snakeId = other.snakeId;
        }

        public override int Apply(BattleProcessContext context)
        {
            InvincibleFinished(context);
            // Always -1, because cancelling happens once and the action is not rescheduled.
            return -1;
        }

        /// <summary>
        /// Does not read or change snakeId, so the caller passes the snake directly; endShieldTick
        /// goes unchanged to SetHeroShield for every hero.
        /// </summary>
        public static void Invincible(BattleProcessContext context, SnakeTO snake, int endShieldTick)
        {
            HeroService heroService = context.repositoryFactory.heroService;
            // Every hero in snake.heroes gets the same end tick; with no heroes, only the
            // transparency event is sent.
            for (int j = 0; j < snake.heroes.Count; j++)
            {
                HeroTO hero = snake.heroes[j];
                heroService.SetHeroShield(hero, endShieldTick);
            }
            context.actionEvents.Enqueue(new SnakeTransparencyEvent(snake.snakeId, TransparencyLevel.SemiTransparent));
        }

        private void InvincibleFinished(BattleProcessContext context)
        {
            HeroService heroService = context.repositoryFactory.heroService;
            SnakeTO snake = context.LookupSnakeById(snakeId);

            // Shields are removed before the transparency event is enqueued, in the same order
            // Invincible uses when it sets them.
            for (int j = 0; j < snake.heroes.Count; j++)
            {
                HeroTO hero = snake.heroes[j];
                heroService.DisableHeroShield(hero);
            }

            context.actionEvents.Enqueue(new SnakeTransparencyEvent(snake.snakeId, TransparencyLevel.NotTransparent));
        }

        public RespawnInvincibleCancelActionTO Clone()
        {
            return new RespawnInvincibleCancelActionTO(this);
        }

        public override object CloneMessage()
        {
            return new RespawnInvincibleCancelActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as RespawnInvincibleCancelActionTO);
        }

        public bool Equals(RespawnInvincibleCancelActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (snakeId != other.snakeId) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (snakeId != 0) hash ^= snakeId.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (snakeId != 0)
            {
                output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(snakeId);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (snakeId != 0)
            {
                // The tag for field 101 with varint type is 808 and takes two bytes, so the size
                // is 2 plus the id's varint size; ids from 1 to 127 give 3.
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(snakeId);
            }

            return size;
        }

        public void MergeFrom(RespawnInvincibleCancelActionTO other)
        {
            if (other == null)
            {
                return;
            }

            snakeId = other.snakeId;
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
                        snakeId = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
