/*
 * Describes the dizzy shot spell as a protobuf message: the shared spell template fields plus a
 * projectileId string under field number 101. ReadFrom decodes every field number it knows, while
 * WriteSubMessageTo and CalculateSubMessageSize handle only field 101 and must stay in step with
 * each other. Each cast creates a new DizzyShotSpellTO that holds the aim position, and
 * ResetSpellTO refreshes that position when a spell object is reused. GetDescription and GetStats
 * look up per-level DizzyShotSpellStats in the game config to build the text and stat rows for the
 * spell.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using System;
using System.Collections.Generic;
using protobuf;
using snake.model;
using snake.model.spells;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells
{
public class DizzyShotSpellTemplate : SpellTemplate, pb::IMessage<DizzyShotSpellTemplate> {


  /// <summary>
  /// A null value is left off the wire, but an empty string is still written.
  /// </summary>
  public string projectileId;
  
  public DizzyShotSpellTemplate() {
    
  }

  /// <summary>
  /// Copies fields one at a time; sharing the string references is enough because strings are
  /// immutable. A field missed here would come back as its default in clones.
  /// </summary>
  public  DizzyShotSpellTemplate(DizzyShotSpellTemplate other) : this() {
    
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
  }






  /// <summary>
  /// Builds a fresh spell object on every call and copies the aim position into it; the context and
  /// the caster are not read.
  /// </summary>
  public override SpellTO CreateSpellTO(BattleProcessContext context, HeroTO spellCaster, LongPosition aimPosition)
  {
    return new DizzyShotSpellTO {
      aimPosition = aimPosition
    };
  }

  /// <summary>
  /// Updates the aim only when the spell is a DizzyShotSpellTO; a spell of any other type is left
  /// unchanged and no error is raised.
  /// </summary>
  public override void ResetSpellTO(BattleProcessContext context, HeroTO spellCaster, SpellTO spell, LongPosition aimPosition) {
    if(spell is DizzyShotSpellTO dt) {
      dt.aimPosition = aimPosition;
    }
  }

  public DizzyShotSpellTemplate Clone() {
    return new DizzyShotSpellTemplate(this);
  }

  public override object CloneMessage() {
    return new DizzyShotSpellTemplate(this);
  }

  /// <summary>
  /// Any object that is not a DizzyShotSpellTemplate becomes null through the as cast and so
  /// compares unequal.
  /// </summary>
  public override bool Equals(object other) {
    return Equals(other as DizzyShotSpellTemplate);
  }

    /// <summary>
    /// Returns early on null and on the same instance, then compares field by field and stops at
    /// the first difference.
    /// </summary>
    public bool Equals(DizzyShotSpellTemplate other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!Comparator.Equals(id, other.id)) return false;
    if (!Comparator.Equals(spritesheet, other.spritesheet)) return false;
    if (!Comparator.Equals(durationTicks, other.durationTicks)) return false;
    if (!Comparator.Equals(castDelayTicks, other.castDelayTicks)) return false;
    if (!Comparator.Equals(affectAreaWidth, other.affectAreaWidth)) return false;
    if (!Comparator.Equals(affectAreaHeight, other.affectAreaHeight)) return false;
    if (!Comparator.Equals(targetType, other.targetType)) return false;
    if (!Comparator.Equals(spellVFX, other.spellVFX)) return false;
    if (!Comparator.Equals(spellVFXDurationMS, other.spellVFXDurationMS)) return false;
    if (!Comparator.Equals(spellApplyDelayInTicks, other.spellApplyDelayInTicks)) return false;
    if (!Comparator.Equals(castAreaWidth, other.castAreaWidth)) return false;
    if (!Comparator.Equals(castAreaHeight, other.castAreaHeight)) return false;
    if (!Comparator.Equals(castAreaViewOffsetY, other.castAreaViewOffsetY)) return false;
    if (!Comparator.Equals(castAreaViewOffsetX, other.castAreaViewOffsetX)) return false;
    if (!Comparator.Equals(castAreaViewPrefab, other.castAreaViewPrefab)) return false;
    if (!Comparator.Equals(cooldownTicks, other.cooldownTicks)) return false;
    if (!Comparator.Equals(boostedCooldownTicks, other.boostedCooldownTicks)) return false;
    if (!Comparator.Equals(canAim, other.canAim)) return false;
    if (!Comparator.Equals(rank, other.rank)) return false;
    if (!Comparator.Equals(manualAimExtraRange, other.manualAimExtraRange)) return false;
    if (!Comparator.Equals(projectileId, other.projectileId)) return false;
    return true;
  }

  /// <summary>
  /// Starts at 1 and XORs in only non-default fields. An empty projectileId counts as default like
  /// null, so two templates differing only by null versus empty get the same hash, and an
  /// all-default template hashes to 1.
  /// </summary>
  public override int GetHashCode() {
    var hash = 1;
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
    if (canAim) hash ^= canAim.GetHashCode();
    if (rank != 0) hash ^= rank.GetHashCode();
    if (manualAimExtraRange != 0) hash ^= manualAimExtraRange.GetHashCode();
    if (projectileId != null && projectileId.Length != 0) hash ^= projectileId.GetHashCode();
    return hash;
  }

  public override void WriteSubMessageTo(pb::CodedOutputStream output) {

    // Only null is checked, so an empty string is still written as tag 101 followed by a zero
    // length.
    if (projectileId != null) {
      output.WriteTag(101, pb::WireFormat.WireType.LengthDelimited);
      output.WriteString(projectileId);
    }
  }

  /// <summary>
  /// Must match WriteSubMessageTo. Example: for projectileId "abc", tag 101 &lt;&lt; 3 | 2 = 810
  /// takes 2 varint bytes, the length prefix takes 1 and the text 3, for 6 in total; null adds
  /// nothing.
  /// </summary>
  public override int CalculateSubMessageSize() {
    int size = 0;
    if (projectileId != null) {
      size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeStringSize(projectileId);
    }
    return size;
  }

  /// <summary>
  /// Overwrites every field from other, defaults included, so a null projectileId in other clears
  /// the one set here. A null other leaves this instance unchanged.
  /// </summary>
  public void MergeFrom(DizzyShotSpellTemplate other) {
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
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of input. Each known number overwrites its
  /// field, so the last occurrence wins, and fields missing from the input keep their current
  /// values. Unknown numbers are skipped instead of failing.
  /// </summary>
  public override void ReadFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
        default: {
          input.SkipLastField();
          break;
        }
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
          // The raw integer is cast to the enum, so a number with no named SpellTargetType member
          // is kept as it is.
          targetType = (SpellTargetType) input.ReadEnum();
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
        case 101: {
          // ReadString gives an empty string, not null, for a zero-length value, so a value read
          // here is always written again by WriteSubMessageTo.
          projectileId = input.ReadString();
          break;
        }
      }
    }
  }

  /// <summary>
  /// The localized text is a format string: {0} gets the damage and {1} gets the duration in
  /// seconds with one decimal. Because the stats come through an as cast, a missing entry and an
  /// entry of another stats type both lead to the fixed fallback text.
  /// </summary>
  public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level)
  {
    var baseDescription = localisationRepository.GetSpellDescription(id);
    var stats = config.GetSpellStats(id, level) as DizzyShotSpellStats;
    if(stats!=null) {
      // Converts ticks to seconds by multiplying by the tick interval in milliseconds and dividing
      // by 1000f. Example: 30 ticks at 50 ms gives 1500 / 1000 = 1.5, shown as "1.5".
      var seconds = (GetDuration(stats) * config.root.battleConfig.battleTickIntervalMs / 1000f);
      return string.Format(baseDescription, stats.damage, seconds.ToString("F1"));
    } else {
      return "No stats for dizzy shot spell";
    }
  }

  /// <summary>
  /// The damage row is added only when DizzyShotSpellStats exist for this id and level. The
  /// cooldown and duration rows are always appended after it, so the list holds three rows, or two
  /// without stats.
  /// </summary>
  public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
    var structsList = new List<SpellViewStat>();
    var stats = config.GetSpellStats(id, level) as DizzyShotSpellStats;
    if(stats!=null) {
      var damageStat = new SpellViewStat(localisationRepository.GetTranslation("Damage_SpellStat"), stats.damage);
      structsList.Add(damageStat);
    }
    
    structsList.Add(GetCooldownStat(config, localisationRepository));
    // The duration row depends on the level; the cooldown row above takes no level.
    structsList.Add(GetDurationStat(config, localisationRepository, level));
    
    return structsList;
  }
}
}
