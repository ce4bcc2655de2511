/*
 * Holds one hero's battle state as a protobuf message with public fields, along with a few
 * tick-based state queries and a movement check used during battle processing. WriteTo serializes
 * the fields, CalculateSize predicts exactly the bytes WriteTo will emit, and ReadFrom parses them
 * back. All three must therefore agree on field numbers, wire types and which default values are
 * skipped. Copies are made through the copy constructor (Clone, CloneMessage), while MergeFrom
 * overwrites an existing instance in place. IsDirectionAvailable reads several collision
 * repositories from a BattleProcessContext, and from this hero it reads only mappedPlayerId.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
using System;
using protobuf;
using snake.gameconfig;
using UnityEngine;
using pb = global::Google.Protobuf;

namespace snake.model
{
/// <summary>
/// Mutable message with public fields and no property wrappers, so any caller can change state
/// directly. Equality, hashing, cloning and the wire format all walk the same field list, so a
/// field added here must be added to every one of those methods.
/// </summary>
public class HeroTO  : pb::IMessage<HeroTO>, pb::IMessage, IEquatable<HeroTO>, pb::IDeepCloneable<HeroTO> {
    
    
  /// <summary>
  /// Serialized as field 1 and skipped when 0, so an id of 0 never reaches the wire and reads back
  /// as the default 0.
  /// </summary>
  public int heroId;
    
  public string templateId;
    
  /// <summary>
  /// IsAlive treats any positive value as alive. At the default of 0 a hero counts as dead unless
  /// deathTick is still ahead of the current tick.
  /// </summary>
  public int hp;
    
  /// <summary>
  /// Nested message where null means absent. ReadFrom and MergeFrom create it on demand before
  /// merging into it.
  /// </summary>
  public snake.gameconfig.LongPosition position;
    
  public int actionAvailabeTick;
    
  /// <summary>
  /// IsDirectionAvailable compares this value with the mappedPlayerId of a colliding hero to decide
  /// whether that hero is on the same player or team.
  /// </summary>
  public int mappedPlayerId;
    
  /// <summary>
  /// IsAlive keeps a hero counted as alive while this tick is still greater than the current tick,
  /// even at hp 0.
  /// </summary>
  public int deathTick;
    
  /// <summary>
  /// IsLeader reads 0 as the snake's leading hero. Because the default is also 0, a freshly
  /// constructed HeroTO counts as a leader until this is set.
  /// </summary>
  public int distanceToSnakeHead;
    
  public snake.gameconfig.Direction direction;
    
  public BehaviourStateTO behaviourState;
    
  public string spellTemplateId;
    
  /// <summary>
  /// IsImmune reads isImmune from this object, not from combinedStats.
  /// </summary>
  public HeroStatsTO stats;
    
  /// <summary>
  /// IsInvisible and HasShield read this object rather than stats. A null here makes both of them
  /// report false.
  /// </summary>
  public HeroStatsTO combinedStats;
    
  public int nextHealingTickFromEnv;
    
  public int heroLevel;
    
  public bool isMirror;
    
  public HeroMoveMode moveMode;
    
  public bool isSummon;
    
  public int belongsTOSnakeId;
    
  public int spellLevel;
    
  public string skinId;
    
  public int lastAttackedFromMappedPlayerId;
    
  public int heroStars;
    
  public int poisonedEffectId;
    
  public bool isBossHero;
    
  public int nextSpellAvailableTick;
    
  public int noAutoAttackUntilTick;
    
  public int noCollisionUntilTick;
    
  public bool reducedSpeedDueToCollision;
    
  public int lastSpellUsedTick;

  public HeroTO() {
  }
  /// <summary>
  /// Copies every field from other. Non-null nested messages go through protobuf.Cloner.Clone, null
  /// stays null, and scalars, enums and strings are assigned directly, which is harmless for
  /// strings since C# strings are immutable. A null other throws on the first field access.
  /// </summary>
  public HeroTO(HeroTO other): this() {
    heroId = other.heroId;
    templateId = other.templateId;
    hp = other.hp;
    if (other.position != null) {
      position = protobuf.Cloner.Clone<snake.gameconfig.LongPosition>(other.position);
    } else {
      position = null;
    }
    actionAvailabeTick = other.actionAvailabeTick;
    mappedPlayerId = other.mappedPlayerId;
    deathTick = other.deathTick;
    distanceToSnakeHead = other.distanceToSnakeHead;
    direction = other.direction;
    if (other.behaviourState != null) {
      behaviourState = protobuf.Cloner.Clone<BehaviourStateTO>(other.behaviourState);
    } else {
      behaviourState = null;
    }
    spellTemplateId = other.spellTemplateId;
    if (other.stats != null) {
      stats = protobuf.Cloner.Clone<HeroStatsTO>(other.stats);
    } else {
      stats = null;
    }
    if (other.combinedStats != null) {
      combinedStats = protobuf.Cloner.Clone<HeroStatsTO>(other.combinedStats);
    } else {
      combinedStats = null;
    }
    nextHealingTickFromEnv = other.nextHealingTickFromEnv;
    heroLevel = other.heroLevel;
    isMirror = other.isMirror;
    moveMode = other.moveMode;
    isSummon = other.isSummon;
    belongsTOSnakeId = other.belongsTOSnakeId;
    spellLevel = other.spellLevel;
    skinId = other.skinId;
    lastAttackedFromMappedPlayerId = other.lastAttackedFromMappedPlayerId;
    heroStars = other.heroStars;
    poisonedEffectId = other.poisonedEffectId;
    isBossHero = other.isBossHero;
    nextSpellAvailableTick = other.nextSpellAvailableTick;
    noAutoAttackUntilTick = other.noAutoAttackUntilTick;
    noCollisionUntilTick = other.noCollisionUntilTick;
    reducedSpeedDueToCollision = other.reducedSpeedDueToCollision;
    lastSpellUsedTick = other.lastSpellUsedTick;
  }

  /// <summary>
  /// Alive if hp is positive or the death tick has not yet passed. Example: with hp 0 and deathTick
  /// 105, tick 100 gives true, but tick 105 gives false because the comparison is strict.
  /// </summary>
  public bool IsAlive(int currentTickNum) {
    return hp > 0 || deathTick > currentTickNum;
  }

  /// <summary>
  /// A null stats object counts as not immune rather than throwing.
  /// </summary>
  public bool IsImmune() {
    if (stats == null) {
      return false;
    }
    return stats.isImmune;
  }

  /// <summary>
  /// Only the distance is checked, so the result depends on distanceToSnakeHead being kept current
  /// by whoever reorders the snake.
  /// </summary>
  public bool IsLeader() {
    return distanceToSnakeHead == 0;
  }

  /// <summary>
  /// Both null combinedStats and a false flag give false.
  /// </summary>
  public bool IsInvisible() {
    return combinedStats != null && combinedStats.isInvisible;
  }

  /// <summary>
  /// The shield lasts while shieldEndTick is strictly after currentTick. Example: with
  /// shieldEndTick 50, tick 49 gives true and tick 50 gives false.
  /// </summary>
  public bool HasShield(int currentTick) {
    return combinedStats != null && combinedStats.shieldEndTick > currentTick;
  }

  /// <summary>
  /// Decides whether the snake can keep moving along snake.facing by probing a box ahead of its
  /// leader. The checks run in order: attack blockers, non-movable obstacles, static collisions,
  /// then heroes. The first hit that blocks returns false. The result depends on the snake and the
  /// context rather than on this hero's position; only mappedPlayerId is read from this hero.
  /// </summary>
  public bool IsDirectionAvailable(BattleProcessContext context, SnakeTO snake) {
   
    FirstCollidablePredicate firstStaticCollidablePredicate = context.repositoryFactory.firstCollidablePredicate;
    FirstNGCollidablePredicate firstAttackBlockingPredicate = context.repositoryFactory.firstNGCollidablePredicate;
    FirstNonItemNGCollidablePredicate firstNonItemEnemyAttackBlockingPredicate = context.repositoryFactory.firstNonItemNGCollidablePredicate;

    // The box is built from the snake's current facing and widened by
    // collisionWarningBoundBoxBuffer from the battle config, so raising that buffer makes blocking
    // hits more likely.
    BoundingBoxTO snakeDirectionBoundingBox = context.repositoryFactory.snakeService.GetSnakeLeaderDirectionBoundingBox(snake, snake.facing, context.repositoryFactory.battleConfigHandler.config.root.battleConfig.collisionWarningBoundBoxBuffer);

    // Attack-blocking collisions are checked first and block outright, whoever owns them.
    common.NGQuadTreeItem attackBlocker = context.attackBlockingCollisionRepository.FindFirstCollision(snakeDirectionBoundingBox, firstAttackBlockingPredicate);
    if (attackBlocker != null) {
      return false;
    }

    // Non-movable collisions are filtered by the non-item predicate before they count as blocking.
    common.NGQuadTreeItem obstacle = context.nonMovableCollisionRepository.FindFirstCollision(snakeDirectionBoundingBox, firstNonItemEnemyAttackBlockingPredicate);

    if (obstacle != null) {
      return false;
    }

    // A teleporter in the box does not block, so the snake may move onto one. Any other static
    // collidable does block.
    Collidable staticCollision = context.tickConstants.staticCollisionRepository.FindFirstCollision(snakeDirectionBoundingBox, firstStaticCollidablePredicate);

    if (staticCollision != null && !(staticCollision is TeleporterCollidable)) {
      return false;
    }

    // Only the first hero that the predicate finds is considered. If it is a friendly hero, the
    // method returns true without looking for other heroes in the box.
    common.NGQuadTreeItem heroCollision = context.heroesCollisionRepository.FindFirstCollision(snakeDirectionBoundingBox, firstAttackBlockingPredicate);

    if (heroCollision != null) {
      AttackableHeroTarget collidedHero = heroCollision as AttackableHeroTarget;

      if (collidedHero != null) {
        HeroTO heroTO = collidedHero.GetHeroTO(context);
        if (heroTO != null) {
          // A hero belonging to the same mapped player, or to a player that ArePlayersOnSameTeam
          // reports as a teammate, leaves the direction open.
          if (heroTO.mappedPlayerId == this.mappedPlayerId || context.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(context.progress.teams, mappedPlayerId, heroTO.mappedPlayerId)) {
            return true;
          }
        }
      }

      // Reached for an enemy hero, for a hit that is not an AttackableHeroTarget, and for a target
      // whose GetHeroTO returns null. All of these block.
      return false;
    }

    // Nothing in the box blocked movement.
    return true;
  }
  /// <summary>
  /// Typed clone required by IDeepCloneable. It produces the same copy as the copy constructor.
  /// </summary>
  public HeroTO Clone() {
    return new HeroTO(this);
  }
  /// <summary>
  /// Untyped counterpart of Clone for callers that handle messages as object.
  /// </summary>
  public object CloneMessage() {
    return new HeroTO(this);
  }
  /// <summary>
  /// The as-cast turns any non-HeroTO argument, including null, into null, so the typed overload
  /// returns false for it.
  /// </summary>
  public override bool Equals(object other) {
    return Equals(other as HeroTO);
  }

  /// <summary>
  /// Null is never equal and the same reference is always equal. Otherwise every field is compared
  /// in declaration order, and the first mismatch returns false.
  /// </summary>
  public bool Equals(HeroTO other) {
    if (object.ReferenceEquals(other, null)) {
      return false;
    }
    if (object.ReferenceEquals(other, this)) {
      return true;
    }
    if (heroId != other.heroId) return false;
    // Strings and nested messages are compared through Comparator.Equals. Ints, bools and enums
    // use plain inequality.
    if (!Comparator.Equals(templateId, other.templateId)) return false;
    if (hp != other.hp) return false;
    if (!Comparator.Equals(position, other.position)) return false;
    if (actionAvailabeTick != other.actionAvailabeTick) return false;
    if (mappedPlayerId != other.mappedPlayerId) return false;
    if (deathTick != other.deathTick) return false;
    if (distanceToSnakeHead != other.distanceToSnakeHead) return false;
    if (direction != other.direction) return false;
    if (!Comparator.Equals(behaviourState, other.behaviourState)) return false;
    if (!Comparator.Equals(spellTemplateId, other.spellTemplateId)) return false;
    if (!Comparator.Equals(stats, other.stats)) return false;
    if (!Comparator.Equals(combinedStats, other.combinedStats)) return false;
    if (nextHealingTickFromEnv != other.nextHealingTickFromEnv) return false;
    if (heroLevel != other.heroLevel) return false;
    if (isMirror != other.isMirror) return false;
    if (moveMode != other.moveMode) return false;
    if (isSummon != other.isSummon) return false;
    if (belongsTOSnakeId != other.belongsTOSnakeId) return false;
    if (spellLevel != other.spellLevel) return false;
    if (!Comparator.Equals(skinId, other.skinId)) return false;
    if (lastAttackedFromMappedPlayerId != other.lastAttackedFromMappedPlayerId) return false;
    if (heroStars != other.heroStars) return false;
    if (poisonedEffectId != other.poisonedEffectId) return false;
    if (isBossHero != other.isBossHero) return false;
    if (nextSpellAvailableTick != other.nextSpellAvailableTick) return false;
    if (noAutoAttackUntilTick != other.noAutoAttackUntilTick) return false;
    if (noCollisionUntilTick != other.noCollisionUntilTick) return false;
    if (reducedSpeedDueToCollision != other.reducedSpeedDueToCollision) return false;
    if (lastSpellUsedTick != other.lastSpellUsedTick) return false;
    return true;
  }

  /// <summary>
  /// XORs, starting from 1, the hashes of fields that differ from their default. Because
  /// int.GetHashCode returns the value itself, equal values can cancel. Example: heroId 5 and hp 5
  /// with every other field at default give 1 ^ 5 ^ 5 = 1, the same hash as an empty hero.
  /// </summary>
  public override int GetHashCode() {
    int hash = 1;
    if (heroId != 0) hash ^= heroId.GetHashCode();
    // Null and empty strings are both skipped here, so they add nothing to the hash.
    if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
    if (hp != 0) hash ^= hp.GetHashCode();
    if (position != null) hash ^= position.GetHashCode();
    if (actionAvailabeTick != 0) hash ^= actionAvailabeTick.GetHashCode();
    if (mappedPlayerId != 0) hash ^= mappedPlayerId.GetHashCode();
    if (deathTick != 0) hash ^= deathTick.GetHashCode();
    if (distanceToSnakeHead != 0) hash ^= distanceToSnakeHead.GetHashCode();
    if (direction != 0) hash ^= direction.GetHashCode();
    if (behaviourState != null) hash ^= behaviourState.GetHashCode();
    if (spellTemplateId != null && spellTemplateId.Length != 0) hash ^= spellTemplateId.GetHashCode();
    if (stats != null) hash ^= stats.GetHashCode();
    if (combinedStats != null) hash ^= combinedStats.GetHashCode();
    if (nextHealingTickFromEnv != 0) hash ^= nextHealingTickFromEnv.GetHashCode();
    if (heroLevel != 0) hash ^= heroLevel.GetHashCode();
    if (isMirror != false) hash ^= isMirror.GetHashCode();
    if (moveMode != 0) hash ^= moveMode.GetHashCode();
    if (isSummon != false) hash ^= isSummon.GetHashCode();
    if (belongsTOSnakeId != 0) hash ^= belongsTOSnakeId.GetHashCode();
    if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
    if (skinId != null && skinId.Length != 0) hash ^= skinId.GetHashCode();
    if (lastAttackedFromMappedPlayerId != 0) hash ^= lastAttackedFromMappedPlayerId.GetHashCode();
    if (heroStars != 0) hash ^= heroStars.GetHashCode();
    if (poisonedEffectId != 0) hash ^= poisonedEffectId.GetHashCode();
    if (isBossHero != false) hash ^= isBossHero.GetHashCode();
    if (nextSpellAvailableTick != 0) hash ^= nextSpellAvailableTick.GetHashCode();
    if (noAutoAttackUntilTick != 0) hash ^= noAutoAttackUntilTick.GetHashCode();
    if (noCollisionUntilTick != 0) hash ^= noCollisionUntilTick.GetHashCode();
    if (reducedSpeedDueToCollision != false) hash ^= reducedSpeedDueToCollision.GetHashCode();
    if (lastSpellUsedTick != 0) hash ^= lastSpellUsedTick.GetHashCode();
    return hash;
  }

  /// <summary>
  /// Writes each field as a tag followed by its value, in ascending field-number order. Scalars
  /// equal to 0 or false are omitted. CalculateSize must count exactly what this method writes.
  /// </summary>
  public void WriteTo(pb::CodedOutputStream output) {
    if (heroId != 0) {
      output.WriteTag(1, pb::WireFormat.WireType.Varint);
      output.WriteInt32(heroId);
    }
    // String and message fields are written whenever they are non-null, so an empty string still
    // costs a tag and a zero length byte. This differs from GetHashCode, which skips empty
    // strings.
    if (templateId != null) {
      output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
      output.WriteString(templateId);
    }
    if (hp != 0) {
      output.WriteTag(4, pb::WireFormat.WireType.Varint);
      output.WriteInt32(hp);
    }
    if (position != null) {
      output.WriteTag(6, pb::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(position);
    }
    if (actionAvailabeTick != 0) {
      output.WriteTag(7, pb::WireFormat.WireType.Varint);
      output.WriteInt32(actionAvailabeTick);
    }
    if (mappedPlayerId != 0) {
      output.WriteTag(8, pb::WireFormat.WireType.Varint);
      output.WriteInt32(mappedPlayerId);
    }
    if (deathTick != 0) {
      output.WriteTag(9, pb::WireFormat.WireType.Varint);
      output.WriteInt32(deathTick);
    }
    if (distanceToSnakeHead != 0) {
      output.WriteTag(10, pb::WireFormat.WireType.Varint);
      output.WriteInt32(distanceToSnakeHead);
    }
    // Enums go out as their int value, so the numeric values of Direction and HeroMoveMode are
    // part of the wire format.
    if (direction != 0) {
      output.WriteTag(11, pb::WireFormat.WireType.Varint);
      output.WriteEnum((int) direction);
    }
    if (behaviourState != null) {
      output.WriteTag(12, pb::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(behaviourState);
    }
    if (spellTemplateId != null) {
      output.WriteTag(13, pb::WireFormat.WireType.LengthDelimited);
      output.WriteString(spellTemplateId);
    }
    if (stats != null) {
      output.WriteTag(14, pb::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(stats);
    }
    if (combinedStats != null) {
      output.WriteTag(15, pb::WireFormat.WireType.LengthDelimited);
      output.WriteMessage(combinedStats);
    }
    if (nextHealingTickFromEnv != 0) {
      output.WriteTag(16, pb::WireFormat.WireType.Varint);
      output.WriteInt32(nextHealingTickFromEnv);
    }
    // From field 16 on, the tag needs two varint bytes. The field numbers here must match the case
    // labels in ReadFrom.
    if (heroLevel != 0) {
      output.WriteTag(20, pb::WireFormat.WireType.Varint);
      output.WriteInt32(heroLevel);
    }
    if (isMirror != false) {
      output.WriteTag(22, pb::WireFormat.WireType.Varint);
      output.WriteBool(isMirror);
    }
    if (moveMode != 0) {
      output.WriteTag(23, pb::WireFormat.WireType.Varint);
      output.WriteEnum((int) moveMode);
    }
    if (isSummon != false) {
      output.WriteTag(24, pb::WireFormat.WireType.Varint);
      output.WriteBool(isSummon);
    }
    if (belongsTOSnakeId != 0) {
      output.WriteTag(25, pb::WireFormat.WireType.Varint);
      output.WriteInt32(belongsTOSnakeId);
    }
    if (spellLevel != 0) {
      output.WriteTag(26, pb::WireFormat.WireType.Varint);
      output.WriteInt32(spellLevel);
    }
    if (skinId != null) {
      output.WriteTag(27, pb::WireFormat.WireType.LengthDelimited);
      output.WriteString(skinId);
    }
    if (lastAttackedFromMappedPlayerId != 0) {
      output.WriteTag(28, pb::WireFormat.WireType.Varint);
      output.WriteInt32(lastAttackedFromMappedPlayerId);
    }
    if (heroStars != 0) {
      output.WriteTag(29, pb::WireFormat.WireType.Varint);
      output.WriteInt32(heroStars);
    }
    if (poisonedEffectId != 0) {
      output.WriteTag(30, pb::WireFormat.WireType.Varint);
      output.WriteInt32(poisonedEffectId);
    }
    if (isBossHero != false) {
      output.WriteTag(31, pb::WireFormat.WireType.Varint);
      output.WriteBool(isBossHero);
    }
    if (nextSpellAvailableTick != 0) {
      output.WriteTag(32, pb::WireFormat.WireType.Varint);
      output.WriteInt32(nextSpellAvailableTick);
    }
    if (noAutoAttackUntilTick != 0) {
      output.WriteTag(33, pb::WireFormat.WireType.Varint);
      output.WriteInt32(noAutoAttackUntilTick);
    }
    if (noCollisionUntilTick != 0) {
      output.WriteTag(34, pb::WireFormat.WireType.Varint);
      output.WriteInt32(noCollisionUntilTick);
    }
    if (reducedSpeedDueToCollision != false) {
      output.WriteTag(35, pb::WireFormat.WireType.Varint);
      output.WriteBool(reducedSpeedDueToCollision);
    }
    if (lastSpellUsedTick != 0) {
      output.WriteTag(36, pb::WireFormat.WireType.Varint);
      output.WriteInt32(lastSpellUsedTick);
    }
  }

  /// <summary>
  /// Sums the tag length plus the encoded value length for every field WriteTo would emit, using
  /// the same null, zero and false conditions. Any change to those conditions in one method must be
  /// made in the other.
  /// </summary>
  public int CalculateSize() {
    int size = 0;
    if (heroId != 0) {
      // The leading 1 is the tag byte. ComputeInt32Size is 1 to 5 bytes for non-negative values,
      // but in standard protobuf encoding a negative int32 such as a negative hp takes 10 bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(heroId);
    }
    if (templateId != null) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(templateId);
    }
    if (hp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(hp);
    }
    if (position != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(position);
    }
    if (actionAvailabeTick != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(actionAvailabeTick);
    }
    if (mappedPlayerId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(mappedPlayerId);
    }
    if (deathTick != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(deathTick);
    }
    if (distanceToSnakeHead != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(distanceToSnakeHead);
    }
    if (direction != 0) {
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) direction);
    }
    if (behaviourState != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(behaviourState);
    }
    if (spellTemplateId != null) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(spellTemplateId);
    }
    if (stats != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(stats);
    }
    if (combinedStats != null) {
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(combinedStats);
    }
    if (nextHealingTickFromEnv != 0) {
      // The tag is 2 bytes here because a varint tag is (field << 3) | wireType. Field 16 gives
      // 128, which needs two bytes, while field 15 as length-delimited gives 122 and fits in one.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(nextHealingTickFromEnv);
    }
    if (heroLevel != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(heroLevel);
    }
    if (isMirror != false) {
      // Two tag bytes plus one byte for the encoded true value.
      size += 2 + 1;
    }
    if (moveMode != 0) {
      size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) moveMode);
    }
    if (isSummon != false) {
      size += 2 + 1;
    }
    if (belongsTOSnakeId != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(belongsTOSnakeId);
    }
    if (spellLevel != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(spellLevel);
    }
    if (skinId != null) {
      size += 2 + pb::CodedOutputStream.ComputeStringSize(skinId);
    }
    if (lastAttackedFromMappedPlayerId != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(lastAttackedFromMappedPlayerId);
    }
    if (heroStars != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(heroStars);
    }
    if (poisonedEffectId != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(poisonedEffectId);
    }
    if (isBossHero != false) {
      size += 2 + 1;
    }
    if (nextSpellAvailableTick != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(nextSpellAvailableTick);
    }
    if (noAutoAttackUntilTick != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(noAutoAttackUntilTick);
    }
    if (noCollisionUntilTick != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(noCollisionUntilTick);
    }
    if (reducedSpeedDueToCollision != false) {
      size += 2 + 1;
    }
    if (lastSpellUsedTick != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(lastSpellUsedTick);
    }
    return size;
  }

  /// <summary>
  /// A null other is ignored. Otherwise every scalar, enum and string is copied unconditionally, so
  /// a 0, false or null in other overwrites this instance's value. A nested message is merged into
  /// the existing one, created if missing, only when other's copy is non-null, so a null there
  /// leaves this instance's nested value untouched.
  /// </summary>
  public void MergeFrom(HeroTO other) {
    if (other == null) {
      return;
    }
    heroId = other.heroId;
    templateId = other.templateId;
    hp = other.hp;
    // The nested merge happens in place, so an existing position object keeps its identity and has
    // other's values merged into it.
    if (other.position != null) {
      if (position == null) {
        position = new snake.gameconfig.LongPosition();
      }
      position.MergeFrom(other.position);
    }
    actionAvailabeTick = other.actionAvailabeTick;
    mappedPlayerId = other.mappedPlayerId;
    deathTick = other.deathTick;
    distanceToSnakeHead = other.distanceToSnakeHead;
    direction = other.direction;
    if (other.behaviourState != null) {
      if (behaviourState == null) {
        behaviourState = new BehaviourStateTO();
      }
      behaviourState.MergeFrom(other.behaviourState);
    }
    spellTemplateId = other.spellTemplateId;
    if (other.stats != null) {
      if (stats == null) {
        stats = new HeroStatsTO();
      }
      stats.MergeFrom(other.stats);
    }
    if (other.combinedStats != null) {
      if (combinedStats == null) {
        combinedStats = new HeroStatsTO();
      }
      combinedStats.MergeFrom(other.combinedStats);
    }
    nextHealingTickFromEnv = other.nextHealingTickFromEnv;
    heroLevel = other.heroLevel;
    isMirror = other.isMirror;
    moveMode = other.moveMode;
    isSummon = other.isSummon;
    belongsTOSnakeId = other.belongsTOSnakeId;
    spellLevel = other.spellLevel;
    skinId = other.skinId;
    lastAttackedFromMappedPlayerId = other.lastAttackedFromMappedPlayerId;
    heroStars = other.heroStars;
    poisonedEffectId = other.poisonedEffectId;
    isBossHero = other.isBossHero;
    nextSpellAvailableTick = other.nextSpellAvailableTick;
    noAutoAttackUntilTick = other.noAutoAttackUntilTick;
    noCollisionUntilTick = other.noCollisionUntilTick;
    reducedSpeedDueToCollision = other.reducedSpeedDueToCollision;
    lastSpellUsedTick = other.lastSpellUsedTick;
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of the input or of the current length limit.
  /// Fields missing from the stream keep their current values, so reading into a reused instance
  /// can leave earlier values behind; use a new HeroTO to get only what the stream contains.
  /// </summary>
  public void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
    switch(pb::WireFormat.GetTagFieldNumber(tag)) {
        // Unknown field numbers are skipped rather than rejected, and their data is not kept, so a
        // later WriteTo will not re-emit them.
        default:
          input.SkipLastField();
          break;
        case 1: {
          heroId = input.ReadInt32();
          break;
        }
        case 2: {
          templateId = input.ReadString();
          break;
        }
        case 4: {
          hp = input.ReadInt32();
          break;
        }
        case 6: {
          // An existing nested object is reused and the incoming message is read into it. A
          // repeated field 6 in the same stream therefore accumulates into one position.
          if (position == null) {
            position = new snake.gameconfig.LongPosition();
          }
          input.ReadMessage(position);
          break;
        }
        case 7: {
          actionAvailabeTick = input.ReadInt32();
          break;
        }
        case 8: {
          mappedPlayerId = input.ReadInt32();
          break;
        }
        case 9: {
          deathTick = input.ReadInt32();
          break;
        }
        case 10: {
          distanceToSnakeHead = input.ReadInt32();
          break;
        }
        case 11: {
          // The raw int is cast without a range check, so a value unknown to Direction is stored
          // as an undefined enum value.
          direction = (snake.gameconfig.Direction) input.ReadEnum();
          break;
        }
        case 12: {
          if (behaviourState == null) {
            behaviourState = new BehaviourStateTO();
          }
          input.ReadMessage(behaviourState);
          break;
        }
        case 13: {
          spellTemplateId = input.ReadString();
          break;
        }
        case 14: {
          if (stats == null) {
            stats = new HeroStatsTO();
          }
          input.ReadMessage(stats);
          break;
        }
        case 15: {
          if (combinedStats == null) {
            combinedStats = new HeroStatsTO();
          }
          input.ReadMessage(combinedStats);
          break;
        }
        case 16: {
          nextHealingTickFromEnv = input.ReadInt32();
          break;
        }
        case 20: {
          heroLevel = input.ReadInt32();
          break;
        }
        case 22: {
          isMirror = input.ReadBool();
          break;
        }
        case 23: {
          moveMode = (HeroMoveMode) input.ReadEnum();
          break;
        }
        case 24: {
          isSummon = input.ReadBool();
          break;
        }
        case 25: {
          belongsTOSnakeId = input.ReadInt32();
          break;
        }
        case 26: {
          spellLevel = input.ReadInt32();
          break;
        }
        case 27: {
          skinId = input.ReadString();
          break;
        }
        case 28: {
          lastAttackedFromMappedPlayerId = input.ReadInt32();
          break;
        }
        case 29: {
          heroStars = input.ReadInt32();
          break;
        }
        case 30: {
          poisonedEffectId = input.ReadInt32();
          break;
        }
        case 31: {
          isBossHero = input.ReadBool();
          break;
        }
        case 32: {
          nextSpellAvailableTick = input.ReadInt32();
          break;
        }
        case 33: {
          noAutoAttackUntilTick = input.ReadInt32();
          break;
        }
        case 34: {
          noCollisionUntilTick = input.ReadInt32();
          break;
        }
        case 35: {
          reducedSpeedDueToCollision = input.ReadBool();
          break;
        }
        case 36: {
          lastSpellUsedTick = input.ReadInt32();
          break;
        }
      }
    }
  }
}
}
