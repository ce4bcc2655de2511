/*
 * Lets a snake of a known player cast a spell from one of its heroes at the first visible enemy
 * hero found near that hero. Three conditions apply: the snake leader must be standing still, the
 * minimum gap between spells must have passed, and the spell must be off cooldown. The spell and
 * speed changes are queued through the reactor. Aimable spells slow the leader during a random
 * aiming window and restore the speed afterwards. The method reports Failure on every path. The
 * remaining members clone, compare, merge and serialize the behaviour as a protobuf message, with
 * template at field 100 and firstTime read from field 1.
 */
using System;
using System.Collections.Generic;
using common;
using Google.Protobuf;
using snake.gameconfig;
using snake.gameconfig.behaviours;
using snake.gameconfig.spells;
using UnityEngine;

namespace snake.model
{
    public class UseSpellAgainstEnemyActionTO : BehaviourTO, IMessage<UseSpellAgainstEnemyActionTO>
    {
        public UseSpellAgainstEnemyActionTemplate template;
        

        public UseSpellAgainstEnemyActionTO()
        {
        }

        public UseSpellAgainstEnemyActionTO(UseSpellAgainstEnemyActionTO other) : this()
        {
            firstTime = other.firstTime;
            if(other.template != null)
            {
                template = protobuf.Cloner.Clone(other.template);
            }
            else
            {
                template = null;
            }
        }

        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {

            SnakeTO snakeTO = context.snake;
            BattleOngoingTO ongoingTO = context.battleProcessContext.progress;

            // A null player progress skips everything and leads straight to Failure.
            BattlePlayerOngoingTO playerOngoingTO = ongoingTO.GetPlayerProgress(snakeTO.mappedPlayerId);
            if (playerOngoingTO != null)
            {
                HeroTO getSnakeLeaderHero = snakeTO.GetSnakeLeader();

                // The random hero is drawn before any other check, so each run with a known player
                // consumes a random draw even if no spell follows.
                HeroTO getSpellHero = snakeTO.GetRandomHero(ongoingTO,context.battleProcessContext.repositoryFactory.randomNumberGenerator);
                // Stationary means the leader's combined hero speed is exactly 0; any movement
                // blocks casting.
                bool isHeroStationary = getSnakeLeaderHero.combinedStats.heroSpeed == 0;
                // Example: lastSpellUsedTick 100 and minTicksBetweenUsingSpells 50 block the spell
                // at tick 149 and allow it from tick 150.
                if (getSpellHero != null && isHeroStationary && getSpellHero.lastSpellUsedTick + template.minTicksBetweenUsingSpells <= ongoingTO.tickNum)
                {
                    GameConfig config = context.battleProcessContext.repositoryFactory.battleConfigHandler.config;
                    SpellTemplate spellTemplate = config.GetSpellTemplate(getSpellHero.spellTemplateId);
                    // Each side of the search area is at least 6000. A width of 4000 becomes 6000,
                    // while 8000 stays 8000.
                    long affectAreaWidth = Math.Max(spellTemplate.affectAreaWidth, 6000L);
                    long affectAreaHeight = Math.Max(spellTemplate.affectAreaHeight, 6000L);
                    BoundingBoxTO spellBoundingBox = new BoundingBoxTO(getSpellHero.position, affectAreaWidth, affectAreaHeight);
                    // The search box is built from the spell hero's position, not the leader's.
                    List<NGQuadTreeItem> nearbyItems = context.battleProcessContext.heroesCollisionRepository.FindCollisions(spellBoundingBox);
                    for (int i = 0; i < nearbyItems.Count; i++)
                    {
                        HeroNGCollidable collidable = nearbyItems[i] as HeroNGCollidable;
                        if (collidable != null)
                        {
                            HeroTO nearbyHeroTO = collidable.GetHeroTO();
                            // A target must be a live hero of another player, not invisible and
                            // not on the snake's team. The first item passing all checks is the
                            // only one considered.
                            if (nearbyHeroTO != null && nearbyHeroTO.mappedPlayerId != snakeTO.mappedPlayerId && !nearbyHeroTO.IsInvisible() && !context.battleProcessContext.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(ongoingTO.teams, nearbyHeroTO.mappedPlayerId,snakeTO.mappedPlayerId))
                            {
                                // The cooldown is checked only after a target is found. If the
                                // spell is not ready, the loop still stops, so no further enemies
                                // are examined.
                                if (getSpellHero.nextSpellAvailableTick <= ongoingTO.tickNum)
                                {
                                    if (spellTemplate.canAim)
                                    {
                                        int reducedSpeedWhenAim = config.root.battleConfig.reducedSpeedWhenAim;

                                        // ticksToAim is drawn between the configured minimum and
                                        // maximum aiming ticks.
                                        int ticksToAim = context.battleProcessContext.repositoryFactory.randomNumberGenerator.GetInRangeWithRecord(ongoingTO,config.root.botsConfig.minTicksForAiming,config.root.botsConfig.maxTicksForAiming);
                                        // Applies -reducedSpeedWhenAim to the leader with a fourth
                                        // argument of 0. The matching call below uses ticksToAim
                                        // and +reducedSpeedWhenAim, so the two cancel out.
                                        reactor.ChangeSpeed(snakeTO.mappedPlayerId, snakeTO.GetSnakeLeader().heroId, ongoingTO.tickNum, 0, -reducedSpeedWhenAim);
                                        // The spell is scheduled for tickNum plus ticksToAim, at a
                                        // Clone of the enemy's position rather than the live
                                        // position object.
                                        reactor.UseSpell(snakeTO.mappedPlayerId, getSpellHero.spellTemplateId, getSpellHero.heroId,  0,ongoingTO.tickNum + ticksToAim, nearbyHeroTO.position.Clone());
                                        reactor.ChangeSpeed(snakeTO.mappedPlayerId, snakeTO.GetSnakeLeader().heroId, ongoingTO.tickNum, ticksToAim, reducedSpeedWhenAim);
                                    }
                                    else
                                    {
                                        // A spell that cannot aim is scheduled for the current
                                        // tick with no target position.
                                        reactor.UseSpell(snakeTO.mappedPlayerId, getSpellHero.spellTemplateId, getSpellHero.heroId, 0,ongoingTO.tickNum, null);
                                    }
                                }
                                // Stops after the first qualifying enemy, whether or not a spell
                                // was queued.
                                break;
                            }
                        }
                    }
                }
            }

            // Failure is returned whether or not a spell or speed change was queued.
            return BehaviourReturnCode.Failure;
        }

