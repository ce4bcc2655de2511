/*
 * Describes one configured poison cloud spell: it carries the shared spell settings inherited from
 * SpellTemplate plus six of its own, and can copy, compare, hash, merge and protobuf-serialize
 * them. Reading covers both the shared fields and its own (numbers 100–105), while writing and
 * sizing cover only its own six, so WriteSubMessageTo and CalculateSubMessageSize must stay in
 * step. During battle it builds a PoisonCloudSpellTO holding the aim position. For display it
 * looks up per-level PoisonCloudSpellStats from GameConfig to fill a localized description and a
 * list of view stats.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.WellKnownTypes;
namespace snake.gameconfig.spells
{
  /// <summary>
  /// Every field is listed by hand in the copy constructor, Equals, GetHashCode, MergeFrom and
  /// ReadFrom. A new field therefore has to be added to all five, and also to WriteSubMessageTo and
  /// CalculateSubMessageSize if it belongs to this type rather than the base.
  /// </summary>
  public class PoisonCloudSpellTemplate : SpellTemplate, IMessage<PoisonCloudSpellTemplate> {
     
     
     
      /// <summary>
      /// Serialized as field 100 and written whenever non-null, so an empty string is still
      /// written, unlike the int fields, which are skipped at zero.
      /// </summary>
      public string projectileTemplateId;
      /// <summary>
      /// Field 101; like the other int fields here it is omitted from the output when zero, so zero
      /// and absent read back the same.
      /// </summary>
      public int projectileAngleGap;
      public int numberOfProjectiles;
      /// <summary>
      /// Field 103; follows the same null-only write rule as projectileTemplateId.
      /// </summary>
      public string effectVfxPrefab;
      /// <summary>
      /// how long the poison persists
      /// </summary>
      public int poisonDurationTicks;
      /// <summary>
      /// the number of ticks between each dot.
      /// </summary>
      public int dotIntervalTicks;
  
      /// <summary>
      /// Leaves every field at its default: null strings, zero numbers and false.
      /// </summary>
      public PoisonCloudSpellTemplate() {
      }
  
      /// <summary>
      /// Copies the inherited fields and this type's own one by one; strings are shared references,
      /// which is harmless because .NET strings are immutable. A null other throws on the first
      /// access.
      /// </summary>
      public PoisonCloudSpellTemplate(PoisonCloudSpellTemplate other) : this() {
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
        numberOfProjectiles = other.numberOfProjectiles;
        effectVfxPrefab = other.effectVfxPrefab;
        poisonDurationTicks = other.poisonDurationTicks;
        dotIntervalTicks = other.dotIntervalTicks;
      }
  
      /// <summary>
      /// Ignores context and spellCaster; the new spell object gets only the aim position, and its
      /// other state stays at the PoisonCloudSpellTO defaults.
      /// </summary>
      public override model.spells.SpellTO CreateSpellTO(BattleProcessContext context, model.HeroTO spellCaster, LongPosition aimPosition){
        
        return new model.spells.PoisonCloudSpellTO {
          aimPosition = aimPosition
        };
      }
  
      /// <summary>
      /// Reuses an existing spell object by re-aiming it. If spell is null or of another type, the
      /// as-cast yields null and nothing changes, with no error raised.
      /// </summary>
      public override void ResetSpellTO(BattleProcessContext context, model.HeroTO spellCaster, model.spells.SpellTO spell, LongPosition aimPosition) {
              
        var tgtSpell = spell as model.spells.PoisonCloudSpellTO;
        if (tgtSpell != null) {
          tgtSpell.aimPosition = aimPosition;
        }
      }
  
      public PoisonCloudSpellTemplate Clone() {
        return new PoisonCloudSpellTemplate(this);
      }
  
      /// <summary>
      /// Goes through the same copy constructor as Clone, so both give equal results; this one
      /// returns object to satisfy the base-class override.
      /// </summary>
      public override object CloneMessage() {
        return new PoisonCloudSpellTemplate(this);
      }
      
      /// <summary>
      /// An argument of any other type becomes null through the as-cast and so compares unequal.
      /// </summary>
      public override bool Equals(object other) {
        return Equals(other as PoisonCloudSpellTemplate);
      }
      /// <summary>
      /// Compares every inherited and own field in turn and stops at the first difference; strings
      /// go through protobuf.Comparator, numbers, enums and bools through !=.
      /// </summary>
      public bool Equals(PoisonCloudSpellTemplate other) {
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
        if (!protobuf.Comparator.Equals(projectileTemplateId, other.projectileTemplateId)) return false;
        if (projectileAngleGap != other.projectileAngleGap) return false;
        if (numberOfProjectiles != other.numberOfProjectiles) return false;
        if (!protobuf.Comparator.Equals(effectVfxPrefab, other.effectVfxPrefab)) return false;
        if (poisonDurationTicks != other.poisonDurationTicks) return false;
        if (dotIntervalTicks != other.dotIntervalTicks) return false;
  
  
  
        return true;
      }
  
      /// <summary>
      /// Starts at 1 and XORs in the hash of each non-default field, so zero, false, null and
      /// empty-string fields leave it unchanged. For example, two templates that differ only in one
      /// having a null id and the other an empty id hash the same.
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
        if (numberOfProjectiles != 0) hash ^= numberOfProjectiles.GetHashCode();
        if (effectVfxPrefab != null && effectVfxPrefab.Length != 0) hash ^= effectVfxPrefab.GetHashCode();
        if (poisonDurationTicks != 0) hash ^= poisonDurationTicks.GetHashCode();
        if (dotIntervalTicks != 0) hash ^= dotIntervalTicks.GetHashCode();
  
  
        return hash;
      }
  
      /// <summary>
      /// Writes only this type's six fields. Each tag is the field number shifted left three bits
      /// and combined with the wire type, sent as a two-byte varint. Field 100, length-delimited,
      /// is (100&lt;&lt;3)|2 = 802, emitted as 162, 6; field 101, varint, is 808, emitted as 168,
      /// 6. Strings go out when non-null, ints when non-zero.
      /// </summary>
      public override void WriteSubMessageTo(CodedOutputStream output) {
    if (projectileTemplateId != null) {
      output.WriteRawTag(162, 6);
      output.WriteString(projectileTemplateId);
    }
    if (projectileAngleGap != 0) {
      output.WriteRawTag(168, 6);
      output.WriteInt32(projectileAngleGap);
    }
    if (numberOfProjectiles != 0) {
      output.WriteRawTag(176, 6);
      output.WriteInt32(numberOfProjectiles);
    }
    if (effectVfxPrefab != null) {
      output.WriteRawTag(186, 6);
      output.WriteString(effectVfxPrefab);
    }
    if (poisonDurationTicks != 0) {
      output.WriteRawTag(192, 6);
      output.WriteInt32(poisonDurationTicks);
    }
    if (dotIntervalTicks != 0) {
      output.WriteRawTag(200, 6);
      output.WriteInt32(dotIntervalTicks);
    }
      }
  
      /// <summary>
      /// Mirrors the conditions in WriteSubMessageTo exactly. For each field it adds 2 for the
      /// two-byte tag plus the encoded value size, which for strings includes the length prefix. If
      /// the two methods diverge, the computed size no longer matches the bytes written.
      /// </summary>
      public override int CalculateSubMessageSize() {
    int size = 0;
    if (projectileTemplateId != null) {
      size += 2 + CodedOutputStream.ComputeStringSize(projectileTemplateId);
    }
    if (projectileAngleGap != 0) {
      size += 2 + CodedOutputStream.ComputeInt32Size(projectileAngleGap);
    }
    if (numberOfProjectiles != 0) {
      size += 2 + CodedOutputStream.ComputeInt32Size(numberOfProjectiles);
    }
    if (effectVfxPrefab != null) {
      size += 2 + CodedOutputStream.ComputeStringSize(effectVfxPrefab);
    }
    if (poisonDurationTicks != 0) {
      size += 2 + CodedOutputStream.ComputeInt32Size(poisonDurationTicks);
    }
    if (dotIntervalTicks != 0) {
      size += 2 + CodedOutputStream.ComputeInt32Size(dotIntervalTicks);
    }
        return size;
      }
  
      /// <summary>
      /// Unlike ReadFrom, which sets only the fields present in the input, this assigns every field
      /// from other, including zero and null values, so the result equals a copy of other. A null
      /// other leaves this unchanged.
      /// </summary>
      public void MergeFrom(PoisonCloudSpellTemplate other) {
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
        numberOfProjectiles = other.numberOfProjectiles;
        effectVfxPrefab = other.effectVfxPrefab;
        poisonDurationTicks = other.poisonDurationTicks;
        dotIntervalTicks = other.dotIntervalTicks;
      }
  
      public override void ReadFrom(CodedInputStream input) {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop; fields absent from the
        // input keep their current values.
        while ((tag = input.ReadTag()) != 0) {
          // Case order does not matter to the switch. Numbers 1 and 4–23 are the shared spell
          // fields and 100–105 are this type's own. Any other number, such as 2, 3 or 7, is
          // skipped with SkipLastField rather than causing a failure.
          switch(WireFormat.GetTagFieldNumber(tag)) {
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
              // The integer read is cast to SpellTargetType directly, so a number outside the
              // enum's named values is kept as it is.
              targetType = (gameconfig.spells.SpellTargetType) input.ReadEnum();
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
              projectileTemplateId = input.ReadString();
              break;
            }
            case 101: {
              projectileAngleGap = input.ReadInt32();
              break;
            }
            case 102: {
              numberOfProjectiles = input.ReadInt32();
              break;
            }
            case 103: {
              effectVfxPrefab = input.ReadString();
              break;
            }
            case 104: {
              poisonDurationTicks = input.ReadInt32();
              break;
            }
            case 105: {
              dotIntervalTicks = input.ReadInt32();
              break;
            }
          }
        }
      }
  
        public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository,
                                      int level) {
            // Looks up the stats for this id and level; a null result, whether nothing was found
            // or the stats object is of another type, gives an empty string.
            PoisonCloudSpellStats spellStats = config.GetSpellStats(id, level) as PoisonCloudSpellStats;
            if (spellStats == null) {
                return string.Empty;
            }
  
            string locDescription = localisationRepository.GetSpellDescription(id);
            // The localized description is used as a format string whose {0} placeholder receives
            // dotDamageAmount.
            return string.Format(locDescription,
                                 spellStats.dotDamageAmount
                                 );
        }

        /// <summary>
        /// Returns an empty list when the stats lookup fails. Otherwise it returns four entries in
        /// this order: cooldown, poison duration, damage over time and number of attacks.
        /// </summary>
        public override List<SpellViewStat> GetStats(GameConfig config,
                                           LocalisationRepository localisationRepository,
                                           int level) {
            List<SpellViewStat> res = new List<SpellViewStat>();
            PoisonCloudSpellStats spellStats = config.GetSpellStats(id, level) as PoisonCloudSpellStats;
            if (spellStats == null) {
                return res;
            }

            res.Add(GetCooldownStat(config, localisationRepository));
            // Converts ticks to seconds. With poisonDurationTicks 50 and a 100 ms tick interval,
            // 50 * 100 / 1000f = 5.0, shown as "5.0" followed by the localized seconds suffix; the
            // raw float is passed along as well.
            float durationS = poisonDurationTicks * config.root.battleConfig.battleTickIntervalMs / 1000f;
            SpellViewStat durationStat = new SpellViewStat(localisationRepository.GetTranslation("Duration_SpellStat"),
                                                           durationS.ToString("0.0") + localisationRepository.GetTranslation("Seconds_SpellStat"),
                                                           durationS);
            res.Add(durationStat);
            
            SpellViewStat dmgStat = new SpellViewStat(localisationRepository.GetTranslation("DamageToTime_SpellStat"),
                                                      spellStats.dotDamageAmount);
            res.Add(dmgStat);
            
            // Counts damage ticks by integer division, so a remainder is dropped: 50 ticks at an
            // interval of 15 gives 3. A zero interval would divide by zero, so it is reported as a
            // single attack instead.
            var numAttacks = dotIntervalTicks == 0? 1 : poisonDurationTicks/dotIntervalTicks;
            SpellViewStat numAttacksStat = new SpellViewStat(localisationRepository.GetTranslation("NumAttacks_SpellStat"),
                                                             numAttacks);
            res.Add(numAttacksStat);            
            
            return res;
        }
    }
}
