/*
 * Describes an area slow-down spell as a message: the shared spell fields from SpellTemplate plus
 * a tick interval and a second view prefab name, with copying, equality, hashing and binary
 * reading and writing. ReadFrom fills the shared and the added fields in one loop.
 * WriteSubMessageTo and CalculateSubMessageSize cover only the two added fields, numbered 101 and
 * 102, and must agree with each other. In battle, CreateSpellTO makes a fresh AreaSlowDownSpellTO
 * and ResetSpellTO clears its nextActiveTick, while GetDescription and GetStats look up the
 * level's AreaSlowDownSpellStats in GameConfig to show the slowdown amount.
 */
namespace snake.gameconfig.spells {

  public class AreaSlowDownSpellTemplate : SpellTemplate, Google.Protobuf.IMessage<AreaSlowDownSpellTemplate>, Google.Protobuf.IMessage, System.IEquatable<AreaSlowDownSpellTemplate>, Google.Protobuf.IDeepCloneable<AreaSlowDownSpellTemplate> {
    /// <summary>
    /// Written as field 101; its zero default is left out both when writing and when hashing.
    /// </summary>
    public int dotIntervalTicks;
    /// <summary>
    /// Written as field 102 whenever it is non-null, so an empty string is still sent, while
    /// hashing skips it when empty.
    /// </summary>
    public string spellAreaViewPrefab;

    public AreaSlowDownSpellTemplate() {
    }

    /// <summary>
    /// Copies every field by plain assignment, so string references are shared, which strings being
    /// immutable allows; a field added to this class or to SpellTemplate has to be added here and
    /// to MergeFrom, Equals, GetHashCode and ReadFrom too, or copies and comparisons drop it.
    /// </summary>
    public AreaSlowDownSpellTemplate(AreaSlowDownSpellTemplate other) : this() {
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
      spellAreaViewPrefab = other.spellAreaViewPrefab;
    }

    /// <summary>
    /// Ignores the context, caster and aim position and returns a new AreaSlowDownSpellTO with its
    /// constructor defaults.
    /// </summary>
    public override snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, LongPosition aimPosition) {
      snake.model.spells.AreaSlowDownSpellTO spell = new snake.model.spells.AreaSlowDownSpellTO();
      return spell;
    }

