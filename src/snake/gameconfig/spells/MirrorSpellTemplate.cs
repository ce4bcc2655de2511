/*
 * Holds the settings of the mirror spell type and moves them between protobuf wire format and
 * memory. ReadFrom fills every field, inherited ones included, but WriteSubMessageTo and
 * CalculateSubMessageSize cover only npcBehaviourTemplateId, the one field this class adds, and
 * the two must agree byte for byte. The copy constructor backs Clone and CloneMessage, and
 * MergeFrom assigns the same set of fields. In battle, CreateSpellTO makes a fresh MirrorSpellTO
 * and ResetSpellTO blanks one for reuse, while GetDescription and GetStats build the localized
 * text and stat rows for a level.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System.Collections.Generic;
using pb = global::Google.Protobuf;
namespace snake.gameconfig.spells {

  /// <summary>
  /// Mirror
  /// </summary>
  public class MirrorSpellTemplate : SpellTemplate, global::Google.Protobuf.IMessage<MirrorSpellTemplate> {
    /// <summary>
    /// Does no setup of its own; the copy constructor chains here before it assigns fields.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MirrorSpellTemplate() {
    }

    /// <summary>
    /// Copies every field that Equals compares, inherited ones included, so the copy equals its
    /// source; string fields share the same immutable instances. A null other throws
    /// NullReferenceException, because it is read without a check.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public MirrorSpellTemplate(MirrorSpellTemplate other) : this() {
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
      npcBehaviourTemplateId = other.npcBehaviourTemplateId;
    }

    /// <summary>
    /// Read from wire field 101, and the only field this class writes itself.
    /// </summary>
    public string npcBehaviourTemplateId;

    /// <summary>
    /// Returns a new MirrorSpellTO and sets nothing on it from the template; context, spellCaster
    /// and aimPosition go unused.
    /// </summary>
    public override snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, model.HeroTO spellCaster, LongPosition aimPosition) {
      var missileRainSpell = new snake.model.spells.MirrorSpellTO();
      return missileRainSpell;
    }

    /// <summary>
    /// Makes a reused MirrorSpellTO start over: mirrorSnakeId goes back to 0 and the minion hero id
    /// list is emptied in place, not replaced. A spell of any other type fails the as-cast and is
    /// left untouched, with no error.
    /// </summary>
    public override void ResetSpellTO(BattleProcessContext context, model.HeroTO spellCaster, snake.model.spells.SpellTO spell, LongPosition aimPosition) {
      var spellTo = spell as snake.model.spells.MirrorSpellTO;
      if (spellTo != null) {
        spellTo.mirrorSnakeId = 0;
        spellTo.mirrorMinionsHeroIds.Clear();
      }
    }

    /// <summary>
    /// Typed copy; CloneMessage makes the same copy through the base type and returns it as object.
    /// </summary>
    public MirrorSpellTemplate Clone() {
      return new MirrorSpellTemplate(this);
    }

    public override object CloneMessage() {
      return new MirrorSpellTemplate(this);
    }

    /// <summary>
    /// Null and any object that isn't a MirrorSpellTemplate become null through the as-cast and so
    /// compare unequal, even when their shared fields match.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as MirrorSpellTemplate);
    }

    /// <summary>
    /// Compares field by field and stops at the first difference; strings go through
    /// protobuf.Comparator.Equals, and numbers, the enum and the bool go through !=.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(MirrorSpellTemplate other) {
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
      if (!protobuf.Comparator.Equals(npcBehaviourTemplateId, other.npcBehaviourTemplateId)) return false;
      return true;
    }

    /// <summary>
    /// XORs each field's hash into a seed of 1 and skips fields at their default (null or empty
    /// string, zero, false), so a template with all defaults hashes to 1. XOR ignores order and
    /// equal values cancel: durationTicks 5 takes 1 to 4, and castDelayTicks 5 takes it back to 1.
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
      if (npcBehaviourTemplateId != null && npcBehaviourTemplateId.Length != 0) hash ^= npcBehaviourTemplateId.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes only npcBehaviourTemplateId; the inherited fields that ReadFrom accepts aren't
    /// written here. The bytes 170, 6 are the varint tag (170 − 128) + 6 × 128 = 810 = 101 × 8 + 2,
    /// which is field 101 with the length-delimited wire type. An empty string is still written,
    /// since only null is skipped.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (npcBehaviourTemplateId != null) {
        output.WriteRawTag(170, 6);
        output.WriteString(npcBehaviourTemplateId);
      }
    }

    /// <summary>
    /// Follows WriteSubMessageTo exactly: 2 tag bytes plus ComputeStringSize, which counts the
    /// length prefix and the UTF-8 bytes, so a 5-character ASCII id costs 2 + 1 + 5 = 8. If only
    /// one of the two methods changes, the computed size no longer matches what is written.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (npcBehaviourTemplateId != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(npcBehaviourTemplateId);
      }
      return size;
    }

    /// <summary>
    /// Overwrites every field with other's value, defaults included, rather than keeping fields
    /// that other leaves unset; a null other leaves this unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(MirrorSpellTemplate other) {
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
      npcBehaviourTemplateId = other.npcBehaviourTemplateId;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. Each known field number sets its
    /// field, and a repeated number keeps the last value read. Unknown numbers are passed over with
    /// SkipLastField. Fields absent from the input keep their current values, so reading into a
    /// used instance mixes old and new data. The order of the cases has no effect, since the switch
    /// matches on the number alone.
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
          // Field 101 is the one that WriteSubMessageTo writes with tag bytes 170, 6.
          case 101: {
            npcBehaviourTemplateId = input.ReadString();
            break;
          }
        }
      }
    }
    /// <summary>
    /// Ignores config and level and returns the localized description for id as it stands, with no
    /// formatting.
    /// </summary>
    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
      return localisationRepository.GetSpellDescription(id);
    }
    /// <summary>
    /// Always starts with the cooldown and duration rows. The two hero-level rows follow only when
    /// the level's stats for id are a MirrorSpellStats, so the list holds 2 or 4 entries.
    /// </summary>
    public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
      var stats = new List<SpellViewStat>();
      stats.Add(GetCooldownStat(config, localisationRepository));
      stats.Add(GetDurationStat(config, localisationRepository, level));
      // A missing entry and one of another stats type both give null here, and the extra rows are
      // then dropped with no error.
      var spellStats = config.GetSpellStats(id, level) as MirrorSpellStats;
      if (spellStats != null) {
        var heroLevelStat = new SpellViewStat(localisationRepository.GetTranslation("MirrorRank1And2HeroLevel_SpellStat"), spellStats.rank1And2HeroLevel);
        stats.Add(heroLevelStat);
        var heroRankStat = new SpellViewStat(localisationRepository.GetTranslation("MirrorRank3And4HeroLevel_SpellStat"), spellStats.rank3And4HeroLevel);
        stats.Add(heroRankStat);
      }
      return stats;
    }
  }

}

#endregion Designer generated code
