/*
 * Holds the full state of one snake in a battle: identity and owner, movement and path-following
 * data, its heroes, cooldown and status ticks, applied effects, and counters, along with a few
 * queries used by battle logic. The rest is protobuf plumbing written against Google.Protobuf. It
 * covers a deep-copy constructor, field-by-field Equals, a hash that skips default values, WriteTo
 * and CalculateSize that must produce and count the same bytes, MergeFrom, and a tag switch in
 * ReadFrom. The two dictionaries are serialized as repeated messages and rebuilt keyed by a
 * property of each value, so keys and values must stay consistent; the Refresh methods restore
 * that after a key property changes.
 */
using System;
using Google.Protobuf;
using System.Collections.Generic;
using protobuf;
using snake.gameconfig;
using snake.model.effects;

namespace snake.model {
  /// <summary>
  /// Mutable battle model for one snake whose fields are public and set directly. Adding a field
  /// means updating the copy constructor, Equals, GetHashCode, WriteTo, CalculateSize, MergeFrom
  /// and ReadFrom together.
  /// </summary>
  public class SnakeTO : IMessage<SnakeTO>, IDeepCloneable<SnakeTO>, IEquatable<SnakeTO> {
    /// <summary>
    /// Key extractor for appliedEffects: each effect is stored under its own effectType.
    /// </summary>
    public static snake.model.effects.EffectType GetappliedEffectsItemKey(snake.model.effects.StatsEffects item) {
      return item.effectType;
    }

    /// <summary>
    /// Changing the key on an item already in appliedEffects does not move it within the
    /// dictionary; call RefreshappliedEffectsMap afterwards.
    /// </summary>
    public static void SetappliedEffectsItemKey(snake.model.effects.StatsEffects item, snake.model.effects.EffectType key) {
      item.effectType = key;
    }

    /// <summary>
    /// Rebuilds the dictionary from the current values so each value is keyed by its present
    /// effectType. values still refers to the old dictionary, which is never modified because the
    /// field is reassigned first, so enumerating it is allowed. If two values now share an
    /// effectType, the one enumerated later wins and the other is dropped.
    /// </summary>
    public void RefreshappliedEffectsMap() {
      var values = appliedEffects.Values;
      appliedEffects = new Dictionary<snake.model.effects.EffectType, snake.model.effects.StatsEffects>();
      foreach(var item in values) {
        appliedEffects[item.effectType] = item;
      }
    }

    /// <summary>
    /// Key extractor for spellUsages: each usage is stored under its own spellId.
    /// </summary>
    public static string GetspellUsagesItemKey(SpellUsageTO item) {
      return item.spellId;
    }

    public static void SetspellUsagesItemKey(SpellUsageTO item, string key) {
      item.spellId = key;
    }

    /// <summary>
    /// Same rebuild as RefreshappliedEffectsMap but keyed by spellId; a later value with a
    /// duplicate id replaces an earlier one.
    /// </summary>
    public void RefreshspellUsagesMap() {
      var values = spellUsages.Values;
      spellUsages = new Dictionary<string, SpellUsageTO>();
      foreach(var item in values) {
        spellUsages[item.spellId] = item;
      }
    }

    /// <summary>
    /// Repeated message fields are handled through FieldMeta descriptors: field number,
    /// length-delimited wire type, and a codec that creates an empty instance per element. heroes
    /// uses field 6.
    /// </summary>
    public static FieldMeta<HeroTO> heroesMeta = new FieldMeta<HeroTO>(false, 6, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<HeroTO>(() => new HeroTO()));
    public static FieldMeta<TurningPoint> turningPointsMeta = new FieldMeta<TurningPoint>(false, 7, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<TurningPoint>(() => new TurningPoint()));
    public static FieldMeta<HeroTO> inactiveHeroesMeta = new FieldMeta<HeroTO>(false, 28, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<HeroTO>(() => new HeroTO()));
    /// <summary>
    /// appliedEffects values are written as plain repeated field 29. Keys are not stored; they are
    /// recomputed from each effect's effectType on read.
    /// </summary>
    public static FieldMeta<snake.model.effects.StatsEffects> appliedEffectsMeta = new FieldMeta<snake.model.effects.StatsEffects>(false, 29, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<snake.model.effects.StatsEffects>(() => new snake.model.effects.StatsEffects()));
    public static FieldMeta<snake.gameconfig.LongPosition> pathPointsMeta = new FieldMeta<snake.gameconfig.LongPosition>(false, 30, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<snake.gameconfig.LongPosition>(() => new snake.gameconfig.LongPosition()));
    /// <summary>
    /// spellUsages uses field 107 and, like appliedEffects, stores only values.
    /// </summary>
    public static FieldMeta<SpellUsageTO> spellUsagesMeta = new FieldMeta<SpellUsageTO>(false, 107, Google.Protobuf.WireFormat.WireType.LengthDelimited, new MessageClassCodec<SpellUsageTO>(() => new SpellUsageTO()));
    
