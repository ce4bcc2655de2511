/*
 * Tracks which snakes have a leader hero inside the tile's bounding box and switches invisibility
 * on or off for all of those snakes' heroes on each tile tick. ActivateTile announces the tile
 * with an event. TickTile finds colliding leaders, picks a visibility for each snake, and passes
 * it down ChangeSnakesInvisibleState, ChangeSnakeInvisibleState and ChangeHeroInvisibleState,
 * where hero stats are written and events queued. snakeIds is the state carried from one tick to
 * the next, so snakes that have left the tile can be made visible again. The other members copy,
 * compare, hash and serialize the tile, with snakeIds stored as protobuf field 101 next to fields
 * 1 and 3 to 7.
 */
using System;
using System.Collections.Generic;
using common;
using snake.gameconfig.tiles;
using protobuf;

namespace snake.model.tiles {
    public class InvisibleTileTO : TileTO, Google.Protobuf.IMessage<InvisibleTileTO>, Google.Protobuf.IMessage, IEquatable<InvisibleTileTO>, Google.Protobuf.IDeepCloneable<InvisibleTileTO> {

        /// <summary>
        /// Holds the ids of the snakes found inside the tile on the last tick, and TickTile
        /// replaces it on every tick that finds its template.
        /// </summary>
        public List<int> snakeIds = new List<int>(); // snake uids

        public InvisibleTileTO() {
        }

        /// <summary>
        /// Copies each field from other, giving the copy its own clone of bound when other has one;
        /// CloneMessage and Clone both use this constructor.
        /// </summary>
        public InvisibleTileTO(InvisibleTileTO other) : this() {
            id = other.id;
            templateId = other.templateId;
            if (other.bound != null) {
                bound = Cloner.Clone(other.bound);
            } else {
                bound = null;
            }
            nextActiveTick = other.nextActiveTick;
            isValid = other.isValid;
            mappedPlayerId = other.mappedPlayerId;
            snakeIds = Cloner.CloneImmutables(other.snakeIds);
        }

        public override void ActivateTile(BattleProcessContext context) {
            context.actionEvents.Enqueue(new NewTileEvent(this));
        }

        public override void TickTile(BattleProcessContext context) {
            // The `as` cast gives null when the template is missing or has another type, and then
            // the whole tick is skipped: visibility stays as it is and nextActiveTick is not
            // moved.
            InvisibleTileTemplate template = context.repositoryFactory.battleConfigHandler.config.tiles[this.templateId] as InvisibleTileTemplate;
            if (template != null) {
                List<NGQuadTreeItem> heroCollisions = context.heroesCollisionRepository.FindCollisions(this.bound);
                Dictionary<int, SnakeTO> currentSnakesInTile = new Dictionary<int, SnakeTO>();
                List<int> currentSnakesInTileMappedPlayerIds = new List<int>();
                // Find snakes that are in Invisible tile
                for (int i = 0; i < heroCollisions.Count; i++) {
                    HeroNGCollidable ngHero = heroCollisions[i] as HeroNGCollidable;
                    HeroTO hero = ngHero.GetHeroTO();
                    // Only check leaders
                    if (hero != null && hero.IsLeader()) {
                        SnakeTO snake = context.LookupSnakeById(hero.belongsTOSnakeId);
                        if (snake != null) {
                            currentSnakesInTile.Add(snake.snakeId, snake);
                            currentSnakesInTileMappedPlayerIds.Add(snake.mappedPlayerId);
                        }
                    }
                }

                // With zero or one snake the else branch runs, which makes a single snake
                // invisible and does nothing when the tile is empty. With two or more snakes they
                // are hidden only if all share a team. For example, snakes 5 and 8 on rival teams
                // both stay visible, while two allies are both hidden.
                if (currentSnakesInTile.Count > 1) {
                    if (this.CheckIfSnakesAreSameTeam(context, currentSnakesInTileMappedPlayerIds)) {
                        // if the snakes are same team
                        this.ChangeSnakesInvisibleState(context, currentSnakesInTile.Values, true);
                    } else {
                        // if the snakes are different team
                        this.ChangeSnakesInvisibleState(context, currentSnakesInTile.Values, false);
                    }
                } else {
                    // if there is only one snake inside tile
                    this.ChangeSnakesInvisibleState(context, currentSnakesInTile.Values, true);
                }

                // Un-visible for unit does not in collide
                foreach (int snakeId in this.snakeIds) {
                    // A snake that is in snakeIds from the last tick but is gone now is made
                    // visible again. If its id no longer resolves, the lookup gives null and
                    // ChangeSnakeInvisibleState returns at once.
                    if (!currentSnakesInTile.ContainsKey(snakeId)) {
                        SnakeTO snake = context.LookupSnakeById(snakeId);
                        this.ChangeSnakeInvisibleState(context, snake, false);
                    }
                }

                // Set tile mapping
                this.snakeIds = new List<int>(currentSnakesInTile.Keys);

                // Calculate update tile TickNum
                this.nextActiveTick = context.progress.tickNum + template.tickIntervalInTicks;
            }
        }

        /// <summary>
        /// Compares each id with the first one only, so the method needs at least one entry;
        /// TickTile calls it only when two or more snakes are present.
        /// </summary>
        private bool CheckIfSnakesAreSameTeam(BattleProcessContext context, List<int> mappedPlayerIds) {
            int combinedMappedPlayerIdFirst = mappedPlayerIds[0];
            for (int i = 1; i < mappedPlayerIds.Count; i++) {
                if (!context.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(context.progress.teams, combinedMappedPlayerIdFirst, mappedPlayerIds[i])) {
                    return false;
                }
            }
            return true;
        }

