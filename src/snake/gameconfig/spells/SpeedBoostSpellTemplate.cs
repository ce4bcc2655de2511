/*
 * Holds the configuration of the speed boost spell and the protobuf plumbing that copies, compares
 * and reads it. When cast, CreateSpellTO hands back the caster's player's already active
 * SpeedBoostSpellTO if one exists, so each player keeps a single speed boost object that gets
 * refreshed. The base class's AddNewSpellTO and ReuseSpellTO then fill that object in. The
 * template adds no fields of its own: ReadFrom parses the base fields directly, and writing relies
 * on the base class, since the sub-message part here is empty. GetStats builds the cooldown,
 * duration and auto-attack cooldown reduction rows shown to players.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;

namespace snake.gameconfig.spells {
    public class SpeedBoostSpellTemplate : SpellTemplate, IMessage<SpeedBoostSpellTemplate>, IEquatable<SpeedBoostSpellTemplate>, Google.Protobuf.IDeepCloneable<SpeedBoostSpellTemplate> {

        public SpeedBoostSpellTemplate() {
        }

        /// <summary>
        /// Copies all twenty base fields one by one, so the copy compares equal to the source under
        /// Equals.
        /// </summary>
        public SpeedBoostSpellTemplate(SpeedBoostSpellTemplate other) : this() {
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
        /// Scans the active spells for a speed boost owned by the caster's mapped player and
        /// returns that same instance. A second cast by the same player therefore refreshes the
        /// running spell instead of stacking a new one. AddSpellTO then finds it already in
        /// activeSpells and does not add it twice. Only when no match is found is a fresh
        /// SpeedBoostSpellTO created; aimPosition is not used.
        /// </summary>
        public override snake.model.spells.SpellTO CreateSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, LongPosition aimPosition) {
            foreach (snake.model.spells.SpellTO spell in context.progress.activeSpells) {
                if (spell is snake.model.spells.SpeedBoostSpellTO && spell.mappedOwnerPlayerId == spellCaster.mappedPlayerId) {
                    return spell;
                }
            }
            return new snake.model.spells.SpeedBoostSpellTO();
        }

        /// <summary>
        /// Used on the ReuseSpellTO path before AddSpellTO rewrites the common fields. Emptying
        /// statsBoostedHeroIds lets the spell boost heroes again from scratch. A spell of any other
        /// type passes through untouched because the as-cast yields null.
        /// </summary>
        public override void ResetSpellTO(BattleProcessContext context, snake.model.HeroTO spellCaster, snake.model.spells.SpellTO spell, LongPosition aimPosition) {
            snake.model.spells.SpeedBoostSpellTO to = spell as snake.model.spells.SpeedBoostSpellTO;
            if (to != null) {
                to.statsBoostedHeroIds.Clear();
            }
        }
        
        /// <summary>
        /// Clone and CloneMessage both go through the copy constructor, so they yield the same
        /// field-by-field copy.
        /// </summary>
        public SpeedBoostSpellTemplate Clone() {
            return new SpeedBoostSpellTemplate(this);
        }

        public override object CloneMessage() {
            return new SpeedBoostSpellTemplate(this);
        }

        /// <summary>
        /// Any object that is not a SpeedBoostSpellTemplate becomes null here, and the typed
        /// overload returns false for it.
        /// </summary>
        public override bool Equals(object other) {
            return Equals(other as SpeedBoostSpellTemplate);
        }

        /// <summary>
        /// Strings are compared through protobuf.Comparator, and every other field by value. The
        /// fields are checked in the same order as the serialized field list, and the first
        /// difference returns false.
        /// </summary>
        public bool Equals(SpeedBoostSpellTemplate other) {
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
            return true;
        }

        /// <summary>
        /// Starts at 1 and XORs in each field's hash only when the field is non-default, skipping
        /// null and empty strings, zero numbers and false. Two templates that differ only by a null
        /// versus an empty string therefore hash alike.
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
        /// Writes nothing, because this template has no fields beyond the base ones. WriteTo still
        /// emits the base fields through WriteAbstractMessageTo.
        /// </summary>
        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
        }

        /// <summary>
        /// Zero, matching the empty WriteSubMessageTo, so CalculateSize reduces to the base field
        /// size.
        /// </summary>
        public override int CalculateSubMessageSize() {
            int size = 0;
            return size;
        }

        /// <summary>
        /// Returns without change on null. Otherwise it copies every field unconditionally, so
        /// zero, false or null values in other overwrite values already set here.
        /// </summary>
        public void MergeFrom(SpeedBoostSpellTemplate other) {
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
        /// Reads tags until ReadTag returns 0 at the end of input, assigning each known field
        /// number to its base field. A field seen twice keeps its last value.
        /// </summary>
        public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
                    // Field numbers not listed, including 2, 3 and 7, are skipped, so unknown data
                    // does not stop the read.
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
                    // Field numbers 4 and 5 are handled after 15 in this switch, but matching goes
                    // by number, so their order in the stream does not matter.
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
        /// Looks up text by id alone; config and level are ignored.
        /// </summary>
        public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
            return localisationRepository.GetSpellDescription(id);
        }

        /// <summary>
        /// The first two rows always come from the base helpers. The third is added only when the
        /// stats for this id and level are SpeedBoostSpellStats; any other stats type, or null,
        /// leaves the list at two rows.
        /// </summary>
        public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
            List<SpellViewStat> result = new List<SpellViewStat>();
            result.Add(GetCooldownStat(config, localisationRepository));
            result.Add(GetDurationStat(config, localisationRepository, level));
            SpeedBoostSpellStats stats = config.GetSpellStats(id, level) as SpeedBoostSpellStats;
            if (stats != null) {
                // The display text is the raw percentage followed by "%", for example 25 shows as
                // "25%". The number itself is kept as the stat's value.
                SpellViewStat reducedCooldown = new SpellViewStat(
                    localisationRepository.GetTranslation("CooldownReduction_SpellStat"),
                    stats.reducedAutoAttackCooldownPercentage.ToString() + "%",
                    stats.reducedAutoAttackCooldownPercentage);
                result.Add(reducedCooldown);
            }
            return result;
        }
    }

}
