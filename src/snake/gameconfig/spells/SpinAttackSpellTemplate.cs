/*
 * Describes a spin-attack spell as a protobuf message that adds one field, attackIntervalTicks, to
 * the shared SpellTemplate fields. The copy constructor, Clone and MergeFrom copy all the shared
 * fields plus that one, and Equals and GetHashCode compare and hash the same set, so a new field
 * has to be added to each of them. ReadFrom decodes the shared field numbers and field 100 from
 * one stream. WriteSubMessageTo and CalculateSubMessageSize handle field 100 only and must agree
 * byte for byte. CreateSpellTO starts per-battle state, and GetStats turns level stats into
 * display rows.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.spells {

  public class SpinAttackSpellTemplate : global::snake.gameconfig.spells.SpellTemplate, pb::IMessage<SpinAttackSpellTemplate> {

    /// <summary>
    /// Field 100 on the wire. GetStats divides the spell duration by it to count attacks and treats
    /// 0 as exactly one attack. WriteSubMessageTo never writes 0, so a 0 reads back as the default.
    /// </summary>
    public int attackIntervalTicks;

    public SpinAttackSpellTemplate() {
    }

    /// <summary>
    /// Copies each field by assignment, and strings are immutable, so sharing their references is
    /// harmless. Clone relies on this constructor, so a field missed here stays at its default in
    /// every clone.
    /// </summary>
    public SpinAttackSpellTemplate(SpinAttackSpellTemplate other) : this() {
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
      attackIntervalTicks = other.attackIntervalTicks;
    }

    /// <summary>
    /// Ignores the context, caster and aim position and returns a new spin-attack state whose
    /// nextAttackTick starts at 0. None of this template's values are copied into it.
    /// </summary>
    public override global::snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, global::snake.model.HeroTO spellCaster, LongPosition aimPosition) {
      return new global::snake.model.spells.SpinAttackSpellTO() { nextAttackTick = 0 };
    }

    /// <summary>
    /// Has no body, so a state passed in keeps the nextAttackTick it already held.
    /// </summary>
    public override void ResetSpellTO(BattleProcessContext context, global::snake.model.HeroTO spellCaster, global::snake.model.spells.SpellTO spell, LongPosition aimPosition) {
    }

    public SpinAttackSpellTemplate Clone() {
      return new SpinAttackSpellTemplate(this);
    }

    public override object CloneMessage() {
      return Clone();
    }

    /// <summary>
    /// The as cast yields null for a null argument or any other type, and the typed overload then
    /// returns false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as SpinAttackSpellTemplate);
    }

    /// <summary>
    /// Null gives false and the same reference gives true. Then each field is compared in turn and
    /// the first difference returns false. Strings go through protobuf.Comparator, while numbers,
    /// the enum and the bool use !=.
    /// </summary>
    public bool Equals(SpinAttackSpellTemplate other) {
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
      if (attackIntervalTicks != other.attackIntervalTicks) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that differs from its default, so fields at
    /// 0, false, null or empty add nothing. Equal int values cancel under XOR: durationTicks 5 and
    /// castDelayTicks 5 together leave the hash at 1, as if both were 0.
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
      if (attackIntervalTicks != 0) hash ^= attackIntervalTicks.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes field 100 as a varint only when it is nonzero. Its tag value is 100 &lt;&lt; 3 | 0 =
    /// 800, which takes two varint bytes.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (attackIntervalTicks != 0) {
        output.WriteTag(100, pb::WireFormat.WireType.Varint);
        output.WriteInt32(attackIntervalTicks);
      }
    }

    /// <summary>
    /// Must return exactly the byte count WriteSubMessageTo emits. For attackIntervalTicks 10 this
    /// is 2 tag bytes plus 1 value byte, 3 in all. A negative value takes 10 value bytes, giving
    /// 12.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (attackIntervalTicks != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeInt32Size(attackIntervalTicks);
      }
      return size;
    }

    /// <summary>
    /// A null argument leaves this instance unchanged. Otherwise every field is overwritten, even
    /// with zero, false or null, so this acts as a full copy rather than a merge that keeps
    /// existing values.
    /// </summary>
    public void MergeFrom(SpinAttackSpellTemplate other) {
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
      attackIntervalTicks = other.attackIntervalTicks;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input and dispatches on the field number.
    /// Unknown numbers are skipped with SkipLastField, and a number seen twice keeps its last
    /// value. Fields absent from the input keep whatever this instance already held.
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
          // Must match the field number used in WriteSubMessageTo and CalculateSubMessageSize.
          case 100: {
            attackIntervalTicks = input.ReadInt32();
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
    /// The cooldown row always comes first. Damage, duration and attack-count rows follow only when
    /// the level's stats are SpinAttackSpellStats. For any other type, or a null result, the list
    /// holds only the cooldown row.
    /// </summary>
    public override System.Collections.Generic.List<SpellViewStat> GetStats(snake.gameconfig.GameConfig config, LocalisationRepository localisationRepository, int level) {
      scg::List<SpellViewStat> output = new scg::List<SpellViewStat>();
      output.Add(GetCooldownStat(config, localisationRepository));

      SpinAttackSpellStats stats = config.GetSpellStats(id, level) as SpinAttackSpellStats;
      if (stats != null) {
        SpellViewStat damageStat = new SpellViewStat(localisationRepository.GetTranslation("DamageToTime_SpellStat"), stats.damage);
        output.Add(damageStat);

        // This local hides the durationTicks field. The duration comes from GetDuration with the
        // level stats, and both rows below use it.
        int durationTicks = GetDuration(stats);
        // The product is divided by 1000 before it is stored as a float, so with integer operands
        // the seconds are truncated. For example, 30 ticks at 100 ms gives 3000 / 1000 = 3, shown
        // as "3s", while 25 ticks gives 2.
        float duration = durationTicks * config.root.battleConfig.battleTickIntervalMs / 1000;
        SpellViewStat durationStat = new SpellViewStat(localisationRepository.GetTranslation("SpellDuration_SpellStat"), duration + "s", duration);
        output.Add(durationStat);

        // A zero interval gives 1 and avoids division by zero. Otherwise the result is integer
        // division plus one: duration 30 with interval 10 gives 3 + 1 = 4 attacks, and duration 25
        // gives 2 + 1 = 3.
        int attackNum = attackIntervalTicks == 0 ? 1 : (durationTicks / attackIntervalTicks) + 1;
        SpellViewStat attacksNumStat = new SpellViewStat(localisationRepository.GetTranslation("NumSpinAttacks_SpellStat"), attackNum);
        output.Add(attacksNumStat);
      }
      return output;
    }
  }
}

#endregion Designer generated code