        private void ChangeSnakesInvisibleState(BattleProcessContext context, Dictionary<int, SnakeTO>.ValueCollection snakes, bool invisible) {
            foreach (SnakeTO snake in snakes) {
                this.ChangeSnakeInvisibleState(context, snake, invisible);
            }
        }

        /// <summary>
        /// Applies the flag to both the active and the inactive heroes, so heroes that become
        /// active later already carry the right state.
        /// </summary>
        private void ChangeSnakeInvisibleState(BattleProcessContext context, SnakeTO snake, bool invisible) {
            if (snake == null) { return; }
            // Fix snake.heroes list
            foreach (HeroTO snakeHero in snake.heroes) {
                this.ChangeHeroInvisibleState(context, snakeHero, invisible);
            }

            // Fix snake.inactive heroes list
            foreach (HeroTO inactiveSnakeHero in snake.inactiveHeroes) {
                this.ChangeHeroInvisibleState(context, inactiveSnakeHero, invisible);
            }
        }

        /// <summary>
        /// combinedStats is created when it is missing so that the flag can be stored. An event is
        /// queued only when the flag really changes, so a snake that stays in the tile across ticks
        /// sends no repeat events.
        /// </summary>
        private void ChangeHeroInvisibleState(BattleProcessContext context, HeroTO hero, bool invisible) {
            if (hero.combinedStats == null) { hero.combinedStats = new HeroStatsTO(); }
            if (hero.combinedStats.isInvisible != invisible) {
                hero.combinedStats.isInvisible = invisible;
                context.actionEvents.Enqueue(new HeroInvisibilityEvent(hero.heroId, invisible));
            }
        }

        public InvisibleTileTO Clone() {
            return new InvisibleTileTO(this);
        }

        /// <summary>
        /// Creates a deep clone of this object.
        /// </summary>
        public override object CloneMessage() {
            return new InvisibleTileTO(this);
        }

        public override bool Equals(object other) {
            return Equals(other as InvisibleTileTO);
        }

        /// <summary>
        /// Two tiles are equal when every field matches, including the snake id list, which is
        /// compared through Comparator.
        /// </summary>
        public bool Equals(InvisibleTileTO other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (id != other.id) return false;
            if (!Comparator.Equals(templateId, other.templateId)) return false;
            if (!Comparator.Equals(bound, other.bound)) return false;
            if (nextActiveTick != other.nextActiveTick) return false;
            if (isValid != other.isValid) return false;
            if (mappedPlayerId != other.mappedPlayerId) return false;
            if (!Comparator.Equals(snakeIds, other.snakeIds)) return false;
            return true;
        }


        /// <summary>
        /// Fields that hold their default value (0, an empty or null templateId, a null bound,
        /// mappedPlayerId of -1) are left out of the XOR, which starts from 1.
        /// </summary>
        public override int GetHashCode() {
            int hash = 1;
            if (id != 0) hash ^= id.GetHashCode();
            if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
            if (bound != null) hash ^= bound.GetHashCode();
            if (nextActiveTick != 0) hash ^= nextActiveTick.GetHashCode();
            if (!isValid == false) hash ^= isValid.GetHashCode();
            if (mappedPlayerId != -1) hash ^= mappedPlayerId.GetHashCode();
            hash ^= snakeIds.GetHashCode();
            return hash;
        }


        /// <summary>
        /// Only field 101 is written here; the list is encoded through snakeIdsMeta.
        /// </summary>
        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
            FieldCodec.WriteTo(output, snakeIdsMeta, snakeIds);
        }

        /// <summary>
        /// Calculates the size of the message.
        /// </summary>
        /// <returns>
        /// Number of bytes in the serialized form of the message
        /// </returns>
        public override int CalculateSubMessageSize() {
            int size = 0;
            size += FieldCodec.CalculateSize(snakeIdsMeta, snakeIds);
            return size;
        }

        /// <summary>
        /// Scalar fields and templateId are overwritten and bound is merged field by field, but
        /// snakeIds is appended to. Merging a tile holding [5] into one holding [8] gives [8, 5].
        /// </summary>
        public void MergeFrom(InvisibleTileTO other) {
            if (other != null) {
                id = other.id;
                templateId = other.templateId;
                if (other.bound != null) {
                    if (bound == null) {
                        bound = new BoundingBoxTO();
                    }
                    bound.MergeFrom(other.bound);
                }
                nextActiveTick = other.nextActiveTick;
                isValid = other.isValid;
                mappedPlayerId = other.mappedPlayerId;
                snakeIds.AddRange(other.snakeIds);
            }
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 and skips any field number it does not handle. Field
        /// 101 values are appended to snakeIds one at a time through the ReadInto callback, so ids
        /// already in the list are kept.
        /// </summary>
        public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
                    default: input.SkipLastField(); break;
                    case 1: {
                            id = input.ReadInt32();
                            break;
                        }
                    case 3: {
                            templateId = input.ReadString();
                            break;
                        }
                    case 4: {
                            if (bound == null) {
                                bound = new BoundingBoxTO();
                            }
                            input.ReadMessage(bound);
                            break;
                        }
                    case 5: {
                            nextActiveTick = input.ReadInt32();
                            break;
                        }
                    case 6: {
                            isValid = input.ReadBool();
                            break;
                        }
                    case 7: {
                            mappedPlayerId = input.ReadInt32();
                            break;
                        }
                    case 101: {
                            FieldCodec.ReadInto(input, snakeIdsMeta, value => { snakeIds.Add(value); });
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Describes how snakeIds is encoded: field number 101, varint wire type, with each element
        /// encoded by Int32MessageCodec.
        /// </summary>
        public static FieldMeta<int> snakeIdsMeta = new FieldMeta<int>(false, 101, Google.Protobuf.WireFormat.WireType.Varint, new Int32MessageCodec());

    }
}