        public UseSpellAgainstEnemyActionTO Clone()
        {
            return new UseSpellAgainstEnemyActionTO(this);
        }

        public override object CloneMessage()
        {
            return new UseSpellAgainstEnemyActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as UseSpellAgainstEnemyActionTO);
        }

        public bool Equals(UseSpellAgainstEnemyActionTO other)
        {
            if(ReferenceEquals(other, null))
            {
                return false;
            }
            if(ReferenceEquals(other, this))
            {
                return true;
            }
            if(this.firstTime != other.firstTime) return false;
            if(!protobuf.Comparator.Equals(template, other.template)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            var hash = 1;
            if(firstTime == false) hash ^= firstTime.GetHashCode();
            if(template != null) hash ^= template.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(CodedOutputStream output)
        {
            if(template != null)
            {
                output.WriteTag(100, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(template);
            }
        }

        public override int CalculateSubMessageSize()
        {
            var size = 0;
            if(template != null)
            {
                size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeMessageSize(template);
            }
            return size;
        }

        /// <summary>
        /// A null other is ignored. Otherwise firstTime is overwritten, and a non-null template is
        /// merged into the existing or a new one.
        /// </summary>
        public void MergeFrom(UseSpellAgainstEnemyActionTO other)
        {
            if(other == null)
            {
                return;
            }

            firstTime = other.firstTime;

            if(other.template != null)
            {
                if(template == null)
                {
                    template = new UseSpellAgainstEnemyActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        /// <summary>
        /// Field 1 sets firstTime, field 100 merges into template (created if null), and any other
        /// field is skipped.
        /// </summary>
        public override void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while((tag = input.ReadTag()) != 0)
            {
                switch(WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;

                    case 1:
                        firstTime = input.ReadBool();
                        break;
                    case 100:
                        {
                            if(template == null)
                            {
                                template = new UseSpellAgainstEnemyActionTemplate();
                            }
                            input.ReadMessage(template);
                            break;
                        }
                }
            }
        }

    }
}
