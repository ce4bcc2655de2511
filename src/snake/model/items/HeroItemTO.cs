/*
 * Models a hero pickup on the battle map, along with protobuf-style copy, compare and read logic.
 * When a snake collides with it, HandleItemCollision counts how many of the player's deck heroes
 * the snake already carries. It then adds a randomly picked deck hero, falls back to a minion
 * chosen from the item's own template, or adds nobody, and finally raises the snake's hero cube
 * counters. The class has no fields beyond those it inherits, so its sub-message writing and
 * sizing produce nothing, while ReadFrom, MergeFrom, Equals and GetHashCode all work on the
 * inherited fields.
 */
using snake.gameconfig;
using snake.gameconfig.items;
using Google.Protobuf;
using protobuf;
using System;
using System.Collections.Generic;

namespace snake.model.items
{
    public class HeroItemTO :  ItemTO, IMessage<HeroItemTO>, IEquatable<HeroItemTO>, IDeepCloneable<HeroItemTO>
    {
        public HeroItemTO()
        {
        }

        /// <summary>
        /// Copy constructor used by both clone methods; position goes through Cloner.Clone when
        /// present and stays null otherwise, and the strings are shared, which .NET string
        /// immutability makes harmless.
        /// </summary>
        public HeroItemTO(HeroItemTO other) : this()
        {
            id = other.id;
            templateId = other.templateId;
            position = other.position != null ? Cloner.Clone(other.position) : null;
            isInvisible = other.isInvisible;
            ngItemId = other.ngItemId;
            spawnPointName = other.spawnPointName;
        }

        /// <summary>
        /// ActivateItem and ApplyItemAction have empty bodies, so this item acts only through
        /// HandleItemCollision.
        /// </summary>
        protected override void ActivateItem(BattleProcessContext context)
        {
        }

        protected override void ApplyItemAction(BattleProcessContext context)
        {
        }

        public override void HandleItemCollision(BattleProcessContext context, SnakeTO snake)
        {
            // Template ids of the heroes already in the snake, collected as a set so a repeated
            // template counts once, then handed to GetAvailableHeroesToSpawnFromDeck.
            var heroesIds = new HashSet<string>();
            foreach (var heroTO in snake.heroes)
                heroesIds.Add(heroTO.templateId);

            var playerInit = context.tickConstants.battleInitSettings.GetPlayer(snake.mappedPlayerId);
            var availableHeroesToSpawnFromDeck = playerInit.GetAvailableHeroesToSpawnFromDeck(heroesIds);
            // Deck heroes counted as already in the snake: the deck size minus those still
            // reported available, e.g. a deck of 5 with 3 available gives 2.
            var deckHeroesInSnake = playerInit.initDeckHeros.Count - availableHeroesToSpawnFromDeck.Count;

            // With room left under maxHeroesInTeam a deck hero is tried first; e.g. 2 in the snake
            // with a cap of 3 takes this branch, while 3 with a cap of 3 goes straight to the
            // minion fallback below.
            if (deckHeroesInSnake < context.tickConstants.mapTemplate.maxHeroesInTeam)
            {
                BattlePlayerInitHeroTO pickedHero;
                var randomNumberGenerator = context.repositoryFactory.randomNumberGenerator;
                // Draws one candidate using the shared battle random generator and the current
                // progress; the null check below covers the case where no hero comes back.
                common.RandomPicker.RandomPick(availableHeroesToSpawnFromDeck, randomNumberGenerator, context.progress, null, out pickedHero);
                if (pickedHero != null)
                {
                    context.repositoryFactory.snakeService.AddHeroToSnake(context.progress, context.tickConstants, context.actionEvents, snake, pickedHero);
                }
                else if (context.tickConstants.mapTemplate.minionInSnake)
                {
                    // No deck hero came back, so a minion is added instead, but only on maps that
                    // allow minions in the snake; otherwise this collision adds nobody.
                    AddMinionToSnake(context, snake, playerInit);
                }
            }
            else if (context.tickConstants.mapTemplate.minionInSnake)
            {
                AddMinionToSnake(context, snake, playerInit);
            }

            // Both cube counters rise on every collision, whether a hero, a minion or nobody was
            // added.
            snake.heroCubeCount++;
            snake.heroCubeTotalCount++;
        }

