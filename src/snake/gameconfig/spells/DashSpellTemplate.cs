/*
 * Describes the dash spell as a protobuf message: the shared spell template fields plus one extra
 * integer, boostedSpeed, stored under field number 100. ReadFrom decodes every field number it
 * knows, inherited ones included, while WriteSubMessageTo and CalculateSubMessageSize handle only
 * field 100, so those two must change together. The copy constructor, MergeFrom, Equals and
 * GetHashCode each walk the same field list, so a new field has to be added to all of them. At
 * battle time CreateSpellTO returns a dash spell the caster already has active, if there is one.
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
public class DashSpellTemplate : SpellTemplate, pb::IMessage<DashSpellTemplate> {


  /// <summary>
  /// Serialized as a varint under field 100 and left out of the output when zero, so a zero value
  /// and an absent field read back the same.
  /// </summary>
  public int boostedSpeed;
  
  public DashSpellTemplate() {
    
  }

  /// <summary>
  /// Copies fields one at a time; strings are immutable, so sharing their references still yields
  /// an independent copy. A field missed here would come back as its default in every clone.
  /// </summary>
  public DashSpellTemplate(DashSpellTemplate other) : this() {
    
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
    boostedSpeed = other.boostedSpeed;
  }






  /// <summary>
  /// Scans the battle's active spells for a DashSpellTO whose mappedOwnerPlayerId equals the
  /// caster's mappedPlayerId and returns the first match. Repeated casts by the same player
  /// therefore reuse one object; a new DashSpellTO is built only when no match exists. aimPosition
  /// is not used.
  /// </summary>
  public override SpellTO CreateSpellTO(BattleProcessContext context, HeroTO spellCaster, LongPosition aimPosition)
  {
    var activeSpells = context.progress.activeSpells;

    foreach (var spell in activeSpells) {
      if (spell is DashSpellTO && spell.mappedOwnerPlayerId == spellCaster.mappedPlayerId) {
        return spell;
      }
    }

    return new DashSpellTO();
  }

  /// <summary>
  /// Does nothing, so a reused dash spell keeps whatever state it already had.
  /// </summary>
  public override void ResetSpellTO(BattleProcessContext context, HeroTO spellCaster, SpellTO spell, LongPosition aimPosition)
  {

  }

  public DashSpellTemplate Clone() {
    return new DashSpellTemplate(this);
  }

  public override object CloneMessage() {
    return new DashSpellTemplate(this);
  }

  /// <summary>
  /// Any object that is not a DashSpellTemplate becomes null through the as cast and so compares
  /// unequal.
  /// </summary>
  public override bool Equals(object other) {
    return Equals(other as DashSpellTemplate);
  }

    /// <summary>
    /// Returns early on null and on the same instance, then compares field by field and stops at
    /// the first difference.
    /// </summary>
    public bool Equals(DashSpellTemplate other) {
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
    if (!Comparator.Equals(boostedSpeed, other.boostedSpeed)) return false;
    return true;
  }

  /// <summary>
  /// Starts at 1 and XORs in only the fields that differ from their default, so an all-default
  /// template hashes to 1. Example: with only boostedSpeed = 5 set, the result is 1 ^ 5 = 4,
  /// because int.GetHashCode returns the value itself.
  /// </summary>
  public override int GetHashCode()
  {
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
    if (canAim) hash ^= canAim.GetHashCode();
    if (rank != 0) hash ^= rank.GetHashCode();
    if (manualAimExtraRange != 0) hash ^= manualAimExtraRange.GetHashCode();
    if (boostedSpeed != 0) hash ^= boostedSpeed.GetHashCode();
    return hash;
  }

  public override void WriteSubMessageTo(pb::CodedOutputStream output)
  {

    // Writes a varint tag for field 100 and then the value; a zero value is skipped, matching
    // CalculateSubMessageSize.
    if (boostedSpeed != 0) {
      output.WriteTag(100, pb::WireFormat.WireType.Varint);
      output.WriteInt32(boostedSpeed);
    }
  }

  /// <summary>
  /// Must agree byte for byte with WriteSubMessageTo. Example: for boostedSpeed = 5 the tag 100
  /// &lt;&lt; 3 = 800 needs 2 varint bytes and the value needs 1, for 3 in total; a negative value
  /// takes 10 value bytes.
  /// </summary>
  public override int CalculateSubMessageSize()
  {
    int size = 0;
    if (boostedSpeed != 0) {
      size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeInt32Size(boostedSpeed);
    }
    return size;
  }

  /// <summary>
  /// Overwrites every field from other, defaults included, so a zero or null in other replaces a
  /// value set here. A null other leaves this instance unchanged.
  /// </summary>
  public void MergeFrom(DashSpellTemplate other)
  {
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
    boostedSpeed = other.boostedSpeed;
  }

  /// <summary>
  /// Reads tags until ReadTag returns 0 at the end of input. A repeated field number keeps its last
  /// value, and fields missing from the input keep what this instance already held. Unknown numbers
  /// are skipped instead of failing.
  /// </summary>
  public override void ReadFrom(pb::CodedInputStream input)
  {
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
        // Field 100 is the field that WriteSubMessageTo emits.
        case 100: {
          boostedSpeed = input.ReadInt32();
          break;
        }
      }
    }
  }

  /// <summary>
  /// Returns null, so callers get no description text for a dash.
  /// </summary>
  public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
    return null;
  }

  /// <summary>
  /// Returns null rather than an empty list.
  /// </summary>
  public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level)
  {
    return null;
  }
}
}
