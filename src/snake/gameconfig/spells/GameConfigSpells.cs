/*
 * Defines configuration templates for two spell kinds. Each holds a shared set of template fields
 * plus a few fields of its own, and can be copied, compared, hashed, merged, and read or written
 * in Protocol Buffers binary form. ReadFrom decodes every field, shared and kind-specific, by
 * field number. WriteSubMessageTo and CalculateSubMessageSize handle only the kind-specific
 * fields, numbered 100 and up. At battle time CreateSpellTO builds the per-cast state object and
 * ResetSpellTO reinitialises one for reuse, while GetDescription and GetStats look up per-level
 * stats in the game config and pair them with localised text.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using prc = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using System.Collections.Generic;
using snake.model;
using snake.model.spells;
namespace snake.gameconfig.spells {
  /// <summary>
  /// ASSASSIN
  /// </summary>
  public class AssassinSpellTemplate : SpellTemplate, pb::IMessage<AssassinSpellTemplate>, pb::IMessage, pb::IDeepCloneable<AssassinSpellTemplate>, System.IEquatable<AssassinSpellTemplate> {

    /// <summary>
    /// Kind-specific field carried on the wire as field 101, a length-delimited string. It is
    /// written whenever it is non-null, so an empty string is still emitted even though GetHashCode
    /// ignores it.
    /// </summary>
    public string projectileId;

    public AssassinSpellTemplate() {
    }

    /// <summary>
    /// Copies every shared and specific field one by one. All of them are strings, numbers, a bool
    /// or an enum, so the copy shares no mutable state with the source. Any field added to this
    /// class must also be added here and in MergeFrom, Equals, GetHashCode and ReadFrom, or clones
    /// and comparisons will not carry it.
    /// </summary>
    public AssassinSpellTemplate(AssassinSpellTemplate other) : this() {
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
    /// Returns a fresh per-cast state object without storing the caster, context or aim position.
    /// This matches ResetSpellTO having nothing to reinitialise for this kind.
    /// </summary>
    public override SpellTO CreateSpellTO(BattleProcessContext context, HeroTO spellCaster, LongPosition aimPosition)
    {
      return new AssassinSpellTO();
    }
    
    public override void ResetSpellTO(BattleProcessContext context, HeroTO spellCaster, SpellTO spell, LongPosition aimPosition)
    {
    }
    /// <summary>
    /// Strongly typed copy for IDeepCloneable. CloneMessage below returns the same kind of copy
    /// typed as object, for callers that hold only the base template.
    /// </summary>
    public AssassinSpellTemplate Clone() {
      return new AssassinSpellTemplate(this);
    }

    public override object CloneMessage() {
      return new AssassinSpellTemplate(this);
    }

    /// <summary>
    /// The as cast yields null for null input and for any object that is not an
    /// AssassinSpellTemplate, including other spell templates. Those compare unequal rather than
    /// throwing.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as AssassinSpellTemplate);
    }

    /// <summary>
    /// Handles the reference cases first, then compares each field in turn and stops at the first
    /// difference. Strings go through protobuf.Comparator, while numbers, the bool and the enum use
    /// plain inequality.
    /// </summary>
    public bool Equals(AssassinSpellTemplate other) {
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
      return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that differs from its default, so a null and
    /// an empty string both contribute nothing. Because XOR cancels repeated values, durationTicks
    /// = 5 with castDelayTicks = 5 hashes the same as both being 0. Such objects collide in hash
    /// but are still told apart by Equals.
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
      if (projectileId != null && projectileId.Length != 0) hash ^= projectileId.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Emits only this kind's own field; the shared fields are not written here. Tag 101 with wire
    /// type LengthDelimited is what ReadFrom's case 101 reads back with ReadString.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (projectileId != null) {
        output.WriteTag(101, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(projectileId);
      }
    }

    /// <summary>
    /// Must stay in step with WriteSubMessageTo, adding a field's size exactly when that method
    /// writes it. Field number 101 shifted left by three is 808, which needs a two-byte varint tag.
    /// So projectileId "abc" costs 2 tag bytes + 1 length byte + 3 = 6 bytes.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (projectileId != null) {
        size += pb::CodedOutputStream.ComputeTagSize(101) + pb::CodedOutputStream.ComputeStringSize(projectileId);
      }
      return size;
    }

    /// <summary>
    /// Null input leaves this object untouched. Otherwise every field is assigned unconditionally,
    /// so zero, false and null values in other overwrite values already set here. The result is the
    /// same as applying the copy constructor in place.
    /// </summary>
    public void MergeFrom(AssassinSpellTemplate other) {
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
    /// Reads tags until ReadTag returns 0 at the end of the input, and dispatches on the field
    /// number alone; the wire type in the tag is not checked. Fields whose numbers never appear
    /// keep whatever value they held before, so decoding into a reused instance keeps earlier
    /// values for absent fields. Unknown field numbers go to the default branch and are skipped, so
    /// data carrying extra fields still loads.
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
            // ReadEnum returns the raw integer and the C# cast does not validate it. A number with
            // no matching SpellTargetType member is stored as is.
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
          // Cases are matched by value, so their order in the switch does not matter; fields 4 and
          // 5 placed after 15 decode the same.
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
          // This kind's own field, the one WriteSubMessageTo writes.
          case 101: {
            projectileId = input.ReadString();
            break;
          }
        }
      }
    }
    /// <summary>
    /// Returns the localised description for this spell id without formatting. Level and config are
    /// not consulted, unlike the Bomberman version, which fills in per-level numbers.
    /// </summary>
    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level)
    {
      return localisationRepository.GetSpellDescription(id);
    }

    /// <summary>
    /// Fetches the stats for this id and level and keeps them only if they are AssassinSpellStats.
    /// A result of another type, or null, makes the as cast yield null and leaves the list empty.
    /// Unlike the Bomberman version, no cooldown entry is added.
    /// </summary>
    public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level)
    {
      var stats = new List<SpellViewStat>();

      var p = config.GetSpellStats(id, level) as AssassinSpellStats;

      if (p != null)
      {
        var dmgStat = new SpellViewStat(localisationRepository.GetTranslation("Damage_SpellStat"), p.damage);
        stats.Add(dmgStat);
      }

      return stats;
    }
  }

  /// <summary>
  /// BOMBERMAN
  /// </summary>
  public class BombermanSpellTemplate : SpellTemplate, pb::IMessage<BombermanSpellTemplate>, pb::IMessage, pb::IDeepCloneable<BombermanSpellTemplate>, System.IEquatable<BombermanSpellTemplate> {

    /// <summary>
    /// Carried as field 100, a length-delimited string, and written whenever it is non-null.
    /// </summary>
    public string bombItemTemplateId;
    /// <summary>
    /// Carried as field 102, a varint, and written only when non-zero. On a fresh instance a stored
    /// 0 and an absent field therefore decode to the same value.
    /// </summary>
    public int attackIntervalTicks;
    public BombermanSpellTemplate() {
    }

    /// <summary>
    /// Same field-by-field copy as the Assassin template, with the two bomb fields in place of the
    /// projectile id. It must list the same fields as MergeFrom, Equals and GetHashCode.
    /// </summary>
    public BombermanSpellTemplate(BombermanSpellTemplate other) : this() {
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
      bombItemTemplateId = other.bombItemTemplateId;
      attackIntervalTicks = other.attackIntervalTicks;
    }

    /// <summary>
    /// Creates the per-cast state with only the aim position set; the bomb-tracking fields keep the
    /// defaults of BombermanSpellTO. ResetSpellTO sets those fields explicitly when an existing
    /// object is reused instead.
    /// </summary>
    public override SpellTO CreateSpellTO(BattleProcessContext context, HeroTO spellCaster, LongPosition aimPosition)
    {
      return new BombermanSpellTO
      {
        aimPosition = aimPosition
      };
    }

    /// <summary>
    /// Reinitialises a reused state object so a new cast starts over: new aim, no remembered caster
    /// position, and zero for the last bomb tick and bombs dropped. If the passed object is not a
    /// BombermanSpellTO, the pattern match fails and nothing changes.
    /// </summary>
    public override void ResetSpellTO(BattleProcessContext context, HeroTO spellCaster, SpellTO spell, LongPosition aimPosition)
    {
      if (spell is BombermanSpellTO spellTO)
      {
        spellTO.aimPosition = aimPosition;
        spellTO.lastCasterPosition = null;
        spellTO.lastBombTick = 0;
        spellTO.bombsDropped = 0;
      }
    }

    public BombermanSpellTemplate Clone() {
      return new BombermanSpellTemplate(this);
    }

    public override object CloneMessage() {
      return new BombermanSpellTemplate(this);
    }

    /// <summary>
    /// Any object that is not a BombermanSpellTemplate compares unequal, including an
    /// AssassinSpellTemplate whose shared fields are identical.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as BombermanSpellTemplate);
    }

    public bool Equals(BombermanSpellTemplate other) {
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
      if (!protobuf.Comparator.Equals(bombItemTemplateId, other.bombItemTemplateId)) return false;
      if (attackIntervalTicks != other.attackIntervalTicks) return false;
      return true;
    }

    /// <summary>
    /// Same XOR scheme as the Assassin template, extended with the two bomb fields, so equal values
    /// in different fields can again cancel out.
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
      if (bombItemTemplateId != null && bombItemTemplateId.Length != 0) hash ^= bombItemTemplateId.GetHashCode();
      if (attackIntervalTicks != 0) hash ^= attackIntervalTicks.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Emits only the two bomb fields: the string when non-null, the int only when non-zero. The
    /// size calculation below applies the same two tests. Field numbers 100 and 102 both need
    /// two-byte tags.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      if (bombItemTemplateId != null) {
        output.WriteTag(100, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(bombItemTemplateId);
      }
      if (attackIntervalTicks != 0) {
        output.WriteTag(102, pb::WireFormat.WireType.Varint);
        output.WriteInt32(attackIntervalTicks);
      }
    }

    /// <summary>
    /// Example: bombItemTemplateId "bomb" and attackIntervalTicks 30 give (2 + 1 + 4) + (2 + 1) =
    /// 10 bytes. With the interval at 0, only the first 7 bytes count.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (bombItemTemplateId != null) {
        size += pb::CodedOutputStream.ComputeTagSize(100) + pb::CodedOutputStream.ComputeStringSize(bombItemTemplateId);
      }
      if (attackIntervalTicks != 0) {
        size += pb::CodedOutputStream.ComputeTagSize(102) + pb::CodedOutputStream.ComputeInt32Size(attackIntervalTicks);
      }
      return size;
    }

    /// <summary>
    /// As in the Assassin template, null is ignored; otherwise every field is overwritten,
    /// including with zeros and nulls.
    /// </summary>
    public void MergeFrom(BombermanSpellTemplate other) {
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
      bombItemTemplateId = other.bombItemTemplateId;
      attackIntervalTicks = other.attackIntervalTicks;
    }

    /// <summary>
    /// Same decoding loop as the Assassin template, with cases 100 and 102 as the kind-specific
    /// fields. Field 101 falls to the default branch and is skipped here.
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
          case 100: {
            bombItemTemplateId = input.ReadString();
            break;
          }
          case 102: {
            attackIntervalTicks = input.ReadInt32();
            break;
          }
        }
      }
    }
    /// <summary>
    /// Stats that are missing or of another type return an empty string before the text is fetched.
    /// Otherwise the localised description is a composite format string with bombsAmount as {0} and
    /// damage as {1}. For example, "Drops {0} bombs for {1} damage" with bombsAmount 3 and damage
    /// 40 yields "Drops 3 bombs for 40 damage". string.Format throws FormatException if the text is
    /// malformed or refers to an index above 1.
    /// </summary>
    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level)
    {
      var spellStats = config.GetSpellStats(id, level) as BombermanSpellStats;
      if (spellStats == null)
      {
        return string.Empty;
      }
      string dmg = localisationRepository.GetSpellDescription(id);
      return string.Format(dmg, spellStats.bombsAmount, spellStats.damage);
    }

    /// <summary>
    /// The cooldown entry comes first and is added even when the per-level stats are missing, so
    /// the list always has at least one item. Damage and bomb count follow only when the stats are
    /// BombermanSpellStats.
    /// </summary>
    public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level)
    {
      var stats = new List<SpellViewStat>();

      stats.Add(GetCooldownStat(config, localisationRepository));
      var p = config.GetSpellStats(id, level) as BombermanSpellStats;

      if (p != null)
      {
        var dmgStat = new SpellViewStat(localisationRepository.GetTranslation("Damage_SpellStat"), p.damage);
        stats.Add(dmgStat);
        var amountStat = new SpellViewStat(localisationRepository.GetTranslation("BombNumber_SpellStat"), p.bombsAmount);
        stats.Add(amountStat);
      }

      return stats;
    }
  }
}