    public int snakeId;
    public int mappedPlayerId;
    public snake.gameconfig.Direction facing;
    public int actionSeqId;
    public int speed;
    /// <summary>
    /// Ordered hero chain. Index 0 is returned as the leader, GetRandomHero only counts the
    /// non-summoned heroes before the first summon, and an empty list makes IsDead true.
    /// </summary>
    public List<HeroTO> heroes = new List<HeroTO>();
    public List<TurningPoint> turningPoints = new List<TurningPoint>();
    /// <summary>
    /// May be null; cloning, equality, hashing and serialization all handle the null case.
    /// </summary>
    public LongPosition snakePosition;
    public BoundingBoxTO bound;
    public int respawnTick;
    public int coolDownTick;
    public int nextSpellAvailableTick;
    public int numberOfTimesDied;
    /// <summary>
    /// Per-snake loot, summed per team by the essence condition to decide the leading team.
    /// </summary>
    public int lootCollected;
    public bool isNpcSnake;
    public int speedBoostReadonlyCache;
    /// <summary>
    /// Defaults to true, so WriteTo writes it only when false and GetHashCode mixes it in only when
    /// false.
    /// </summary>
    public bool dynamicAutoCollision = true;
    public bool isMirror;
    public List<HeroTO> inactiveHeroes = new List<HeroTO>();
    /// <summary>
    /// Invariant: each entry's key equals its value's effectType. ReadFrom and
    /// RefreshappliedEffectsMap both rely on it.
    /// </summary>
    public Dictionary<snake.model.effects.EffectType, snake.model.effects.StatsEffects> appliedEffects = new Dictionary<snake.model.effects.EffectType, snake.model.effects.StatsEffects>();
    public List<LongPosition> pathPoints = new List<LongPosition>();
    public int currentPathPointIdx;
    public bool isStopped;
    public int lastAttackedFromMappedPlayerId;
    public int teleportExpiryTick;
    /// <summary>
    /// May be null or empty. A null id is left out of the output, while an empty string is still
    /// written.
    /// </summary>
    public string teleportTileId;
    public int killedTick;
    /// <summary>
    /// IsSnakeMovable and IsSnakeAttackable return false until the current tick reaches this value.
    /// </summary>
    public int frozenToTick;
    public bool isDizzy;
    public bool isBossSnake;
    public int lastBattleEngagingTick;
    public int nextAutoHealingTick;
    public int lastChangePathPointsTick;
    public int heroCubeCount;
    public int shieldCubeCount;
    public int healthCubeCount;
    public int snakeKillCount;
    public int snakeDeathCount;
    /// <summary>
    /// Invariant: each entry's key equals its value's spellId.
    /// </summary>
    public Dictionary<string, SpellUsageTO> spellUsages = new Dictionary<string, SpellUsageTO>();
    public int heroCubeTotalCount;

    public SnakeTO() {
    }

    /// <summary>
    /// Deep copy: lists, dictionaries and nested messages go through Cloner, while scalars and the
    /// immutable teleportTileId string are assigned directly.
    /// </summary>
    public SnakeTO(SnakeTO other) : this() {
      snakeId = other.snakeId;
      mappedPlayerId = other.mappedPlayerId;
      facing = other.facing;
      actionSeqId = other.actionSeqId;
      speed = other.speed;
      heroes = Cloner.Clone(other.heroes);
      turningPoints = Cloner.Clone(other.turningPoints);
      // Null nested messages stay null instead of being cloned.
      snakePosition = other.snakePosition != null ? Cloner.Clone(other.snakePosition) : null;
      bound = other.bound != null ? Cloner.Clone(other.bound) : null;
      respawnTick = other.respawnTick;
      coolDownTick = other.coolDownTick;
      nextSpellAvailableTick = other.nextSpellAvailableTick;
      numberOfTimesDied = other.numberOfTimesDied;
      lootCollected = other.lootCollected;
      isNpcSnake = other.isNpcSnake;
      speedBoostReadonlyCache = other.speedBoostReadonlyCache;
      dynamicAutoCollision = other.dynamicAutoCollision;
      isMirror = other.isMirror;
      inactiveHeroes = Cloner.Clone(other.inactiveHeroes);
      // Dictionaries are cloned as a whole, so the copy gets its own dictionary instance.
      appliedEffects = Cloner.Clone(other.appliedEffects);
      pathPoints = Cloner.Clone(other.pathPoints);
      currentPathPointIdx = other.currentPathPointIdx;
      isStopped = other.isStopped;
      lastAttackedFromMappedPlayerId = other.lastAttackedFromMappedPlayerId;
      teleportExpiryTick = other.teleportExpiryTick;
      teleportTileId = other.teleportTileId;
      killedTick = other.killedTick;
      frozenToTick = other.frozenToTick;
      isDizzy = other.isDizzy;
      isBossSnake = other.isBossSnake;
      lastBattleEngagingTick = other.lastBattleEngagingTick;
      nextAutoHealingTick = other.nextAutoHealingTick;
      lastChangePathPointsTick = other.lastChangePathPointsTick;
      heroCubeCount = other.heroCubeCount;
      shieldCubeCount = other.shieldCubeCount;
      healthCubeCount = other.healthCubeCount;
      snakeKillCount = other.snakeKillCount;
      snakeDeathCount = other.snakeDeathCount;
      spellUsages = Cloner.Clone(other.spellUsages);
      heroCubeTotalCount = other.heroCubeTotalCount;
    }

