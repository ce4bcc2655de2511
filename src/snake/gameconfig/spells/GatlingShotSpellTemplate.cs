/*
 * Holds the configuration of the gatling shot spell: a projectile id, the tick interval between
 * shots and two integer lists, on top of the fields inherited from SpellTemplate. Cloning,
 * equality, hashing, merging and ReadFrom cover both inherited and added fields. WriteSubMessageTo
 * and CalculateSubMessageSize handle only the added fields 101 to 104. At battle time
 * CreateSpellTO builds a fresh GatlingShotSpellTO and ResetSpellTO rewinds an existing one for a
 * new cast. GetDescription and GetStats combine the template with per-level stats from GameConfig
 * to produce localized UI text.
 */
namespace snake.gameconfig.spells {
  public class GatlingShotSpellTemplate : SpellTemplate, Google.Protobuf.IMessage<GatlingShotSpellTemplate> {

    /// <summary>
    /// Field 101. It is serialized whenever it is non-null, so an empty string is still written.
    /// </summary>
    public string projectileId;

    /// <summary>
    /// Field 103. GetStats divides durationTicks by this value, so zero here makes the shot count
    /// throw DivideByZeroException.
    /// </summary>
    public int attackIntervalTicks;

    /// <summary>
    /// Field 102. MergeFrom and ReadFrom append to this list rather than replacing it.
    /// </summary>
    public System.Collections.Generic.List<System.Int32> magicSinAngles = new System.Collections.Generic.List<System.Int32>();

    public System.Collections.Generic.List<System.Int32> magicCosAngles = new System.Collections.Generic.List<System.Int32>();

    /// <summary>
    /// Encoding description for field 102 as varint Int32 values. WriteTo, CalculateSize and
    /// ReadInto all take it, which keeps writing, sizing and reading consistent.
    /// </summary>
    public static protobuf.FieldMeta<System.Int32> magicSinAnglesMeta
 = new protobuf.FieldMeta<System.Int32>(false, 102, Google.Protobuf.WireFormat.WireType.Varint,
                    new protobuf.Int32MessageCodec());

    /// <summary>
    /// The same description for field 104. Each meta's field number must match its case label in
    /// ReadFrom.
    /// </summary>
    public static protobuf.FieldMeta<System.Int32> magicCosAnglesMeta
 = new protobuf.FieldMeta<System.Int32>(false, 104, Google.Protobuf.WireFormat.WireType.Varint,
                    new protobuf.Int32MessageCodec());

    public GatlingShotSpellTemplate() {
    }

    /// <summary>
    /// Copies every inherited and added field. Strings and scalars are assigned directly. The two
    /// lists are passed through Cloner.CloneImmutables instead of being assigned by reference.
    /// </summary>
    public GatlingShotSpellTemplate(GatlingShotSpellTemplate other) : this() {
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
      magicSinAngles = protobuf.Cloner.CloneImmutables(other.magicSinAngles);
      magicCosAngles = protobuf.Cloner.CloneImmutables(other.magicCosAngles);
      attackIntervalTicks = other.attackIntervalTicks;
    }

    /// <summary>
    /// Returns a new runtime spell that carries only the aim position. Its shot counters keep the
    /// GatlingShotSpellTO defaults.
    /// </summary>
    public override snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context,
        snake.model.HeroTO spellCaster, LongPosition aimPosition) {
      return new snake.model.spells.GatlingShotSpellTO{
        aimPosition = aimPosition
      };
    }

