/*
 * Defines two spell template messages on top of the SpellTemplate base: one adds four fields about
 * projectiles and swinging, the other adds none. Each class copies, compares and hashes every base
 * field along with its own, and reads them all from a protobuf stream by field number. Its
 * WriteSubMessageTo and CalculateSubMessageSize cover only the class's own fields. At battle time
 * CreateSpellTO makes a fresh runtime spell object and ResetSpellTO clears that object's per-cast
 * counters so it can be reused. GetDescription and GetStats build display text and stat rows from
 * GameConfig and LocalisationRepository.
 */
using Google.Protobuf;
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
using snake.gameconfig.spells;
#region Messages
namespace snake.gameconfig.spells {
  /// <summary>
  /// Template for a melee swing spell that releases projectiles. The four fields below are the only
  /// ones this class writes itself, under field numbers 101 to 104; the base fields use numbers 1
  /// to 23.
  /// </summary>
  public class MeleeSwingProjectilesSpellTemplate : SpellTemplate, IMessage<MeleeSwingProjectilesSpellTemplate>, pb::IDeepCloneable<MeleeSwingProjectilesSpellTemplate> {
    /// <summary>
    /// Written under tag 101 whenever it is non-null, so an empty string is still written.
    /// GetHashCode, however, ignores it when empty.
    /// </summary>
    public string projectileTemplateId;
    /// <summary>
    /// Written under tag 102 only when non-zero, so a gap of 0 never reaches the stream and reads
    /// back as the default 0.
    /// </summary>
    public int projectileAngleGap;
    public int swingAngle;
    /// <summary>
    /// Written under tag 104 only when true, since false is the default a reader would produce
    /// anyway.
    /// </summary>
    public bool clockwise;

    public MeleeSwingProjectilesSpellTemplate() { }
    /// <summary>
    /// Copies every base field and every subclass field one by one. Strings are immutable, so
    /// sharing their references between the copy and the source is harmless. A field added to the
    /// base class must be added here, in MergeFrom, in Equals and in GetHashCode, or copies will
    /// silently drop it.
    /// </summary>
    public MeleeSwingProjectilesSpellTemplate(MeleeSwingProjectilesSpellTemplate other) : this() {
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
      projectileTemplateId = other.projectileTemplateId;
      projectileAngleGap = other.projectileAngleGap;
      swingAngle = other.swingAngle;
      clockwise = other.clockwise;
    }

    /// <summary>
    /// Ignores the context, caster and aim position and returns a runtime spell object with its
    /// fields at their defaults. Per-cast state is set afterwards through ResetSpellTO.
    /// </summary>
    public override snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, LongPosition aimPosition) {
      return new snake.model.spells.MeleeSwingProjectilesSpellTO();
    }