    /// <summary>
    /// An existing entry is incremented in place. An unknown spellId gets a new entry whose spellId
    /// matches its key, keeping the dictionary invariant.
    /// </summary>
    public void IncreaseSpellUsage(string spellId) {
      if(spellUsages.ContainsKey(spellId)) {
        spellUsages[spellId].spellCount += 1;  
        return;
      }
      var spellUsageTO = new SpellUsageTO();
      spellUsageTO.spellId = spellId;
      spellUsageTO.spellCount = 0;
      spellUsages.Add(spellId, spellUsageTO);
    }

    /// <summary>
    /// Movable only when not stopped and any freeze has ended. With frozenToTick 120, tick 119
    /// returns false and tick 120 returns true.
    /// </summary>
    public bool IsSnakeMovable(int currentTick) {
      return !isStopped && frozenToTick <= currentTick;
    }

    /// <summary>
    /// Unlike IsSnakeMovable this ignores isStopped; only the freeze matters.
    /// </summary>
    public bool IsSnakeAttackable(int currentTick) {
      return frozenToTick <= currentTick;
    }

    /// <summary>
    /// True for NPC and mirror snakes; isBossSnake does not affect the result.
    /// </summary>
    public bool IsDestroyable() {
      return isNpcSnake || isMirror;
    }

    /// <summary>
    /// Death is defined purely by an empty heroes list, regardless of killedTick or respawnTick.
    /// </summary>
    public bool IsDead() {
      return heroes.Count == 0;
    }

    /// <summary>
    /// Returns null for an empty chain.
    /// </summary>
    public HeroTO GetSnakeLeader() {
      if(heroes.Count > 0) {
        return heroes[0];
      } else {
        return null;
      }
    }

    /// <summary>
    /// Counts the leading run of non-summoned heroes and picks one of them through the given random
    /// number generator, passing battleProgress along to GetInRangeWithRecord.
    /// </summary>
    public HeroTO GetRandomHero(BattleOngoingTO battleProgress, RandomNumberGenerator rng) {
      var aliveMainHeroes = 0;
      for(var i=0; i<heroes.Count; ++i) {
        var hero = heroes[i];
        // Counting stops at the first summon, so a non-summoned hero placed after a summon is not
        // counted. For [A, B, summon, C] the count is 2 and the bounds passed are 0 and 2.
        if(hero.isSummon) {
          break;
        }
        ++aliveMainHeroes;
      }

      // With no leading main hero, including an empty list or one that starts with a summon,
      // returns null without drawing a random number.
      if(aliveMainHeroes > 0) {
        var randomInd = rng.GetInRangeWithRecord(battleProgress, 0, aliveMainHeroes);
        var randomHero = heroes[randomInd];
        return randomHero;
      }

      return null;
    }

    public SnakeTO Clone() {
      return new SnakeTO(this);
    }

    /// <summary>
    /// Untyped counterpart of Clone; both build the same deep copy.
    /// </summary>
    public object CloneMessage() {
      return new SnakeTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SnakeTO);
    }

