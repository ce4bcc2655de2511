/*
 * Holds the settings of the missile rain spell type, including its projectile id, missile count
 * and attack interval, and moves them between protobuf wire format and memory. ReadFrom fills
 * every field, inherited ones included, while WriteSubMessageTo and CalculateSubMessageSize handle
 * only the three fields this class adds and must stay in step. The copy constructor backs Clone
 * and CloneMessage, and MergeFrom assigns the same set of fields. In battle, CreateSpellTO makes a
 * runtime spell that carries the aim position and ResetSpellTO rewinds one for reuse.
 * GetDescription and GetStats combine this template's missile count with the level's damage for
 * display.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System.Collections.Generic;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.spells {

  /// <summary>
  /// MissileRain
  /// </summary>
  public class MissileRainSpellTemplate : SpellTemplate, global::Google.Protobuf.IMessage<MissileRainSpellTemplate> {
    /// <summary>
    /// Does no setup of its own; the copy constructor chains here before it assigns fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MissileRainSpellTemplate() {
    }

    /// <summary>
    /// Copies every field that Equals compares, the three added ones included, so the copy equals
    /// its source. A null other throws NullReferenceException, because it is read without a check.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MissileRainSpellTemplate(MissileRainSpellTemplate other) : this() {
      id = other.id;
      spritesheet = other.spritesheet;
      durationTicks = other.durationTicks;
      castDelayTicks = other.castDelayTicks;
      affectAreaWidth = other.affectAreaWidth;
      affectAreaHeight = other.affectAreaHeight;
      targetType = other.targetType;
      spellVFX = other.spellVFX;
      spellVFXDurationMS = other.spellVFXDurationMS;
      spellApplyDelayInTicks = other.spellApplyDelayInTicks;
      castAreaWidth = other.castAreaWidth;
      castAreaHeight = other.castAreaHeight;
      castAreaViewOffsetY = other.castAreaViewOffsetY;
      castAreaViewOffsetX = other.castAreaViewOffsetX;
      castAreaViewPrefab = other.castAreaViewPrefab;
      cooldownTicks = other.cooldownTicks;
      boostedCooldownTicks = other.boostedCooldownTicks;
      canAim = other.canAim;
      rank = other.rank;
      manualAimExtraRange = other.manualAimExtraRange;
      projectileId = other.projectileId;
      numberOfMissiles = other.numberOfMissiles;
      attackIntervalTicks = other.attackIntervalTicks;
    }

    /// <summary>
    /// Wire field 100; written whenever it isn't null, even when it is empty.
    /// </summary>
    public string projectileId;

    /// <summary>
    /// Wire field 102; it fills {0} in the description and the missile-count stat row as it stands,
    /// whatever the level.
    /// </summary>
    public int numberOfMissiles;

    /// <summary>
    /// Wire field 103; among the methods here, only serialization, copying, Equals and GetHashCode
    /// use it.
    /// </summary>
    public int attackIntervalTicks;

    /// <summary>
    /// The runtime spell starts with the caller's aimPosition, and no template field is copied onto
    /// it; context and spellCaster go unused.
    /// </summary>
    public override snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, model.HeroTO spellCaster, LongPosition aimPosition) {
      var missileRainSpell = new snake.model.spells.MissileRainSpellTO() { aimPosition = aimPosition };
      return missileRainSpell;
    }

    /// <summary>
    /// Rewinds a reused MissileRainSpellTO: the last shot tick and the shot count go back to 0, and
    /// the aim moves to the new aimPosition, the same state CreateSpellTO would give for these
    /// counters. Any other spell type fails the as-cast and is left as it was.
    /// </summary>
    public override void ResetSpellTO(BattleProcessContext context, model.HeroTO spellCaster, snake.model.spells.SpellTO spell, LongPosition aimPosition) {
      var spellTo = spell as snake.model.spells.MissileRainSpellTO;
      if (spellTo != null) {
        spellTo.lastShotTick = 0;
        spellTo.numMisslesShot = 0;
        spellTo.aimPosition = aimPosition;
      }
    }

    /// <summary>
    /// Typed copy; CloneMessage makes the same copy and returns it as object for callers that use
    /// the base type.
    /// </summary>
    public MissileRainSpellTemplate Clone() {
      return new MissileRainSpellTemplate(this);
    }

    public override object CloneMessage() {
      return new MissileRainSpellTemplate(this);
    }

    /// <summary>
    /// Null and any object that isn't a MissileRainSpellTemplate become null through the as-cast
    /// and so compare unequal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MissileRainSpellTemplate);
    }

    /// <summary>
    /// Stops at the first field that differs; strings go through protobuf.Comparator.Equals and all
    /// other fields through !=.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MissileRainSpellTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (!protobuf.Comparator.Equals(spritesheet, other.spritesheet)) return false;
      if (durationTicks != other.durationTicks) return false;
      if (castDelayTicks != other.castDelayTicks) return false;
      if (affectAreaWidth != other.affectAreaWidth) return false;
      if (affectAreaHeight != other.affectAreaHeight) return false;
      if (targetType != other.targetType) return false;
      if (!protobuf.Comparator.Equals(spellVFX, other.spellVFX)) return false;
      if (spellVFXDurationMS != other.spellVFXDurationMS) return false;
      if (spellApplyDelayInTicks != other.spellApplyDelayInTicks) return false;
      if (castAreaWidth != other.castAreaWidth) return false;
      if (castAreaHeight != other.castAreaHeight) return false;
      if (castAreaViewOffsetY != other.castAreaViewOffsetY) return false;
      if (castAreaViewOffsetX != other.castAreaViewOffsetX) return false;
      if (!protobuf.Comparator.Equals(castAreaViewPrefab, other.castAreaViewPrefab)) return false;
      if (cooldownTicks != other.cooldownTicks) return false;
      if (boostedCooldownTicks != other.boostedCooldownTicks) return false;
      if (canAim != other.canAim) return false;
      if (rank != other.rank) return false;
      if (manualAimExtraRange != other.manualAimExtraRange) return false;
      if (!protobuf.Comparator.Equals(projectileId, other.projectileId)) return false;
      if (numberOfMissiles != other.numberOfMissiles) return false;
      if (attackIntervalTicks != other.attackIntervalTicks) return false;
      return true;
    }

    /// <summary>
    /// XORs each non-default field's hash into a seed of 1. Equal values cancel out:
    /// numberOfMissiles 3 and attackIntervalTicks 3 give 1 ^ 3 ^ 3 = 1, the same hash as leaving
    /// both at 0.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (spritesheet != null && spritesheet.Length != 0) hash ^= spritesheet.GetHashCode();
      if (durationTicks != 0) hash ^= durationTicks.GetHashCode();
      if (castDelayTicks != 0) hash ^= castDelayTicks.GetHashCode();
      if (affectAreaWidth != 0) hash ^= affectAreaWidth.GetHashCode();
      if (affectAreaHeight != 0) hash ^= affectAreaHeight.GetHashCode();
      if (targetType != 0) hash ^= targetType.GetHashCode();
      if (spellVFX != null && spellVFX.Length != 0) hash ^= spellVFX.GetHashCode();
      if (spellVFXDurationMS != 0) hash ^= spellVFXDurationMS.GetHashCode();
      if (spellApplyDelayInTicks != 0) hash ^= spellApplyDelayInTicks.GetHashCode();
      if (castAreaWidth != 0) hash ^= castAreaWidth.GetHashCode();
      if (castAreaHeight != 0) hash ^= castAreaHeight.GetHashCode();
      if (castAreaViewOffsetY != 0) hash ^= castAreaViewOffsetY.GetHashCode();
      if (castAreaViewOffsetX != 0) hash ^= castAreaViewOffsetX.GetHashCode();
      if (castAreaViewPrefab != null && castAreaViewPrefab.Length != 0) hash ^= castAreaViewPrefab.GetHashCode();
      if (cooldownTicks != 0) hash ^= cooldownTicks.GetHashCode();
      if (boostedCooldownTicks != 0) hash ^= boostedCooldownTicks.GetHashCode();
      if (canAim != false) hash ^= canAim.GetHashCode();
      if (rank != 0) hash ^= rank.GetHashCode();
      if (manualAimExtraRange != 0) hash ^= manualAimExtraRange.GetHashCode();
      if (projectileId != null && projectileId.Length != 0) hash ^= projectileId.GetHashCode();
      if (numberOfMissiles != 0) hash ^= numberOfMissiles.GetHashCode();
      if (attackIntervalTicks != 0) hash ^= attackIntervalTicks.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes only the three added fields, in the order 100, 102, 103. The two ints are skipped at
    /// 0, and projectileId only when it is null. Each tag is the varint of field × 8 + wire type:
    /// 162, 6 gives 34 + 768 = 802 = 100 × 8 + 2 (string), 176, 6 gives 816 = 102 × 8 + 0, and 184,
    /// 6 gives 824 = 103 × 8 + 0 (varint ints).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (projectileId != null) {
        output.WriteRawTag(162, 6);
        output.WriteString(projectileId);
      }
      if (numberOfMissiles != 0) {
        output.WriteRawTag(176, 6);
        output.WriteInt32(numberOfMissiles);
      }
      if (attackIntervalTicks != 0) {
        output.WriteRawTag(184, 6);
        output.WriteInt32(attackIntervalTicks);
      }
    }

    /// <summary>
    /// Each present field costs 2 tag bytes plus its value size, under the same conditions as
    /// WriteSubMessageTo. With projectileId null, numberOfMissiles 5 and attackIntervalTicks 300,
    /// the size is (2 + 1) + (2 + 2) = 7, since 300 needs two varint bytes. A negative int takes 10
    /// bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (projectileId != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(projectileId);
      }
      if (numberOfMissiles != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(numberOfMissiles);
      }
      if (attackIntervalTicks != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(attackIntervalTicks);
      }
      return size;
    }

    /// <summary>
    /// Overwrites every field with other's value, defaults included, so nothing from this instance
    /// survives; a null other leaves this unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MissileRainSpellTemplate other) {
      if (other == null) {
        return;
      }
      id = other.id;
      spritesheet = other.spritesheet;
      durationTicks = other.durationTicks;
      castDelayTicks = other.castDelayTicks;
      affectAreaWidth = other.affectAreaWidth;
      affectAreaHeight = other.affectAreaHeight;
      targetType = other.targetType;
      spellVFX = other.spellVFX;
      spellVFXDurationMS = other.spellVFXDurationMS;
      spellApplyDelayInTicks = other.spellApplyDelayInTicks;
      castAreaWidth = other.castAreaWidth;
      castAreaHeight = other.castAreaHeight;
      castAreaViewOffsetY = other.castAreaViewOffsetY;
      castAreaViewOffsetX = other.castAreaViewOffsetX;
      castAreaViewPrefab = other.castAreaViewPrefab;
      cooldownTicks = other.cooldownTicks;
      boostedCooldownTicks = other.boostedCooldownTicks;
      canAim = other.canAim;
      rank = other.rank;
      manualAimExtraRange = other.manualAimExtraRange;
      projectileId = other.projectileId;
      numberOfMissiles = other.numberOfMissiles;
      attackIntervalTicks = other.attackIntervalTicks;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0. Known numbers set their field, with the last occurrence
    /// winning, and unknown ones, field 101 included, are passed over with SkipLastField. Fields
    /// missing from the input keep whatever values they held before the call.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadString();
            break;
          }
          case 6: {
            spritesheet = input.ReadString();
            break;
          }
          case 8: {
            durationTicks = input.ReadInt32();
            break;
          }
          case 9: {
            castDelayTicks = input.ReadInt32();
            break;
          }
          case 10: {
            affectAreaWidth = input.ReadInt32();
            break;
          }
          case 11: {
            affectAreaHeight = input.ReadInt32();
            break;
          }
          case 12: {
            targetType = (global::snake.gameconfig.spells.SpellTargetType) input.ReadEnum();
            break;
          }
          case 13: {
            spellVFX = input.ReadString();
            break;
          }
          case 14: {
            spellVFXDurationMS = input.ReadInt32();
            break;
          }
          case 15: {
            spellApplyDelayInTicks = input.ReadInt32();
            break;
          }
          case 4: {
            castAreaWidth = input.ReadInt32();
            break;
          }
          case 5: {
            castAreaHeight = input.ReadInt32();
            break;
          }
          case 16: {
            castAreaViewOffsetY = input.ReadInt32();
            break;
          }
          case 17: {
            castAreaViewOffsetX = input.ReadInt32();
            break;
          }
          case 18: {
            castAreaViewPrefab = input.ReadString();
            break;
          }
          case 19: {
            cooldownTicks = input.ReadInt32();
            break;
          }
          case 20: {
            boostedCooldownTicks = input.ReadInt32();
            break;
          }
          case 21: {
            canAim = input.ReadBool();
            break;
          }
          case 22: {
            rank = input.ReadInt32();
            break;
          }
          case 23: {
            manualAimExtraRange = input.ReadInt32();
            break;
          }
          // Fields 100, 102 and 103 are the three that WriteSubMessageTo writes back.
          case 100: {
            projectileId = input.ReadString();
            break;
          }
          case 102: {
            numberOfMissiles = input.ReadInt32();
            break;
          }
          case 103: {
            attackIntervalTicks = input.ReadInt32();
            break;
          }
        }
      }
      
    }

    /// <summary>
    /// Returns an empty string when the level's stats for id are missing or aren't a
    /// MissileRainSpellStats, before it looks up any text.
    /// </summary>
    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
      var spellStats = config.GetSpellStats(id, level) as MissileRainSpellStats;
      if (spellStats == null) {
        return string.Empty;
      }
      var description = localisationRepository.GetSpellDescription(id);
      // The localized description is used as a format string: {0} gets this template's
      // numberOfMissiles and {1} the level's damage.
      return string.Format(description, numberOfMissiles, spellStats.damage);
    }

    /// <summary>
    /// The cooldown row is always present. The damage and missile-count rows are added only when
    /// the level's stats are a MissileRainSpellStats, so the list has 1 or 3 entries, and it never
    /// gets a duration row.
    /// </summary>
    public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
      var stats = new List<SpellViewStat>();
      stats.Add(GetCooldownStat(config, localisationRepository));
      var spellStats = config.GetSpellStats(id, level) as MissileRainSpellStats;
      if (spellStats != null) {
        var damageStat = new SpellViewStat(localisationRepository.GetTranslation("Damage_SpellStat"), spellStats.damage);
        stats.Add(damageStat);
        var numMissilesStat = new SpellViewStat(localisationRepository.GetTranslation("NumMissiles_SpellStat"), numberOfMissiles);
        stats.Add(numMissilesStat);
      }
      return stats;
    }
  }

}

#endregion Designer generated code
