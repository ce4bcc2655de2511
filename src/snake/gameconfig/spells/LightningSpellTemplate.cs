/*
 * Holds a lightning spell's configuration as a protobuf message built on SpellTemplate, adding
 * attackIntervalTicks and spellAreaViewPrefab to the twenty inherited fields. ReadFrom fills all
 * twenty-two by field number, the copy constructor, Clone, CloneMessage and MergeFrom copy them,
 * and Equals and GetHashCode compare them. WriteSubMessageTo and CalculateSubMessageSize handle
 * only the two added fields and must agree byte for byte. CreateSpellTO yields a LightningSpellTO,
 * ResetSpellTO zeroes two of its fields, and GetDescription and GetStats read LightningSpellStats
 * for the id and level to build localised text and view stats.
 */
using pb = global::Google.Protobuf;

namespace snake.gameconfig.spells {

  public class LightningSpellTemplate : SpellTemplate, pb::IMessage<LightningSpellTemplate>, pb::IMessage, System.IEquatable<LightningSpellTemplate>, pb::IDeepCloneable<LightningSpellTemplate> {

    /// <summary>
    /// Field 101 on the wire; it is written only when nonzero and takes part in equality and
    /// hashing.
    /// </summary>
    public int attackIntervalTicks;
    /// <summary>
    /// Field 102 on the wire; it is written whenever it is non-null, even when the string is empty.
    /// </summary>
    public string spellAreaViewPrefab;

    public LightningSpellTemplate() {
    }

    /// <summary>
    /// Copies the twenty inherited fields and both added ones. A new field must also be added here,
    /// in MergeFrom, Equals, GetHashCode, ReadFrom and the two sub-message methods.
    /// </summary>
    public LightningSpellTemplate(LightningSpellTemplate other) : this() {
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
      spellAreaViewPrefab = other.spellAreaViewPrefab;
    }

    /// <summary>
    /// Ignores its arguments and returns a new LightningSpellTO on each call. ResetSpellTO is where
    /// its two fields are zeroed.
    /// </summary>
    public override global::snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, global::snake.model.HeroTO spellCaster, LongPosition aimPosition) { return new global::snake.model.spells.LightningSpellTO(); }

    public override void ResetSpellTO(BattleProcessContext context, global::snake.model.HeroTO spellCaster, global::snake.model.spells.SpellTO spell, LongPosition aimPosition) { 
      // If spell is null or is not a LightningSpellTO, the cast yields null and nothing is reset.
      var s = spell as global::snake.model.spells.LightningSpellTO;

      if(s != null){
        // Zeroing primaryTargetHeroId and nextActiveTick clears values that a reused object would
        // otherwise carry over.
        s.primaryTargetHeroId = 0;
        s.nextActiveTick = 0;
      }
    }

    public LightningSpellTemplate Clone() {
      return new LightningSpellTemplate(this);
    }

    public override object CloneMessage() {
      return new LightningSpellTemplate(this);
    }
    /// <summary>
    /// Any object that is not a LightningSpellTemplate, including a HealWeakestSpellTemplate with
    /// identical shared fields, becomes null through as and so compares unequal.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as LightningSpellTemplate);
    }

    public bool Equals(LightningSpellTemplate other) {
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
      if (attackIntervalTicks != other.attackIntervalTicks) return false;
      if (!protobuf.Comparator.Equals(spellAreaViewPrefab, other.spellAreaViewPrefab)) return false;
      return true;
    }

    public override int GetHashCode() {
      // Uses the same XOR over non-default fields as for the inherited ones, with the two added
      // fields folded in. An instance with every field at its default hashes to 1.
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
      if (attackIntervalTicks != 0) hash ^= attackIntervalTicks.GetHashCode();
      if (spellAreaViewPrefab != null && spellAreaViewPrefab.Length != 0) hash ^= spellAreaViewPrefab.GetHashCode();
      return hash;
    }
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      // The tag bytes 168, 6 are the varint for (101 << 3) | 0 = 808, which is field 101 with wire
      // type 0. Here 808 & 127 = 40, plus the continuation bit gives 168, and 808 >> 7 = 6. A zero
      // value is left out.
      if (attackIntervalTicks != 0) {
        output.WriteRawTag(168, 6);
        output.WriteInt32(attackIntervalTicks);
      }
      // The tag bytes 178, 6 encode (102 << 3) | 2 = 818, which is field 102 as length-delimited.
      // The check is for null only, so an empty string is still written as a tag plus a zero
      // length.
      if (spellAreaViewPrefab != null) {
        output.WriteRawTag(178, 6);
        output.WriteString(spellAreaViewPrefab);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      // Each condition mirrors WriteSubMessageTo, so the computed size equals the bytes written,
      // and the 2 counts the two-byte tag. For example, attackIntervalTicks 5 adds 2 + 1 = 3, and
      // an empty spellAreaViewPrefab adds 2 + 1 = 3 for its one-byte length prefix.
      if (attackIntervalTicks != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(attackIntervalTicks);
      }
      if (spellAreaViewPrefab != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(spellAreaViewPrefab);
      }
      return size;
    }

    /// <summary>
    /// A null other is ignored. Otherwise all twenty-two fields are overwritten from other,
    /// defaults included, so this instance ends up matching other field for field.
    /// </summary>
    public void MergeFrom(LightningSpellTemplate other) {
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
      spellAreaViewPrefab = other.spellAreaViewPrefab;
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0 at the end of input. Inherited fields use numbers up to 23,
      // the added fields use 101 and 102, and any other number falls to default and is skipped. A
      // field seen twice keeps the last value.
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
          // These numbers match the tags WriteSubMessageTo emits, so what it writes reads back
          // into the same two fields.
          case 101: {
            attackIntervalTicks = input.ReadInt32();
            break;
          }
          case 102: {
            spellAreaViewPrefab = input.ReadString();
            break;
          }
        }
      }
    }

    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
      // The as cast gives null when stats are missing for this id and level or are of another
      // type, and the description is then empty.
      var stats = config.GetSpellStats(id, level) as LightningSpellStats;
      if(stats == null){
        return string.Empty;
      }

      var description = localisationRepository.GetSpellDescription(id);
      // The localised description is a format string whose {0} takes damage and {1} takes
      // secondaryDamage. For example, "Hits {0}, then {1}" with 40 and 20 gives "Hits 40, then
      // 20".
      return string.Format(description, stats.damage, stats.secondaryDamage);
    }

    public override System.Collections.Generic.List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
      var result = new System.Collections.Generic.List<SpellViewStat>();
      // Cooldown and duration are always added first. The list therefore has two entries without
      // stats and four with them, in the order cooldown, duration, main damage, secondary damage.
      result.Add(GetCooldownStat(config,localisationRepository));
      result.Add(GetDurationStat(config,localisationRepository, level));

      var stats = config.GetSpellStats(id, level) as LightningSpellStats;
      if(stats != null){
        var damageStat = new SpellViewStat(localisationRepository.GetTranslation("MainDamage_SpellStat"),stats.damage);
        result.Add(damageStat);
        var secondDamageStat = new SpellViewStat(localisationRepository.GetTranslation("SecondaryDamage_SpellStat"),stats.secondaryDamage);
        result.Add(secondDamageStat);
      }

      return result;
    }

  }

}