        private void AddMinionToSnake(BattleProcessContext context,  SnakeTO snake, BattlePlayerInitTO playerInit)
        {
            // The item's own template supplies the minion pool; if the lookup yields nothing or a
            // template that is not a HeroItem, no minion is added.
            var heroItemTemplate = context.GetBattleConfigHandler().config.GetItemTemplate(templateId) as HeroItem;
            if (heroItemTemplate != null)
            {
                var randomNumberGenerator = context.repositoryFactory.randomNumberGenerator;
                // Random index into heroTemplateIds, drawn with the current progress between 0 and
                // the pool size.
                var minionTemplateIndex = randomNumberGenerator.GetInRangeWithRecord(context.GetProgress(), 0, heroItemTemplate.heroTemplateIds.Count);
                var heroIdToSpawn = heroItemTemplate.heroTemplateIds[minionTemplateIndex];
                // A minion level of 0 is raised to 1 and stored back on playerInit, so later
                // minions for this player also start at level 1.
                if (playerInit.minionLevel == 0)
                {
                    playerInit.minionLevel = 1;
                }
                context.repositoryFactory.snakeService.AddMinionToSnake(context, snake, heroIdToSpawn, playerInit.minionLevel);
            }
        }

        /// <summary>
        /// Clone and CloneMessage both go through the copy constructor and differ only in their
        /// return type.
        /// </summary>
        public HeroItemTO Clone()
        {
            return new HeroItemTO(this);
        }

        public override object CloneMessage()
        {
            return new HeroItemTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as HeroItemTO);
        }

        /// <summary>
        /// Compares every inherited field in turn: id and isInvisible by value, and templateId,
        /// position, ngItemId and spawnPointName through Comparator.Equals.
        /// </summary>
        public bool Equals(HeroItemTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (id != other.id) return false;
            if (!Comparator.Equals(templateId, other.templateId)) return false;
            if (!Comparator.Equals(position, other.position)) return false;
            if (isInvisible != other.isInvisible) return false;
            if (!Comparator.Equals(ngItemId, other.ngItemId)) return false;
            if (!Comparator.Equals(spawnPointName, other.spawnPointName)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Starts at 1 and XORs in only the fields that differ from their default (0, false,
            // null or empty), so a default field leaves the hash unchanged.
            int hash = 1;
            if (id != 0) hash ^= id.GetHashCode();
            if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
            if (position != null) hash ^= position.GetHashCode();
            if (isInvisible != false) hash ^= isInvisible.GetHashCode();
            if (ngItemId != null && ngItemId.Length != 0) hash ^= ngItemId.GetHashCode();
            if (spawnPointName != null && spawnPointName.Length != 0) hash ^= spawnPointName.GetHashCode();
            return hash;
        }

        /// <summary>
        /// There are no fields of this class's own to write, so nothing is written here and the
        /// size below stays 0.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output)
        {
        }

        public override int CalculateSubMessageSize()
        {
            var size = 0;

            return size;
        }

        /// <summary>
        /// A null argument leaves this object unchanged. Every field except position is overwritten
        /// even when other holds a default value; position is merged into the existing instance, or
        /// into a new one, only when other has one.
        /// </summary>
        public void MergeFrom(HeroItemTO other)
        {
            if (other == null)
            {
                return;
            }
            id = other.id;
            templateId = other.templateId;
            if (other.position != null)
            {
                if (position == null)
                {
                    position = new LongPosition();
                }
                position.MergeFrom(other.position);
            }
            isInvisible = other.isInvisible;
            ngItemId = other.ngItemId;
            spawnPointName = other.spawnPointName;
        }

        public override void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Reads tags until ReadTag returns 0 at the end of input. Field numbers 1, 3, 4, 6, 7
            // and 8 map to the inherited fields, and any other number is skipped rather than
            // causing a failure.
            while ((tag = input.ReadTag()) != 0)
            {
                switch(WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                 
                    case 1: {
                        id = input.ReadInt32();
                        break;
                    }
                    case 3: {
                        templateId = input.ReadString();
                        break;
                    }
                    case 4: {
                        // A repeated field 4 is merged into the existing position rather than
                        // replacing it.
                        if (position == null)
                        {
                            position = new LongPosition();
                        }
                        input.ReadMessage(position);
                        break;
                    }
                    case 6: {
                        isInvisible = input.ReadBool();
                        break;
                    }
                    case 7: {
                        ngItemId = input.ReadString();
                        break;
                    }
                    case 8: {
                        spawnPointName = input.ReadString();
                        break;
                    }
                }
            }
        }
    }
}