    /// <summary>
    /// Compares every field, with nested messages and collections going through Comparator, and
    /// returns false at the first difference.
    /// </summary>
    public bool Equals(SnakeTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (snakeId != other.snakeId) return false;
      if (mappedPlayerId != other.mappedPlayerId) return false;
      if (facing != other.facing) return false;
      if (actionSeqId != other.actionSeqId) return false;
      if (speed != other.speed) return false;
      if(!Comparator.Equals(heroes, other.heroes)) return false;
      if(!Comparator.Equals(turningPoints, other.turningPoints)) return false;
      if(!Comparator.Equals(snakePosition, other.snakePosition)) return false;
      if(!Comparator.Equals(bound, other.bound)) return false;
      if (respawnTick != other.respawnTick) return false;
      if (coolDownTick != other.coolDownTick) return false;
      if (nextSpellAvailableTick != other.nextSpellAvailableTick) return false;
      if (numberOfTimesDied != other.numberOfTimesDied) return false;
      if (lootCollected != other.lootCollected) return false;
      if (isNpcSnake != other.isNpcSnake) return false;
      if (speedBoostReadonlyCache != other.speedBoostReadonlyCache) return false;
      if (dynamicAutoCollision != other.dynamicAutoCollision) return false;
      if (isMirror != other.isMirror) return false;
      if(!Comparator.Equals(inactiveHeroes, other.inactiveHeroes)) return false;
      if(!Comparator.Equals(appliedEffects, other.appliedEffects)) return false;
      if(!Comparator.Equals(pathPoints, other.pathPoints)) return false;
      if (currentPathPointIdx != other.currentPathPointIdx) return false;
      if (isStopped != other.isStopped) return false;
      if (lastAttackedFromMappedPlayerId != other.lastAttackedFromMappedPlayerId) return false;
      if (teleportExpiryTick != other.teleportExpiryTick) return false;
      if (!Comparator.Equals(teleportTileId, other.teleportTileId)) return false;
      if (killedTick != other.killedTick) return false;
      if (frozenToTick != other.frozenToTick) return false;
      if (isDizzy != other.isDizzy) return false;
      if (isBossSnake != other.isBossSnake) return false;
      if (lastBattleEngagingTick != other.lastBattleEngagingTick) return false;
      if (nextAutoHealingTick != other.nextAutoHealingTick) return false;
      if (lastChangePathPointsTick != other.lastChangePathPointsTick) return false;
      if (heroCubeCount != other.heroCubeCount) return false;
      if (shieldCubeCount != other.shieldCubeCount) return false;
      if (healthCubeCount != other.healthCubeCount) return false;
      if (snakeKillCount != other.snakeKillCount) return false;
      if (snakeDeathCount != other.snakeDeathCount) return false;
      if(!Comparator.Equals(spellUsages, other.spellUsages)) return false;
      if (heroCubeTotalCount != other.heroCubeTotalCount) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in each scalar only when it differs from its default, mirroring the
    /// fields WriteTo omits. Collections go through Comparator.GetHashCode unconditionally.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (snakeId != 0) hash ^= snakeId.GetHashCode();
      if (mappedPlayerId != 0) hash ^= mappedPlayerId.GetHashCode();
      if (facing != 0) hash ^= facing.GetHashCode();
      if (actionSeqId != 0) hash ^= actionSeqId.GetHashCode();
      if (speed != 0) hash ^= speed.GetHashCode();
      hash ^= Comparator.GetHashCode(heroes);
      hash ^= Comparator.GetHashCode(turningPoints);
      if (snakePosition != null) hash ^= snakePosition.GetHashCode();
      if (bound != null) hash ^= bound.GetHashCode();
      if (respawnTick != 0) hash ^= respawnTick.GetHashCode();
      if (coolDownTick != 0) hash ^= coolDownTick.GetHashCode();
      if (nextSpellAvailableTick != 0) hash ^= nextSpellAvailableTick.GetHashCode();
      if (numberOfTimesDied != 0) hash ^= numberOfTimesDied.GetHashCode();
      if (lootCollected != 0) hash ^= lootCollected.GetHashCode();
      if (isNpcSnake != false) hash ^= isNpcSnake.GetHashCode();
      if (speedBoostReadonlyCache != 0) hash ^= speedBoostReadonlyCache.GetHashCode();
      if (dynamicAutoCollision != true) hash ^= dynamicAutoCollision.GetHashCode();
      if (isMirror != false) hash ^= isMirror.GetHashCode();
      hash ^= Comparator.GetHashCode(inactiveHeroes);
      hash ^= Comparator.GetHashCode(appliedEffects);
      hash ^= Comparator.GetHashCode(pathPoints);
      if (currentPathPointIdx != 0) hash ^= currentPathPointIdx.GetHashCode();
      if (isStopped != false) hash ^= isStopped.GetHashCode();
      if (lastAttackedFromMappedPlayerId != 0) hash ^= lastAttackedFromMappedPlayerId.GetHashCode();
      if (teleportExpiryTick != 0) hash ^= teleportExpiryTick.GetHashCode();
      // Null and empty ids both add nothing to the hash.
      if (teleportTileId != null && teleportTileId.Length != 0) hash ^= teleportTileId.GetHashCode();
      if (killedTick != 0) hash ^= killedTick.GetHashCode();
      if (frozenToTick != 0) hash ^= frozenToTick.GetHashCode();
      if (isDizzy != false) hash ^= isDizzy.GetHashCode();
      if (isBossSnake != false) hash ^= isBossSnake.GetHashCode();
      if (lastBattleEngagingTick != 0) hash ^= lastBattleEngagingTick.GetHashCode();
      if (nextAutoHealingTick != 0) hash ^= nextAutoHealingTick.GetHashCode();
      if (lastChangePathPointsTick != 0) hash ^= lastChangePathPointsTick.GetHashCode();
      if (heroCubeCount != 0) hash ^= heroCubeCount.GetHashCode();
      if (shieldCubeCount != 0) hash ^= shieldCubeCount.GetHashCode();
      if (healthCubeCount != 0) hash ^= healthCubeCount.GetHashCode();
      if (snakeKillCount != 0) hash ^= snakeKillCount.GetHashCode();
      if (snakeDeathCount != 0) hash ^= snakeDeathCount.GetHashCode();
      hash ^= Comparator.GetHashCode(spellUsages);
      if (heroCubeTotalCount != 0) hash ^= heroCubeTotalCount.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes fields in ascending field-number order using precomputed raw tags. Each tag is the
    /// varint of (field number &lt;&lt; 3) | wire type; for example, 8 is field 1 as a varint and
    /// 66 is field 8 length-delimited. Default-valued scalars and null messages are omitted.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (snakeId != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(snakeId);
      }
      if (mappedPlayerId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(mappedPlayerId);
      }
      if (facing != 0) {
        output.WriteRawTag(24);
        output.WriteEnum((int) facing);
      }
      if (actionSeqId != 0) {
        output.WriteRawTag(32);
        output.WriteInt32(actionSeqId);
      }
      if (speed != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(speed);
      }
      // Repeated fields are delegated to FieldCodec with their FieldMeta, which carries the field
      // number and codec.
      FieldCodec.WriteTo<HeroTO>(output, heroesMeta, heroes);
      FieldCodec.WriteTo<TurningPoint>(output, turningPointsMeta, turningPoints);
      if (snakePosition != null) {
        output.WriteRawTag(66);
        output.WriteMessage(snakePosition);
      }
      if (bound != null) {
        output.WriteRawTag(74);
        output.WriteMessage(bound);
      }
      if (respawnTick != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(respawnTick);
      }
      if (coolDownTick != 0) {
        output.WriteRawTag(96);
        output.WriteInt32(coolDownTick);
      }
      if (nextSpellAvailableTick != 0) {
        output.WriteRawTag(104);
        output.WriteInt32(nextSpellAvailableTick);
      }
      if (numberOfTimesDied != 0) {
        // Field numbers from 16 up need two tag bytes. Field 19 as a varint is 19 << 3 = 152,
        // encoded as 152 (low seven bits 24 plus the continuation bit) followed by 1.
        output.WriteRawTag(152, 1);
        output.WriteInt32(numberOfTimesDied);
      }
      if (lootCollected != 0) {
        output.WriteRawTag(160, 1);
        output.WriteInt32(lootCollected);
      }
      if (isNpcSnake != false) {
        output.WriteRawTag(176, 1);
        output.WriteBool(isNpcSnake);
      }
      if (speedBoostReadonlyCache != 0) {
        output.WriteRawTag(192, 1);
        output.WriteInt32(speedBoostReadonlyCache);
      }
      if (dynamicAutoCollision != true) {
        output.WriteRawTag(208, 1);
        output.WriteBool(dynamicAutoCollision);
      }
      if (isMirror != false) {
        output.WriteRawTag(216, 1);
        output.WriteBool(isMirror);
      }
      FieldCodec.WriteTo<HeroTO>(output, inactiveHeroesMeta, inactiveHeroes);
      // Dictionaries are written as their values, in the dictionary's enumeration order.
      FieldCodec.WriteTo<snake.model.effects.StatsEffects>(output, appliedEffectsMeta, appliedEffects.Values);
      FieldCodec.WriteTo<LongPosition>(output, pathPointsMeta, pathPoints);
      if (currentPathPointIdx != 0) {
        output.WriteRawTag(248, 1);
        output.WriteInt32(currentPathPointIdx);
      }
      if (isStopped != false) {
        output.WriteRawTag(128, 2);
        output.WriteBool(isStopped);
      }
      if (lastAttackedFromMappedPlayerId != 0) {
        output.WriteRawTag(136, 2);
        output.WriteInt32(lastAttackedFromMappedPlayerId);
      }
      if (teleportExpiryTick != 0) {
        output.WriteRawTag(144, 2);
        output.WriteInt32(teleportExpiryTick);
      }
      // Written whenever non-null, so an empty string still produces a tag and a zero length.
      if (teleportTileId != null) {
        output.WriteRawTag(154, 2);
        output.WriteString(teleportTileId);
      }
      if (killedTick != 0) {
        output.WriteRawTag(160, 2);
        output.WriteInt32(killedTick);
      }
      if (frozenToTick != 0) {
        output.WriteRawTag(168, 2);
        output.WriteInt32(frozenToTick);
      }
      if (isDizzy != false) {
        output.WriteRawTag(176, 2);
        output.WriteBool(isDizzy);
      }
      if (isBossSnake != false) {
        output.WriteRawTag(184, 2);
        output.WriteBool(isBossSnake);
      }
      if (lastBattleEngagingTick != 0) {
        output.WriteRawTag(192, 2);
        output.WriteInt32(lastBattleEngagingTick);
      }
      if (nextAutoHealingTick != 0) {
        output.WriteRawTag(200, 2);
        output.WriteInt32(nextAutoHealingTick);
      }
      if (lastChangePathPointsTick != 0) {
        output.WriteRawTag(208, 2);
        output.WriteInt32(lastChangePathPointsTick);
      }
      if (heroCubeCount != 0) {
        // Field 101 as a varint is 101 << 3 = 808, encoded as 168 (808 & 127 = 40, plus the
        // continuation bit) followed by 6 (808 >> 7).
        output.WriteRawTag(168, 6);
        output.WriteInt32(heroCubeCount);
      }
      if (shieldCubeCount != 0) {
        output.WriteRawTag(176, 6);
        output.WriteInt32(shieldCubeCount);
      }
      if (healthCubeCount != 0) {
        output.WriteRawTag(184, 6);
        output.WriteInt32(healthCubeCount);
      }
      if (snakeKillCount != 0) {
        output.WriteRawTag(200, 6);
        output.WriteInt32(snakeKillCount);
      }
      if (snakeDeathCount != 0) {
        output.WriteRawTag(208, 6);
        output.WriteInt32(snakeDeathCount);
      }
      FieldCodec.WriteTo<SpellUsageTO>(output, spellUsagesMeta, spellUsages.Values);
      if (heroCubeTotalCount != 0) {
        output.WriteRawTag(224, 6);
        output.WriteInt32(heroCubeTotalCount);
      }
    }

    /// <summary>
    /// Must count exactly the bytes WriteTo emits. Each field costs its tag size (1 byte for field
    /// numbers below 16, 2 bytes for the higher numbers used here) plus its payload.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (snakeId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(snakeId);
      }
      if (mappedPlayerId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(mappedPlayerId);
      }
      if (facing != 0) {
        size += 1 + CodedOutputStream.ComputeEnumSize((int) facing);
      }
      if (actionSeqId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(actionSeqId);
      }
      if (speed != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(speed);
      }
      size += FieldCodec.CalculateSize<HeroTO>(heroesMeta, heroes);
      size += FieldCodec.CalculateSize<TurningPoint>(turningPointsMeta, turningPoints);
      if (snakePosition != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(snakePosition);
      }
      if (bound != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(bound);
      }
      if (respawnTick != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(respawnTick);
      }
      if (coolDownTick != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(coolDownTick);
      }
      if (nextSpellAvailableTick != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(nextSpellAvailableTick);
      }
      if (numberOfTimesDied != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(numberOfTimesDied);
      }
      if (lootCollected != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(lootCollected);
      }
      if (isNpcSnake != false) {
        // A bool payload is always one byte, so each set flag costs 2 + 1.
        size += 2 + 1;
      }
      if (speedBoostReadonlyCache != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(speedBoostReadonlyCache);
      }
      if (dynamicAutoCollision != true) {
        size += 2 + 1;
      }
      if (isMirror != false) {
        size += 2 + 1;
      }
      size += FieldCodec.CalculateSize<HeroTO>(inactiveHeroesMeta, inactiveHeroes);
      size += FieldCodec.CalculateSize<snake.model.effects.StatsEffects>(appliedEffectsMeta, appliedEffects.Values);
      size += FieldCodec.CalculateSize<LongPosition>(pathPointsMeta, pathPoints);
      if (currentPathPointIdx != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(currentPathPointIdx);
      }
      if (isStopped != false) {
        size += 2 + 1;
      }
      if (lastAttackedFromMappedPlayerId != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(lastAttackedFromMappedPlayerId);
      }
      if (teleportExpiryTick != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(teleportExpiryTick);
      }
      if (teleportTileId != null) {
        // ComputeStringSize includes the length prefix, so only the two tag bytes are added.
        size += 2 + CodedOutputStream.ComputeStringSize(teleportTileId);
      }
      if (killedTick != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(killedTick);
      }
      if (frozenToTick != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(frozenToTick);
      }
      if (isDizzy != false) {
        size += 2 + 1;
      }
      if (isBossSnake != false) {
        size += 2 + 1;
      }
      if (lastBattleEngagingTick != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(lastBattleEngagingTick);
      }
      if (nextAutoHealingTick != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(nextAutoHealingTick);
      }
      if (lastChangePathPointsTick != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(lastChangePathPointsTick);
      }
      if (heroCubeCount != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(heroCubeCount);
      }
      if (shieldCubeCount != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(shieldCubeCount);
      }
      if (healthCubeCount != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(healthCubeCount);
      }
      if (snakeKillCount != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(snakeKillCount);
      }
      if (snakeDeathCount != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(snakeDeathCount);
      }
      // Counts the dictionary values the same way WriteTo writes them.
      size += FieldCodec.CalculateSize<SpellUsageTO>(spellUsagesMeta, spellUsages.Values);
      if (heroCubeTotalCount != 0) {
        size += 2 + CodedOutputStream.ComputeInt32Size(heroCubeTotalCount);
      }
      return size;
    }

    /// <summary>
    /// Every scalar is copied from other even when it holds its default, so merging a fresh SnakeTO
    /// resets the scalars to 0 or false, dynamicAutoCollision to true, and teleportTileId to null.
    /// A null other is a no-op.
    /// </summary>
    public void MergeFrom(SnakeTO other) {
      if (other == null) {
        return;
      }
      snakeId = other.snakeId;
      mappedPlayerId = other.mappedPlayerId;
      facing = other.facing;
      actionSeqId = other.actionSeqId;
      speed = other.speed;
      // Lists are appended rather than replaced, and the appended objects are shared with other,
      // not cloned.
      heroes.AddRange(other.heroes);
      turningPoints.AddRange(other.turningPoints);
      if (other.snakePosition != null) {
        // Nested messages are merged into the existing instance, which is created empty when
        // missing.
        if (snakePosition == null) {
          snakePosition = new LongPosition();
        }
        snakePosition.MergeFrom(other.snakePosition);
      }
      if (other.bound != null) {
        if (bound == null) {
          bound = new BoundingBoxTO();
        }
        bound.MergeFrom(other.bound);
      }
      respawnTick = other.respawnTick;
      coolDownTick = other.coolDownTick;
      nextSpellAvailableTick = other.nextSpellAvailableTick;
      numberOfTimesDied = other.numberOfTimesDied;
      lootCollected = other.lootCollected;
      isNpcSnake = other.isNpcSnake;
      speedBoostReadonlyCache = other.speedBoostReadonlyCache;
      dynamicAutoCollision = other.dynamicAutoCollision;
      isMirror = other.isMirror;
      inactiveHeroes.AddRange(other.inactiveHeroes);
      // Dictionaries are combined through DictionaryConcat.Concat, and the result replaces the
      // field.
      appliedEffects = DictionaryConcat.Concat<snake.model.effects.EffectType, snake.model.effects.StatsEffects>(appliedEffects, other.appliedEffects);
      pathPoints.AddRange(other.pathPoints);
      currentPathPointIdx = other.currentPathPointIdx;
      isStopped = other.isStopped;
      lastAttackedFromMappedPlayerId = other.lastAttackedFromMappedPlayerId;
      teleportExpiryTick = other.teleportExpiryTick;
      teleportTileId = other.teleportTileId;
      killedTick = other.killedTick;
      frozenToTick = other.frozenToTick;
      isDizzy = other.isDizzy;
      isBossSnake = other.isBossSnake;
      lastBattleEngagingTick = other.lastBattleEngagingTick;
      nextAutoHealingTick = other.nextAutoHealingTick;
      lastChangePathPointsTick = other.lastChangePathPointsTick;
      heroCubeCount = other.heroCubeCount;
      shieldCubeCount = other.shieldCubeCount;
      healthCubeCount = other.healthCubeCount;
      snakeKillCount = other.snakeKillCount;
      snakeDeathCount = other.snakeDeathCount;
      spellUsages = DictionaryConcat.Concat<string, SpellUsageTO>(spellUsages, other.spellUsages);
      heroCubeTotalCount = other.heroCubeTotalCount;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0. Field numbers without a case, such as 11, are skipped.
    /// </summary>
    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            snakeId = input.ReadInt32();
            break;
          }
          case 2: {
            mappedPlayerId = input.ReadInt32();
            break;
          }
          case 3: {
            // The enum is cast from its int value, and C# does not range-check such casts, so
            // unknown numbers are kept as they are.
            facing = (snake.gameconfig.Direction) input.ReadEnum();
            break;
          }
          case 4: {
            actionSeqId = input.ReadInt32();
            break;
          }
          case 5: {
            speed = input.ReadInt32();
            break;
          }
          case 6: {
            // Each occurrence appends, so reading into a non-empty object extends its lists rather
            // than replacing them.
            FieldCodec.ReadInto<HeroTO>(input, heroesMeta, (HeroTO v) => heroes.Add(v));
            break;
          }
          case 7: {
            FieldCodec.ReadInto<TurningPoint>(input, turningPointsMeta, (TurningPoint v) => turningPoints.Add(v));
            break;
          }
          case 8: {
            if (snakePosition == null) {
              snakePosition = new LongPosition();
            }
            // Reads into the existing position when one is set, merging instead of replacing.
            input.ReadMessage(snakePosition);
            break;
          }
          case 9: {
            if (bound == null) {
              bound = new BoundingBoxTO();
            }
            input.ReadMessage(bound);
            break;
          }
          case 10: {
            respawnTick = input.ReadInt32();
            break;
          }
          case 12: {
            coolDownTick = input.ReadInt32();
            break;
          }
          case 13: {
            nextSpellAvailableTick = input.ReadInt32();
            break;
          }
          case 19: {
            numberOfTimesDied = input.ReadInt32();
            break;
          }
          case 20: {
            lootCollected = input.ReadInt32();
            break;
          }
          case 22: {
            isNpcSnake = input.ReadBool();
            break;
          }
          case 24: {
            speedBoostReadonlyCache = input.ReadInt32();
            break;
          }
          case 26: {
            dynamicAutoCollision = input.ReadBool();
            break;
          }
          case 27: {
            isMirror = input.ReadBool();
            break;
          }
          case 28: {
            FieldCodec.ReadInto<HeroTO>(input, inactiveHeroesMeta, (HeroTO v) => inactiveHeroes.Add(v));
            break;
          }
          case 29: {
            // Rebuilds the key from each decoded effect. Dictionary.Add throws ArgumentException
            // if that effectType is already present, whether it came from an earlier element or
            // from existing content.
            FieldCodec.ReadInto<snake.model.effects.StatsEffects>(input, appliedEffectsMeta, (snake.model.effects.StatsEffects v) => appliedEffects.Add(v.effectType, v));
            break;
          }
          case 30: {
            FieldCodec.ReadInto<LongPosition>(input, pathPointsMeta, (LongPosition v) => pathPoints.Add(v));
            break;
          }
          case 31: {
            currentPathPointIdx = input.ReadInt32();
            break;
          }
          case 32: {
            isStopped = input.ReadBool();
            break;
          }
          case 33: {
            lastAttackedFromMappedPlayerId = input.ReadInt32();
            break;
          }
          case 34: {
            teleportExpiryTick = input.ReadInt32();
            break;
          }
          case 35: {
            // Unlike WriteTo's null check, a present field always yields a string, possibly empty.
            teleportTileId = input.ReadString();
            break;
          }
          case 36: {
            killedTick = input.ReadInt32();
            break;
          }
          case 37: {
            frozenToTick = input.ReadInt32();
            break;
          }
          case 38: {
            isDizzy = input.ReadBool();
            break;
          }
          case 39: {
            isBossSnake = input.ReadBool();
            break;
          }
          case 40: {
            lastBattleEngagingTick = input.ReadInt32();
            break;
          }
          case 41: {
            nextAutoHealingTick = input.ReadInt32();
            break;
          }
          case 42: {
            lastChangePathPointsTick = input.ReadInt32();
            break;
          }
          case 101: {
            heroCubeCount = input.ReadInt32();
            break;
          }
          case 102: {
            shieldCubeCount = input.ReadInt32();
            break;
          }
          case 103: {
            healthCubeCount = input.ReadInt32();
            break;
          }
          case 105: {
            snakeKillCount = input.ReadInt32();
            break;
          }
          case 106: {
            snakeDeathCount = input.ReadInt32();
            break;
          }
          case 107: {
            // Keyed by the decoded spellId; a duplicate id throws the same way as for
            // appliedEffects.
            FieldCodec.ReadInto<SpellUsageTO>(input, spellUsagesMeta, (SpellUsageTO v) => spellUsages.Add(v.spellId, v));
            break;
          }
          case 108: {
            heroCubeTotalCount = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
