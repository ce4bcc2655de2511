/*
 * Holds the configuration of a heal-weakest spell as a protobuf message built on SpellTemplate,
 * adding no fields of its own to the twenty it inherits. ReadFrom fills those fields by field
 * number, and the copy constructor, Clone, CloneMessage and MergeFrom duplicate them by plain
 * assignment. Equality and hashing cover the same twenty fields, so equal instances hash alike.
 * CreateSpellTO yields a fresh HealWeakestSpellTO, and GetDescription and GetStats look up
 * HealWeakestSpellStats for the id and level to build localised text and view stats.
 */
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells {

  public class HealWeakestSpellTemplate : SpellTemplate, pb::IMessage<HealWeakestSpellTemplate>, pb::IMessage, System.IEquatable<HealWeakestSpellTemplate>, pb::IDeepCloneable<HealWeakestSpellTemplate> {

    public HealWeakestSpellTemplate() {
    }

    /// <summary>
    /// Copies each inherited field by assignment, and Clone and CloneMessage both go through here.
    /// A field added to the template must also be added here, in MergeFrom, Equals, GetHashCode and
    /// ReadFrom.
    /// </summary>
    public HealWeakestSpellTemplate(HealWeakestSpellTemplate other) : this() {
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
    }

    /// <summary>
    /// Ignores context, caster and aim and returns a new HealWeakestSpellTO on each call.
    /// </summary>
    public override global::snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, global::snake.model.HeroTO spellCaster, LongPosition aimPosition) { return new global::snake.model.spells.HealWeakestSpellTO(); }

    /// <summary>
    /// Makes no change to the given spell, so a reused HealWeakestSpellTO keeps whatever state it
    /// already holds.
    /// </summary>
    public override void ResetSpellTO(BattleProcessContext context, global::snake.model.HeroTO spellCaster, global::snake.model.spells.SpellTO spell, LongPosition aimPosition) { 

    }

    public HealWeakestSpellTemplate Clone() {
      return new HealWeakestSpellTemplate(this);
    }

    public override object CloneMessage() {
      return new HealWeakestSpellTemplate(this);
    }
    /// <summary>
    /// A null, or any object that is not a HealWeakestSpellTemplate, becomes null through as, and
    /// the typed overload answers that with false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as HealWeakestSpellTemplate);
    }

    public bool Equals(HealWeakestSpellTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings go through protobuf.Comparator.Equals, while numbers, the enum and the bool use
      // plain !=. The first mismatch returns false without checking the rest.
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
      return true;
    }

    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each field that differs from its default, so null or
      // empty strings, zero numbers and false add nothing. An instance with every field at its
      // default hashes to 1.
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (spritesheet != null && spritesheet.Length != 0) hash ^= spritesheet.GetHashCode();
      if (durationTicks != 0) hash ^= durationTicks.GetHashCode();
      if (castDelayTicks != 0) hash ^= castDelayTicks.GetHashCode();
      if (affectAreaWidth != 0) hash ^= affectAreaWidth.GetHashCode();
      if (affectAreaHeight != 0) hash ^= affectAreaHeight.GetHashCode();
      if ((int)targetType != 0) hash ^= targetType.GetHashCode();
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
      return hash;
    }
    /// <summary>
    /// Declares no fields beyond the inherited ones, so there is nothing template-specific to
    /// write. CalculateSubMessageSize returns 0 to match, and the two must stay in step if a field
    /// is added.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    /// <summary>
    /// A null other is ignored. Otherwise every field is assigned from other, including zero, false
    /// and null values, so this instance ends up matching other field for field instead of keeping
    /// its own values where other holds defaults.
    /// </summary>
    public void MergeFrom(HealWeakestSpellTemplate other) {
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
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop, and each tag's field
      // number selects a case. A field met twice keeps the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Field numbers with no case, such as 2, 3 and 7, are skipped so that unknown data does
          // not stop the read.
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
          // Case order does not matter to the switch: fields 4 and 5 fill the cast area size even
          // though they appear after 15.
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
        }
      }
    }

    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
      // The as cast yields null both when no stats exist for this id and level and when the stats
      // are of another type. In either case the description is empty.
      var stats = config.GetSpellStats(id, level) as HealWeakestSpellStats;
      if(stats == null){
        return string.Empty;
      }

      var description = localisationRepository.GetSpellDescription(id);
      // The localised description is used as a format string whose {0} receives healHealthPoint.
      // For example, "Heals {0}" with healHealthPoint 50 gives "Heals 50".
      return string.Format(description, stats.healHealthPoint);
    }

    public override System.Collections.Generic.List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
      var result = new System.Collections.Generic.List<SpellViewStat>();
      // The cooldown stat is added first and unconditionally, so the list holds one entry when
      // stats are missing and two when they are found.
      result.Add(GetCooldownStat(config,localisationRepository));

      var stats = config.GetSpellStats(id, level) as HealWeakestSpellStats;
      if(stats != null){
        var healHealthPointStat = new SpellViewStat(localisationRepository.GetTranslation("HealHealthPoints_SpellStat"),stats.healHealthPoint);
        result.Add(healHealthPointStat);
      }

      return result;
    }

  }

}