    /// <summary>
    /// Does nothing when the spell passed in is of another runtime type. For a matching object it
    /// zeroes the swing timer and the projectile index, so a reused object starts counting again
    /// from index 0.
    /// </summary>
    public override void ResetSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, snake.model.spells.SpellTO spell, LongPosition aimPosition) {
      if(spell is snake.model.spells.MeleeSwingProjectilesSpellTO) {
        snake.model.spells.MeleeSwingProjectilesSpellTO meleeSwingProjectilesSpellTO = (snake.model.spells.MeleeSwingProjectilesSpellTO) spell;
        meleeSwingProjectilesSpellTO.nextSwingTicks = 0;
        meleeSwingProjectilesSpellTO.currentProjectileIndex = 0;
      }
    }

    /// <summary>
    /// Clone and CloneMessage both go through the copy constructor. CloneMessage returns object so
    /// that callers holding only a SpellTemplate can still clone it.
    /// </summary>
    public MeleeSwingProjectilesSpellTemplate Clone() {
      return new MeleeSwingProjectilesSpellTemplate(this);
    }

    public override object CloneMessage() {
      return new MeleeSwingProjectilesSpellTemplate(this);
    }


    /// <summary>
    /// The as-cast yields null for any other type, so the typed overload returns false for
    /// mismatched types as well as for null.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as MeleeSwingProjectilesSpellTemplate);
    }

    /// <summary>
    /// Checks null before the reference shortcut, then compares fields in declaration order and
    /// stops at the first difference. Strings go through protobuf.Comparator.Equals; numbers, the
    /// enum and the bools use plain inequality.
    /// </summary>
    public bool Equals(MeleeSwingProjectilesSpellTemplate other) {
      if(object.ReferenceEquals(other, null)) {
        return false;
      }
      if(object.ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(id, other.id)) return false;
      if(!protobuf.Comparator.Equals(spritesheet, other.spritesheet)) return false;
      if(durationTicks != other.durationTicks) return false;
      if(castDelayTicks != other.castDelayTicks) return false;
      if(affectAreaWidth != other.affectAreaWidth) return false;
      if(affectAreaHeight != other.affectAreaHeight) return false;
      if(targetType != other.targetType) return false;
      if(!protobuf.Comparator.Equals(spellVFX, other.spellVFX)) return false;
      if(spellVFXDurationMS != other.spellVFXDurationMS) return false;
      if(spellApplyDelayInTicks != other.spellApplyDelayInTicks) return false;
      if(castAreaWidth != other.castAreaWidth) return false;
      if(castAreaHeight != other.castAreaHeight) return false;
      if(castAreaViewOffsetY != other.castAreaViewOffsetY) return false;
      if(castAreaViewOffsetX != other.castAreaViewOffsetX) return false;
      if(!protobuf.Comparator.Equals(castAreaViewPrefab, other.castAreaViewPrefab)) return false;
      if(cooldownTicks != other.cooldownTicks) return false;
      if(boostedCooldownTicks != other.boostedCooldownTicks) return false;
      if(canAim != other.canAim) return false;
      if(rank != other.rank) return false;
      if(manualAimExtraRange != other.manualAimExtraRange) return false;
      if(!protobuf.Comparator.Equals(projectileTemplateId, other.projectileTemplateId)) return false;
      if(projectileAngleGap != other.projectileAngleGap) return false;
      if(swingAngle != other.swingAngle) return false;
      if(clockwise != other.clockwise) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that is not at its default (0, false, or a
    /// null or empty string), so default fields add nothing. XOR lets equal values cancel:
    /// durationTicks = 5 and castDelayTicks = 5 leave hash at 1, the same as an all-default
    /// template. That collision is allowed, because only equal objects must hash equally.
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
      if (projectileTemplateId != null && projectileTemplateId.Length != 0) hash ^= projectileTemplateId.GetHashCode();
      if (projectileAngleGap != 0) hash ^= projectileAngleGap.GetHashCode();
      if (swingAngle != 0) hash ^= swingAngle.GetHashCode();
      if (clockwise != false) hash ^= clockwise.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes only the subclass fields, in tag order. The conditions here must match
    /// CalculateSubMessageSize exactly, or the computed size will disagree with the bytes actually
    /// written.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (projectileTemplateId != null) {
        // Tag key = 101 × 8 + 2 (length-delimited) = 810. That is above 127, so its varint takes
        // two bytes, which is the 2 counted in CalculateSubMessageSize.
        output.WriteTag(101, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(projectileTemplateId);
      }
      if (projectileAngleGap != 0) {
        output.WriteTag(102, pb::WireFormat.WireType.Varint);
        output.WriteInt32(projectileAngleGap);
      }
      if (swingAngle != 0) {
        output.WriteTag(103, pb::WireFormat.WireType.Varint);
        output.WriteInt32(swingAngle);
      }
      if (clockwise != false) {
        output.WriteTag(104, pb::WireFormat.WireType.Varint);
        output.WriteBool(clockwise);
      }
    }

    /// <summary>
    /// Each field adds a two-byte key, because field numbers 101 to 104 give keys from 810 to 832,
    /// all of which need two varint bytes. ComputeStringSize counts the length prefix plus the
    /// UTF-8 bytes, so "ab" costs 2 + 1 + 2 = 5. A bool adds 1 payload byte, giving 3 in total when
    /// clockwise is true.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (projectileTemplateId != null) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(projectileTemplateId);
      }
      if (projectileAngleGap != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(projectileAngleGap);
      }
      if (swingAngle != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(swingAngle);
      }
      if (clockwise != false) {
        // Two bytes for the key of field 104 and one byte for the varint value 1.
        size += 2 + 1;
      }
      return size;
    }

    /// <summary>
    /// Copies every field unconditionally, so zero, false or null values in other overwrite this
    /// instance's values. A null argument leaves the instance unchanged.
    /// </summary>
    public void MergeFrom(MeleeSwingProjectilesSpellTemplate other) {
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
      projectileTemplateId = other.projectileTemplateId;
      projectileAngleGap = other.projectileAngleGap;
      swingAngle = other.swingAngle;
      clockwise = other.clockwise;
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. If a field number appears more than
    /// once, the last value read wins. Unknown numbers are skipped rather than rejected, so streams
    /// carrying extra fields still load. The order of the case labels does not matter.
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
            // The raw number is cast without a range check, so a value outside the enum's named
            // members is kept as is.
            targetType = (snake.gameconfig.spells.SpellTargetType) input.ReadEnum();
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
          // Cast-area width and height use field numbers 4 and 5 even though they appear after 15
          // here. The number, not the position, decides which field is set.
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
          // Numbers 101 to 104 mirror WriteSubMessageTo exactly; renumbering one side without the
          // other would lose the field on a round trip.
          case 101: {
            projectileTemplateId = input.ReadString();
            break;
          }
          case 102: {
            projectileAngleGap = input.ReadInt32();
            break;
          }
          case 103: {
            swingAngle = input.ReadInt32();
            break;
          }
          case 104: {
            clockwise = input.ReadBool();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Returns an empty string when GameConfig has no stats for this id and level, or when the
    /// stats it has are not of the melee swing type. Otherwise it returns the localised description
    /// for the id. The stats are used only for that check, so the level affects only whether text
    /// is returned at all.
    /// </summary>
    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
      MeleeSwingProjectilesSpellStats meleeSwingProjectilesSpellStats = config.GetSpellStats(id, level) as MeleeSwingProjectilesSpellStats;
      if(meleeSwingProjectilesSpellStats == null) {
        return string.Empty;
      }
      string spellDescription = localisationRepository.GetSpellDescription(this.id);
      return spellDescription;
    }

    /// <summary>
    /// Looks up the stats for this id and level but adds nothing from them, so every level gets
    /// back a new, empty list.
    /// </summary>
    public override scg::List<snake.gameconfig.spells.SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
      scg::List<snake.gameconfig.spells.SpellViewStat> stats = new scg::List<snake.gameconfig.spells.SpellViewStat>();
      MeleeSwingProjectilesSpellStats meleeSwingProjectilesSpellStats = config.GetSpellStats(this.id, level) as MeleeSwingProjectilesSpellStats;
      return stats;
    }
  }
  /// <summary>
  /// Template for a mind control spell that adds no fields of its own. Its configuration lives
  /// entirely in the base fields, read by ReadFrom under numbers 1 to 23.
  /// </summary>
  public class MindControlSpellTemplate : SpellTemplate, IMessage<MindControlSpellTemplate>, pb::IDeepCloneable<MindControlSpellTemplate> {
    public MindControlSpellTemplate() { }
    /// <summary>
    /// Copies only base fields, because the class declares none of its own. A field added to the
    /// base must be added here too, as in MergeFrom, Equals and GetHashCode.
    /// </summary>
    public MindControlSpellTemplate(MindControlSpellTemplate other) : this() {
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
    /// Returns a fresh runtime object regardless of context, caster or aim. Its state is cleared
    /// later by ResetSpellTO.
    /// </summary>
    public override snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, LongPosition aimPosition) {
      return new snake.model.spells.MindControlSpellTO();
    }

    /// <summary>
    /// Only acts on a MindControlSpellTO. It clears the source snake id and the stolen hero id to 0
    /// and the stolen hero template id to null, so a reused object keeps no stolen hero from an
    /// earlier cast.
    /// </summary>
    public override void ResetSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, snake.model.spells.SpellTO spell, LongPosition aimPosition) {
      if(spell is snake.model.spells.MindControlSpellTO) {
        snake.model.spells.MindControlSpellTO mindControlSpellTO = (snake.model.spells.MindControlSpellTO) spell;
        mindControlSpellTO.fromSnakeId = 0;
        mindControlSpellTO.stolenHeroId = 0;
        mindControlSpellTO.stolenHeroTemplateId = null;
      }
    }

    /// <summary>
    /// Like CloneMessage below, this builds the copy through the copy constructor.
    /// </summary>
    public MindControlSpellTemplate Clone() {
      return new MindControlSpellTemplate(this);
    }

    public override object CloneMessage() {
      return new MindControlSpellTemplate(this);
    }


    /// <summary>
    /// A null or differently typed argument becomes null after the as-cast and therefore compares
    /// unequal.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as MindControlSpellTemplate);
    }

    /// <summary>
    /// Compares the same base fields as the melee template's Equals, in the same order. There are
    /// no subclass fields to add.
    /// </summary>
    public bool Equals(MindControlSpellTemplate other) {
      if(object.ReferenceEquals(other, null)) {
        return false;
      }
      if(object.ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals(id, other.id)) return false;
      if(!protobuf.Comparator.Equals(spritesheet, other.spritesheet)) return false;
      if(durationTicks != other.durationTicks) return false;
      if(castDelayTicks != other.castDelayTicks) return false;
      if(affectAreaWidth != other.affectAreaWidth) return false;
      if(affectAreaHeight != other.affectAreaHeight) return false;
      if(targetType != other.targetType) return false;
      if(!protobuf.Comparator.Equals(spellVFX, other.spellVFX)) return false;
      if(spellVFXDurationMS != other.spellVFXDurationMS) return false;
      if(spellApplyDelayInTicks != other.spellApplyDelayInTicks) return false;
      if(castAreaWidth != other.castAreaWidth) return false;
      if(castAreaHeight != other.castAreaHeight) return false;
      if(castAreaViewOffsetY != other.castAreaViewOffsetY) return false;
      if(castAreaViewOffsetX != other.castAreaViewOffsetX) return false;
      if(!protobuf.Comparator.Equals(castAreaViewPrefab, other.castAreaViewPrefab)) return false;
      if(cooldownTicks != other.cooldownTicks) return false;
      if(boostedCooldownTicks != other.boostedCooldownTicks) return false;
      if(canAim != other.canAim) return false;
      if(rank != other.rank) return false;
      if(manualAimExtraRange != other.manualAimExtraRange) return false;
      return true;
    }

    /// <summary>
    /// Same XOR scheme as the melee template, starting from 1 and skipping fields at their
    /// defaults. An all-default mind control template therefore hashes to 1, exactly like an
    /// all-default melee template.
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
      return hash;
    }

    /// <summary>
    /// There are no subclass fields, so nothing is written. This is consistent with
    /// CalculateSubMessageSize returning 0.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    /// <summary>
    /// Always 0, matching the empty WriteSubMessageTo above; the two must change together if a
    /// field is ever added.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      return size;
    }

    /// <summary>
    /// Overwrites every base field from other, defaults included. A null argument is a no-op.
    /// </summary>
    public void MergeFrom(MindControlSpellTemplate other) {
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

    /// <summary>
    /// Accepts only base field numbers. Anything else, including the 101 to 104 used by the melee
    /// template, is skipped by SkipLastField.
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
            targetType = (snake.gameconfig.spells.SpellTargetType) input.ReadEnum();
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
        }
      }
    }

    /// <summary>
    /// Unlike the melee template, it does no stats lookup and never returns an empty string because
    /// of missing stats. The level is ignored, and the text comes only from the localisation entry
    /// for this id.
    /// </summary>
    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
      string spellDescription = localisationRepository.GetSpellDescription(this.id);
      return spellDescription;
    }

    /// <summary>
    /// Always returns exactly two rows, the cooldown stat first and the duration stat second. Only
    /// the duration row receives the level, so the cooldown row is the same at every level.
    /// </summary>
    public override scg::List<snake.gameconfig.spells.SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
      scg::List<snake.gameconfig.spells.SpellViewStat> stats = new scg::List<snake.gameconfig.spells.SpellViewStat>() {
        this.GetCooldownStat(config, localisationRepository),
        this.GetDurationStat(config, localisationRepository, level)
      };
      return stats;
    }
  }
}
#endregion
