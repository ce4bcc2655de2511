/*
 * Describes a vampire spell as a protobuf message that adds two fields to the shared SpellTemplate
 * fields: dotIntervalTicks as field 102 and effectVfxPrefab as field 103. The copy constructor,
 * Clone and MergeFrom copy the whole set, Equals and GetHashCode cover the same set, and ReadFrom
 * decodes shared and own field numbers from one stream. WriteSubMessageTo and
 * CalculateSubMessageSize handle only the two own fields and must agree byte for byte.
 * CreateSpellTO gives a fresh state for battle, and GetStats builds display rows from the level's
 * VampireSpellStats.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.spells {

  public class VampireSpellTemplate : global::snake.gameconfig.spells.SpellTemplate, pb::IMessage<VampireSpellTemplate> {

    /// <summary>
    /// Field 102. GetStats divides the spell duration by it to count attacks and treats 0 as one
    /// attack. A value of 0 is never written, so it reads back as the default.
    /// </summary>
    public int dotIntervalTicks;

    /// <summary>
    /// Field 103. Unlike the int field, it is written whenever it is not null, so an empty string
    /// still goes on the wire. GetHashCode, by contrast, treats empty and null alike.
    /// </summary>
    public string effectVfxPrefab;

    public VampireSpellTemplate() {
    }

    /// <summary>
    /// Copies each field by assignment. Clone relies on it, so a field left out here stays at its
    /// default in every clone.
    /// </summary>
    public VampireSpellTemplate(VampireSpellTemplate other) : this() {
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
      dotIntervalTicks = other.dotIntervalTicks;
      effectVfxPrefab = other.effectVfxPrefab;
    }

    /// <summary>
    /// Ignores all arguments and returns a new state with its own defaults. None of this template's
    /// values are copied into it.
    /// </summary>
    public override global::snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, global::snake.model.HeroTO spellCaster, LongPosition aimPosition) {
      return new global::snake.model.spells.VampireSpellTO();
    }

    /// <summary>
    /// Has no body, so the state passed in keeps all of its current values.
    /// </summary>
    public override void ResetSpellTO(BattleProcessContext context, global::snake.model.HeroTO spellCaster, global::snake.model.spells.SpellTO spell, LongPosition aimPosition) {
    }

    public VampireSpellTemplate Clone() {
      return new VampireSpellTemplate(this);
    }

    public override object CloneMessage() {
      return Clone();
    }

    /// <summary>
    /// The as cast yields null for a null argument or any other type, and the typed overload then
    /// returns false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as VampireSpellTemplate);
    }

    /// <summary>
    /// Null gives false and the same reference gives true. Then each field is compared in turn and
    /// the first difference returns false. Strings use protobuf.Comparator, and the other fields
    /// use !=.
    /// </summary>
    public bool Equals(VampireSpellTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals<string>(id, other.id)) return false;
      if (!protobuf.Comparator.Equals<string>(spritesheet, other.spritesheet)) return false;
      if (durationTicks != other.durationTicks) return false;
      if (castDelayTicks != other.castDelayTicks) return false;
      if (affectAreaWidth != other.affectAreaWidth) return false;
      if (affectAreaHeight != other.affectAreaHeight) return false;
      if (targetType != other.targetType) return false;
      if (!protobuf.Comparator.Equals<string>(spellVFX, other.spellVFX)) return false;
      if (spellVFXDurationMS != other.spellVFXDurationMS) return false;
      if (spellApplyDelayInTicks != other.spellApplyDelayInTicks) return false;
      if (castAreaWidth != other.castAreaWidth) return false;
      if (castAreaHeight != other.castAreaHeight) return false;
      if (castAreaViewOffsetY != other.castAreaViewOffsetY) return false;
      if (castAreaViewOffsetX != other.castAreaViewOffsetX) return false;
      if (!protobuf.Comparator.Equals<string>(castAreaViewPrefab, other.castAreaViewPrefab)) return false;
      if (cooldownTicks != other.cooldownTicks) return false;
      if (boostedCooldownTicks != other.boostedCooldownTicks) return false;
      if (canAim != other.canAim) return false;
      if (rank != other.rank) return false;
      if (manualAimExtraRange != other.manualAimExtraRange) return false;
      if (dotIntervalTicks != other.dotIntervalTicks) return false;
      if (!protobuf.Comparator.Equals<string>(effectVfxPrefab, other.effectVfxPrefab)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each non-default field, skipping 0, false, null and
    /// empty strings. Equal values cancel under XOR: dotIntervalTicks 4 and cooldownTicks 4
    /// together leave the hash as if both were 0.
    /// </summary>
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
      if (dotIntervalTicks != 0) hash ^= dotIntervalTicks.GetHashCode();
      if (effectVfxPrefab != null && effectVfxPrefab.Length != 0) hash ^= effectVfxPrefab.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Field 102 is written as a varint only when it is nonzero. Its tag 102 &lt;&lt; 3 | 0 = 816
    /// takes two bytes.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (dotIntervalTicks != 0) {
        output.WriteTag(102, pb::WireFormat.WireType.Varint);
        output.WriteInt32(dotIntervalTicks);
      }
      // Only null is skipped here, so an empty string still writes the tag and a zero length. The
      // tag 103 << 3 | 2 = 826 also takes two bytes.
      if (effectVfxPrefab != null) {
        output.WriteTag(103, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(effectVfxPrefab);
      }
    }

    /// <summary>
    /// Mirrors WriteSubMessageTo exactly. With dotIntervalTicks 5 and effectVfxPrefab "abc", the
    /// int takes 2 + 1 bytes and the string takes 2 + 1 length byte + 3 characters, 9 in all.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (dotIntervalTicks != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeInt32Size(dotIntervalTicks);
      }
      if (effectVfxPrefab != null) {
        size += pb::CodedOutputStream.ComputeTagSize(103) + pb::CodedOutputStream.ComputeStringSize(effectVfxPrefab);
      }
      return size;
    }

    /// <summary>
    /// A null argument changes nothing. Otherwise every field, even a zero or null one, replaces
    /// the current value.
    /// </summary>
    public void MergeFrom(VampireSpellTemplate other) {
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
      dotIntervalTicks = other.dotIntervalTicks;
      effectVfxPrefab = other.effectVfxPrefab;
    }

    /// <summary>
    /// Loops until ReadTag returns 0 at the end of input. Unknown field numbers are skipped, a
    /// repeated number keeps its last value, and fields absent from the input keep this instance's
    /// existing values.
    /// </summary>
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
            // The cast keeps any integer ReadEnum returns, including numbers that SpellTargetType
            // does not name.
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
          // These two numbers must match the ones used in WriteSubMessageTo and
          // CalculateSubMessageSize.
          case 102: {
            dotIntervalTicks = input.ReadInt32();
            break;
          }
          case 103: {
            effectVfxPrefab = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Ignores config and level: the text comes from the localisation repository keyed by id alone.
    /// </summary>
    public override string GetDescription(snake.gameconfig.GameConfig config, LocalisationRepository localisationRepository, int level) {
      return localisationRepository.GetSpellDescription(id);
    }
    /// <summary>
    /// The cooldown row always comes first. Damage, attack-count and heal rows are added only when
    /// the level's stats are VampireSpellStats; otherwise the list holds the cooldown row alone.
    /// </summary>
    public override System.Collections.Generic.List<SpellViewStat> GetStats(snake.gameconfig.GameConfig config, LocalisationRepository localisationRepository, int level) {
      scg::List<SpellViewStat> output = new scg::List<SpellViewStat>();
      output.Add(GetCooldownStat(config, localisationRepository));

      VampireSpellStats stats = config.GetSpellStats(id, level) as VampireSpellStats;
      if (stats != null) {
        SpellViewStat damageStat = new SpellViewStat(localisationRepository.GetTranslation("DamageToTime_SpellStat"), stats.dotDamageAmount);
        output.Add(damageStat);

        // A zero interval gives 1 and avoids dividing by zero. Otherwise this is plain integer
        // division with no extra attack: duration 30 and interval 10 give 3, duration 25 gives 2,
        // and a duration shorter than the interval gives 0.
        int attackNum = dotIntervalTicks == 0 ? 1 : (GetDuration(stats) / dotIntervalTicks);
        SpellViewStat numAttacksStat = new SpellViewStat(localisationRepository.GetTranslation("NumAttacks_SpellStat"), attackNum);
        output.Add(numAttacksStat);

        // The label text adds a percent sign to healPercentage's own ToString, and the numeric
        // value is the same number as a float. For example, 25 shows as "25%" with value 25.
        SpellViewStat healStat = new SpellViewStat(localisationRepository.GetTranslation("AmountDamageUsedToHeal_SpellStat"), stats.healPercentage.ToString() + "%", (float)stats.healPercentage);
        output.Add(healStat);
      }
      return output;
    }
  }
}

#endregion Designer generated code
