/*
 * Simulates a player for a snake each time it runs. Behave turns the snake to a random direction
 * through the reactor. It then searches the heroes collision repository in a box around the
 * leader, sized by the leader's spell area but at least 6000 by 6000. At the first enemy hero
 * found, it casts the leader's spell through the reactor if the cooldown tick has passed, then
 * stops looking. It returns Success in every case. The remaining members clone, compare, merge and
 * (de)serialise firstTime and the template as field 100.
 */
using System;
using System.Collections.Generic;
using common;
using snake.gameconfig;
using snake.gameconfig.behaviours;
using snake.gameconfig.spells;

namespace snake.model
{
    public class PlayerSimulatorActionTO : BehaviourTO, Google.Protobuf.IMessage<PlayerSimulatorActionTO>, System.IEquatable<PlayerSimulatorActionTO>, Google.Protobuf.IDeepCloneable<PlayerSimulatorActionTO>
    {
        public PlayerSimulatorActionTemplate template; // @gen.list.object
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            // With no heroes there is no leader to steer or cast for, so the node ends here.
            if (context.snake.heroes.Count == 0)
            {
                return BehaviourReturnCode.Success;
            }
            Direction randomDirection = context.battleProcessContext.repositoryFactory.directionService.GetRandomDirectionFromCurrent(context.snake.facing, context.battleProcessContext.repositoryFactory.randomNumberGenerator, context.battleProcessContext);
            // A random direction is applied on every call that reaches here, before any enemy
            // check.
            reactor.ChangeDirection(context.snake, randomDirection);

            HeroTO snakeLeader = context.snake.GetSnakeLeader();
            SpellTemplate spellTemplate =
                context.battleProcessContext.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(
                    snakeLeader.spellTemplateId);
            
            // The area is raised to at least 6000 on each axis: a spell width of 4000 gives 6000,
            // while 9000 stays 9000.
            long affectAreaWidth = Math.Max(spellTemplate.affectAreaWidth, 6000L);
            long affectAreaHeight = Math.Max(spellTemplate.affectAreaHeight, (long)6000);

            // The search box is built from the leader's position and the widened width and height.
            BoundingBoxTO boundingBoxTO = new BoundingBoxTO(snakeLeader.position,
                affectAreaWidth,
                affectAreaHeight);
            
            
            List<NGQuadTreeItem> foundResults = context.battleProcessContext.heroesCollisionRepository.FindCollisions(boundingBoxTO);
            
            for (int i = 0; i < foundResults.Count; i++)
            {
                // Only hero collidables are considered; other items are skipped.
                if (foundResults[i] is HeroNGCollidable heroNgCollidable)
                {
                    HeroTO heroTO = heroNgCollidable.GetHeroTO();

                    // Null heroes, heroes of the snake's own player and teammates are not targets.
                    if (heroTO != null 
                        && heroTO.mappedPlayerId != context.snake.mappedPlayerId
                        && !context.battleProcessContext.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(context.battleProcessContext.progress.teams, heroTO.mappedPlayerId, context.snake.mappedPlayerId))
                    {
                        // Casts only when the leader's next available spell tick is at or before
                        // the current tick.
                        if (snakeLeader.nextSpellAvailableTick <= context.battleProcessContext.progress.tickNum)
                        {
                            SpellTemplate currentSpellTemplate =
                                context.battleProcessContext.GetBattleConfigHandler().config.GetSpellTemplate(
                                    snakeLeader.spellTemplateId);
                            reactor.UseSpell(context.snake.mappedPlayerId, spellTemplate.id, snakeLeader.heroId, 0, context.battleProcessContext.progress.tickNum, null);
                        }

                        // The loop ends at the first enemy found whether or not the spell was
                        // cast, so there is at most one cast per call.
                        break;
                    }
                }
            }
            
            return BehaviourReturnCode.Success;
        }


        public PlayerSimulatorActionTO()
        {
        }

        /// <summary>
        /// Copy constructor for Clone and CloneMessage; it deep-clones the template and keeps a
        /// null template null.
        /// </summary>
        public PlayerSimulatorActionTO(PlayerSimulatorActionTO other) : this()
        {
            firstTime = other.firstTime;
            if (other.template != null)
            {
                template = protobuf.Cloner.Clone(other.template);
            }
            else
            {
                template = null;
            }
        }


        public PlayerSimulatorActionTO Clone()
        {
            return new PlayerSimulatorActionTO(this);
        }

        public override object CloneMessage()
        {
            return new PlayerSimulatorActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as PlayerSimulatorActionTO);
        }

        /// <summary>
        /// Equality over firstTime and the template, the latter compared through
        /// protobuf.Comparator; null is never equal.
        /// </summary>
        public bool Equals(PlayerSimulatorActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (firstTime != other.firstTime)
            {
                return false;
            }

            if (!protobuf.Comparator.Equals(template, other.template))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (firstTime == false) hash ^= firstTime.GetHashCode();
            if (template != null) hash ^= template.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (template != null)
            {
                // Tag bytes 162 and 6 encode field 100 with the length-delimited wire type,
                // mirrored in ReadFrom and counted as 2 in CalculateSubMessageSize.
                output.WriteRawTag(162, 6);
                output.WriteMessage(template);
            }
        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (template != null)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
            }

            return size;
        }

        /// <summary>
        /// Null is a no-op. firstTime is overwritten, and a present template is merged into ours,
        /// which is created when absent.
        /// </summary>
        public void MergeFrom(PlayerSimulatorActionTO other)
        {
            if (other == null)
            {
                return;
            }

            firstTime = other.firstTime;
            if (other.template != null)
            {
                if (template == null)
                {
                    template = new snake.gameconfig.behaviours.PlayerSimulatorActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            // Reads until tag 0. Unknown fields are skipped, and field 100 is merged into any
            // existing template.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                    {
                        input.SkipLastField();
                        break;
                    }
                    case 1:
                    {
                        firstTime = input.ReadBool();
                        break;
                    }
                    case 100:
                    {
                        if (template == null)
                        {
                            template = new snake.gameconfig.behaviours.PlayerSimulatorActionTemplate();
                        }

                        input.ReadMessage(template);
                        break;
                    }
                }
            }
        }
    }
}