    public override void ResetSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, snake.model.spells.SpellTO spell, LongPosition aimPosition) {
      // The 'as' cast yields null for any other spell type, so a spell of the wrong type is left
      // untouched without an error.
      snake.model.spells.AreaSlowDownSpellTO areaSpell = spell as snake.model.spells.AreaSlowDownSpellTO;
      if (areaSpell != null) {
        // Only nextActiveTick is reset here.
        areaSpell.nextActiveTick = 0;
      }
    }

    /// <summary>
    /// Clone and CloneMessage both go through the copy constructor and give the same result;
    /// CloneMessage returns it as object for callers typed on the base class.
    /// </summary>
    public AreaSlowDownSpellTemplate Clone() {
      return new AreaSlowDownSpellTemplate(this);
    }

    public override object CloneMessage() {
      return new AreaSlowDownSpellTemplate(this);
    }

    public override bool Equals(object other) {
      // A null or an object of another type becomes null through 'as', which the typed overload
      // turns into false.
      return Equals(other as AreaSlowDownSpellTemplate);
    }

    public bool Equals(AreaSlowDownSpellTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // The same instance returns true before any field is compared; after that the first
      // differing field returns false.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Strings are compared through protobuf.Comparator, while numbers, the enum and the bool use
      // !=.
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
      if (dotIntervalTicks != other.dotIntervalTicks) return false;
      if (!protobuf.Comparator.Equals(spellAreaViewPrefab, other.spellAreaViewPrefab)) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default (0, false,
      // null or empty string), so default fields leave the hash unchanged; XOR ignores order, so
      // equal values in two fields cancel, e.g. castAreaWidth 4 and castAreaHeight 4 together
      // contribute nothing.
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
      if (spellAreaViewPrefab != null && spellAreaViewPrefab.Length != 0) hash ^= spellAreaViewPrefab.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes only the two fields this class adds, each as a tag followed by its value; e.g.
    /// dotIntervalTicks 30 gives a two-byte tag for field 101 plus one varint byte.
    /// </summary>
    public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
      // Zero is the default and is omitted from the output.
      if (dotIntervalTicks != 0) {
        output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(dotIntervalTicks);
      }
      // Only null is skipped; an empty string is still written as a tag plus a zero length.
      if (spellAreaViewPrefab != null) {
        output.WriteTag(102, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(spellAreaViewPrefab);
      }
    }

    /// <summary>
    /// Adds up exactly what WriteSubMessageTo writes, under the same conditions; e.g.
    /// dotIntervalTicks 30 and prefab "ab" give (2 + 1) + (2 + 1 + 2) = 8 bytes, the string size
    /// including its length prefix, and a negative dotIntervalTicks costs ten bytes for its value.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (dotIntervalTicks != 0) {
        size += Google.Protobuf.CodedOutputStream.ComputeTagSize(101) + Google.Protobuf.CodedOutputStream.ComputeInt32Size(dotIntervalTicks);
      }
      if (spellAreaViewPrefab != null) {
        size += Google.Protobuf.CodedOutputStream.ComputeTagSize(102) + Google.Protobuf.CodedOutputStream.ComputeStringSize(spellAreaViewPrefab);
      }
      return size;
    }

    /// <summary>
    /// A null argument leaves this instance unchanged; otherwise every field is overwritten from
    /// other, zeros and nulls included, so the result equals a copy of other rather than a
    /// field-by-field combination.
    /// </summary>
    public void MergeFrom(AreaSlowDownSpellTemplate other) {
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
      spellAreaViewPrefab = other.spellAreaViewPrefab;
    }

    public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; each known field number
      // overwrites its field, so a field repeated in the input keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Field numbers with no case here, such as 2, 3 and 7, are skipped together with their
            // payload.
            input.SkipLastField();
            break;
          case 1:
            id = input.ReadString();
            break;
          case 6:
            spritesheet = input.ReadString();
            break;
          case 8:
            durationTicks = input.ReadInt32();
            break;
          case 9:
            castDelayTicks = input.ReadInt32();
            break;
          case 10:
            affectAreaWidth = input.ReadInt32();
            break;
          case 11:
            affectAreaHeight = input.ReadInt32();
            break;
          case 12:
            // The enum number is cast without a range check, so a value outside SpellTargetType is
            // kept as its raw number.
            targetType = (global::snake.gameconfig.spells.SpellTargetType) input.ReadEnum();
            break;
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
          // Case order has no effect; fields 4 and 5 are matched by number wherever they appear in
          // the input.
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
          // The two added fields are read in the same loop as the shared ones, under the numbers
          // that WriteSubMessageTo uses.
          case 101: {
            dotIntervalTicks = input.ReadInt32();
            break;
          }
          case 102: {
            spellAreaViewPrefab = input.ReadString();
            break;
          }
        }
      }
    }

    #region Functions

    /// <summary>
    /// Formats the localised description for this spell id with the level's slowdownAmount as
    /// argument {0}; e.g. a text "Slows by {0}" with slowdownAmount 30 gives "Slows by 30".
    /// </summary>
    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
      string s = localisationRepository.GetSpellDescription(id);
      AreaSlowDownSpellStats afterManglingSpellStats = config.GetSpellStats(id, level) as AreaSlowDownSpellStats;
      // When GetSpellStats returns null or stats of another type, the cast yields null and an
      // empty string is returned instead of the unformatted text.
      if (afterManglingSpellStats != null) {
        return string.Format(s, afterManglingSpellStats.slowdownAmount);
      }
      return string.Empty;
    }

    /// <summary>
    /// Returns the duration stat first and then, only when the level's stats are
    /// AreaSlowDownSpellStats, a slowdown stat with the translated label, so the list has one or
    /// two entries.
    /// </summary>
    public override global::System.Collections.Generic.List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
      global::System.Collections.Generic.List<SpellViewStat> stats = new global::System.Collections.Generic.List<SpellViewStat>();
      stats.Add(GetDurationStat(config, localisationRepository, level));
      AreaSlowDownSpellStats afterManglingSpellStats = config.GetSpellStats(id, level) as AreaSlowDownSpellStats;
      if (afterManglingSpellStats != null) {
        SpellViewStat slowdownStat = new SpellViewStat(localisationRepository.GetTranslation("AreaSlowDownAmount_SpellStat"), afterManglingSpellStats.slowdownAmount);
        stats.Add(slowdownStat);
      }
      return stats;
    }

    #endregion

  }
}