    /// <summary>
    /// Prepares an existing runtime spell for a new cast by zeroing its last shot tick and index
    /// and storing the new aim. A spell of any other type fails the as-cast and is left untouched
    /// without an error.
    /// </summary>
    public override void ResetSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster,
        snake.model.spells.SpellTO spell, LongPosition aimPosition) {
      snake.model.spells.GatlingShotSpellTO gatlingShotSpell
 = spell as snake.model.spells.GatlingShotSpellTO;
      if (gatlingShotSpell != null) {
        gatlingShotSpell.lastShotTick = 0;
        gatlingShotSpell.lastShotIndex = 0;
        gatlingShotSpell.aimPosition = aimPosition;
      }
    }

    public GatlingShotSpellTemplate Clone() {
      return new GatlingShotSpellTemplate(this);
    }

    /// <summary>
    /// Same result as Clone, typed as object to fit the base-class signature.
    /// </summary>
    public override object CloneMessage() {
      return new GatlingShotSpellTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as GatlingShotSpellTemplate);
    }

    /// <summary>
    /// Null gives false and the same instance gives true before any field is compared. Strings and
    /// lists go through Comparator.Equals, value fields through !=, and the first mismatch returns
    /// false.
    /// </summary>
    public bool Equals(GatlingShotSpellTemplate other) {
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
      if (!protobuf.Comparator.Equals(magicSinAngles, other.magicSinAngles)) return false;
      if (!protobuf.Comparator.Equals(magicCosAngles, other.magicCosAngles)) return false;
      if (attackIntervalTicks != other.attackIntervalTicks) return false;
      return true;
    }

    /// <summary>
    /// Starts from 1 and XORs in each field's hash. Null or empty strings and scalars at their
    /// default are skipped, so they contribute nothing; the two lists are always mixed in.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (spritesheet != null && spritesheet.Length != 0) hash ^= spritesheet.GetHashCode();
      if (durationTicks != 0) hash ^= durationTicks.GetHashCode();
      if (castDelayTicks != 0) hash ^= castDelayTicks.GetHashCode();
      if (affectAreaWidth != 0) hash ^= affectAreaWidth.GetHashCode();
      if (affectAreaHeight != 0) hash ^= affectAreaHeight.GetHashCode();
      if (targetType != default(SpellTargetType)) hash ^= targetType.GetHashCode();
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
      hash ^= magicSinAngles.GetHashCode();
      hash ^= magicCosAngles.GetHashCode();
      if (attackIntervalTicks != 0) hash ^= attackIntervalTicks.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes only the fields added by this class, in the order 101, 102, 104, 103. ReadFrom
    /// dispatches on field number, so this order does not affect decoding. Every condition here
    /// must stay in step with CalculateSubMessageSize.
    /// </summary>
    public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
      if (projectileId != null) {
        output.WriteTag(101, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(projectileId);
      }
      protobuf.FieldCodec.WriteTo(output, magicSinAnglesMeta, magicSinAngles);
      protobuf.FieldCodec.WriteTo(output, magicCosAnglesMeta, magicCosAngles);
      // A zero interval is not written, so a reader keeps whatever attackIntervalTicks it already
      // had, which is zero for a new instance.
      if (attackIntervalTicks != 0) {
        output.WriteTag(103, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(attackIntervalTicks);
      }
    }

    /// <summary>
    /// Mirrors WriteSubMessageTo condition by condition so the precomputed length matches the bytes
    /// written. For example, an empty projectileId still costs 3 bytes: tag 101 encodes as 808, a
    /// two-byte varint, plus one length byte.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (projectileId != null) {
        size += Google.Protobuf.CodedOutputStream.ComputeTagSize(101)
            + Google.Protobuf.CodedOutputStream.ComputeStringSize(projectileId);
      }
      size += protobuf.FieldCodec.CalculateSize(magicSinAnglesMeta, magicSinAngles);
      size += protobuf.FieldCodec.CalculateSize(magicCosAnglesMeta, magicCosAngles);
      if (attackIntervalTicks != 0) {
        size += Google.Protobuf.CodedOutputStream.ComputeTagSize(103)
            + Google.Protobuf.CodedOutputStream.ComputeInt32Size(attackIntervalTicks);
      }
      return size;
    }

    /// <summary>
    /// A null argument leaves this instance unchanged. Otherwise every scalar and string is
    /// overwritten from other, even when other holds the default. The two lists are appended, so
    /// merging the same source twice doubles their contents.
    /// </summary>
    public void MergeFrom(GatlingShotSpellTemplate other) {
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
      magicSinAngles.AddRange(other.magicSinAngles);
      magicCosAngles.AddRange(other.magicCosAngles);
      attackIntervalTicks = other.attackIntervalTicks;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input and dispatches on the field number
    /// alone. Unknown numbers are skipped with SkipLastField. For scalars and strings the last
    /// occurrence wins.
    /// </summary>
    public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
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
          // The raw number is cast without a range check, so an unknown value is kept as an
          // unnamed SpellTargetType.
          case 12: {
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
            projectileId = input.ReadString();
            break;
          }
          // Each occurrence of field 102 adds its values to the list through ReadInto. Reading
          // into a non-empty instance therefore keeps the old entries ahead of the new ones.
          case 102: {
            protobuf.FieldCodec.ReadInto(input, magicSinAnglesMeta, v => {magicSinAngles.Add(v);});
            break;
          }
          case 104: {
            protobuf.FieldCodec.ReadInto(input, magicCosAnglesMeta, v => {magicCosAngles.Add(v);});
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
    /// The localized description is a format string whose {0} receives the level's damage. When
    /// GetSpellStats returns null, or an object that is not GatlingShotSpellStats, a fixed English
    /// message is returned instead.
    /// </summary>
    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository,
        int level) {
      string description = localisationRepository.GetSpellDescription(id);
      GatlingShotSpellStats spellStats = config.GetSpellStats(id, level) as GatlingShotSpellStats;
      if (spellStats != null) {
        return string.Format(description, spellStats.damage);
      } else {
        return "No stats for gatling shot spell";
      }
    }

    /// <summary>
    /// Builds the UI stat rows in a fixed order: cooldown first, then damage only when the level's
    /// stats are GatlingShotSpellStats, then the shot count.
    /// </summary>
    public override System.Collections.Generic.List<SpellViewStat> GetStats(GameConfig config,
        LocalisationRepository localisationRepository, int level) {
      System.Collections.Generic.List<SpellViewStat> stats = new System.Collections.Generic.List<SpellViewStat>();
      stats.Add(GetCooldownStat(config, localisationRepository));
      GatlingShotSpellStats spellStats = config.GetSpellStats(id, level) as GatlingShotSpellStats;
      if (spellStats != null) {
        SpellViewStat damageStat = new SpellViewStat(
            localisationRepository.GetTranslation("Damage_SpellStat"),
            spellStats.damage);
        stats.Add(damageStat);
      }
      // The shot count uses integer division. For example, durationTicks 30 and
      // attackIntervalTicks 4 give 7, and the partial interval is dropped.
      SpellViewStat attackNumShotsStat = new SpellViewStat(
          localisationRepository.GetTranslation("NumShots_SpellStat"),
          durationTicks / attackIntervalTicks);
      stats.Add(attackNumShotsStat);
      return stats;
    }
  }
}
