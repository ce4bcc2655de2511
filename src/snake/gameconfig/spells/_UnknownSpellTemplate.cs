/*
 * Holds a spell template whose subclass fields are not parsed: the shared spell fields are read
 * normally, while the type number and the subclass payload are captured from fields 999999 and
 * 999998 and written back verbatim. Copying, merging, equality and hashing cover the shared fields
 * plus these two kept values. In battle it yields a plain _UnknownSpellTO that ResetSpellTO leaves
 * untouched. Its description is the localised text for its id, with no stats filled in.
 */
namespace snake.gameconfig.spells {

  /// <summary>
  /// Besides the shared spell fields, keeps the type number and the subclass's bytes it was read
  /// with, so they are written back unchanged.
  /// </summary>
  public class _UnknownSpellTemplate : SpellTemplate, Google.Protobuf.IMessage<_UnknownSpellTemplate>, Google.Protobuf.IMessage, System.IEquatable<_UnknownSpellTemplate>, Google.Protobuf.IDeepCloneable<_UnknownSpellTemplate> {
    /// <summary>
    /// Read from field 999999; zero is its default and is skipped when hashing.
    /// </summary>
    public int _inheritanceType;
    /// <summary>
    /// Read from field 999998 and null when that field is absent, in which case nothing
    /// subclass-specific is written.
    /// </summary>
    public byte[] _inheritanceBytes;

    public _UnknownSpellTemplate() {
    }

    /// <summary>
    /// Copies by assignment, so the copy and the source share one _inheritanceBytes array, and
    /// changing its contents through one shows in the other.
    /// </summary>
    public _UnknownSpellTemplate(_UnknownSpellTemplate other) : this() {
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
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }


    /// <summary>
    /// Ignores all arguments and returns a new _UnknownSpellTO.
    /// </summary>
    public override snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, LongPosition aimPosition) {
      snake.model.spells._UnknownSpellTO spell = new snake.model.spells._UnknownSpellTO();
      return spell;
    }


    public override void ResetSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, snake.model.spells.SpellTO spell, LongPosition aimPosition) {
      // nothing to reset
    }

    /// <summary>
    /// Clone and CloneMessage both use the copy constructor, so the result shares the byte array
    /// with this instance.
    /// </summary>
    public _UnknownSpellTemplate Clone() {
      return new _UnknownSpellTemplate(this);
    }

    public override object CloneMessage() {
      return new _UnknownSpellTemplate(this);
    }

    public override bool Equals(object other) {
      // Any other type, including other SpellTemplate subclasses, becomes null here and compares
      // as not equal.
      return Equals(other as _UnknownSpellTemplate);
    }

    public bool Equals(_UnknownSpellTemplate other) {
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
      if (_inheritanceType != other._inheritanceType) return false;
      // The kept bytes are compared through protobuf.Comparator, like the strings.
      if (!protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
      return true;
    }

    public override int GetHashCode() {
      // Same XOR scheme as the other spell templates: start at 1 and fold in the hash of each
      // non-default field.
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
      if (_inheritanceType != 0) {
        hash ^= _inheritanceType.GetHashCode();
      }
      // Arrays do not override GetHashCode, so this hashes the array object itself and not its
      // contents; instances sharing one array, such as clones, hash alike.
      if (_inheritanceBytes != null) {
        hash ^= _inheritanceBytes.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Writes the kept subclass bytes as they were read; the envelope writes the type number.
    /// </summary>
    public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
      // A null array writes nothing and leaves the sub-message empty.
      if (_inheritanceBytes != null) {
        output.WriteRawBytes(_inheritanceBytes);
      }
    }

    /// <summary>
    /// Must test the same conditions as WriteSubMessageTo, or the reported size no longer matches
    /// the bytes written: the kept bytes' length.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      // No tag or length prefix is counted, because WriteRawBytes adds none; e.g. a 7-byte array
      // reports 7.
      if (_inheritanceBytes != null) {
        size += _inheritanceBytes.Length;
      }
      return size;
    }

    /// <summary>
    /// A null argument is ignored; otherwise every field, the kept type number and byte array
    /// included, is overwritten from other, and the array reference is shared rather than copied.
    /// </summary>
    public void MergeFrom(_UnknownSpellTemplate other) {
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
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }

    public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of input; the last occurrence of a repeated field
      // wins, and unmatched numbers are skipped with their payload.
      while ((tag = input.ReadTag()) != 0) {
      switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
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
            // The enum number is stored without a range check.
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
          // Field 999999 gives the type number that Equals and GetHashCode include, and field
          // 999998 gives the array that WriteSubMessageTo emits.
          case 999999: {
            _inheritanceType = input.ReadInt32();
            break;
          }
          case 999998: {
            _inheritanceBytes = input.ReadBytesArray();
            break;
          }
        }
      }
    }

    #region Functions

    /// <summary>
    /// Returns the localised description as it is: no stats are looked up and no format arguments
    /// are supplied, so any placeholders in the text stay in place.
    /// </summary>
    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
      return localisationRepository.GetSpellDescription(id);
    }

    #endregion
  }
}
