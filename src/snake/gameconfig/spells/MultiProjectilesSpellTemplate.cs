/*
 * Defines a spell template that holds the fields shared through SpellTemplate plus seven
 * projectile and wave settings, and converts them to and from protobuf wire format. ReadFrom
 * parses both the inherited fields (numbers 1 to 23) and the ones declared here (100 to 106).
 * WriteSubMessageTo and CalculateSubMessageSize cover only 100 to 106, so those two must change
 * together and stay in step with ReadFrom. The copy constructor backs Clone and CloneMessage,
 * MergeFrom copies the same fields, and Equals and GetHashCode work over that same full set.
 * CreateSpellTO makes a MultiProjectilesSpellTO, and ResetSpellTO zeroes its wave state.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using protobuf;
using snake.model;
using snake.model.spells;

namespace snake.gameconfig.spells {
    /// <summary>
    /// Works on the inherited SpellTemplate fields as well as its own, so each copying, comparing,
    /// hashing and reading member lists both groups explicitly.
    /// </summary>
    public class MultiProjectilesSpellTemplate : SpellTemplate, IMessage<MultiProjectilesSpellTemplate> {
        /// <summary>
        /// Serialized as field 100 and written whenever non-null, so an empty string is still
        /// written while null is not.
        /// </summary>
        public string projectileTemplateId;
        /// <summary>
        /// These and the fields below serialize as numbers 101 to 106 and are written only when
        /// non-zero or true, so zero and false look the same as absent on the wire.
        /// </summary>
        public int projectileAngleGap;
        public int numberOfProjectiles;
        public int numberOfProjectileWaves;
        public bool waveDirectionCorrection;
        public int waveIntervalInTicks;
        public int rotateAnglePerWave;

        /// <summary>
        /// Leaves every field at its default: null strings, zero numbers and false flags, to be
        /// filled by ReadFrom, MergeFrom or direct assignment.
        /// </summary>
        public MultiProjectilesSpellTemplate() {
        }

        /// <summary>
        /// Copies each field by plain assignment after running the empty constructor; strings are
        /// immutable, so the copy and the source can then change independently.
        /// </summary>
        public MultiProjectilesSpellTemplate(MultiProjectilesSpellTemplate other) : this() {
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
            // The fields declared here follow the inherited ones; a new field needs a line here,
            // in MergeFrom, Equals, GetHashCode, both serializers and ReadFrom.
            projectileTemplateId = other.projectileTemplateId;
            projectileAngleGap = other.projectileAngleGap;
            numberOfProjectiles = other.numberOfProjectiles;
            numberOfProjectileWaves = other.numberOfProjectileWaves;
            waveDirectionCorrection = other.waveDirectionCorrection;
            waveIntervalInTicks = other.waveIntervalInTicks;
            rotateAnglePerWave = other.rotateAnglePerWave;
        }

        /// <summary>
        /// Ignores its arguments and returns a new MultiProjectilesSpellTO at its default state.
        /// </summary>
        public override SpellTO CreateSpellTO(BattleProcessContext context, HeroTO spellCaster, LongPosition aimPosition) {
            return new MultiProjectilesSpellTO();
        }

        /// <summary>
        /// Clears the wave bookkeeping so a reused object starts again from wave zero with no
        /// target hero and no direction; for null or any other SpellTO type the as-cast yields null
        /// and nothing changes.
        /// </summary>
        public override void ResetSpellTO(BattleProcessContext context, HeroTO spellCaster, SpellTO spell, LongPosition aimPosition) {
            var to = spell as MultiProjectilesSpellTO;
            if (to != null) {
                to.nextWaveTick = 0;
                to.waveCount = 0;
                to.targetHeroId = 0;
                to.directionToEnemy = null;
            }
        }

        /// <summary>
        /// Clone and CloneMessage both go through the copy constructor, so they return the same
        /// result and stay in sync when fields are added there.
        /// </summary>
        public MultiProjectilesSpellTemplate Clone() {
            return new MultiProjectilesSpellTemplate(this);
        }

        public override object CloneMessage() {
            return new MultiProjectilesSpellTemplate(this);
        }

        /// <summary>
        /// The as-cast turns a null or differently typed argument into null, which the typed
        /// overload answers with false.
        /// </summary>
        public override bool Equals(object other) {
            return Equals(other as MultiProjectilesSpellTemplate);
        }

        /// <summary>
        /// Checks reference identity first, then compares fields one by one and returns at the
        /// first difference; strings go through Comparator.Equals, value fields through !=.
        /// </summary>
        public bool Equals(MultiProjectilesSpellTemplate other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!Comparator.Equals(id, other.id)) return false;
            if (!Comparator.Equals(spritesheet, other.spritesheet)) return false;
            if (durationTicks != other.durationTicks) return false;
            if (castDelayTicks != other.castDelayTicks) return false;
            if (affectAreaWidth != other.affectAreaWidth) return false;
            if (affectAreaHeight != other.affectAreaHeight) return false;
            if (targetType != other.targetType) return false;
            if (!Comparator.Equals(spellVFX, other.spellVFX)) return false;
            if (spellVFXDurationMS != other.spellVFXDurationMS) return false;
            if (spellApplyDelayInTicks != other.spellApplyDelayInTicks) return false;
            if (castAreaWidth != other.castAreaWidth) return false;
            if (castAreaHeight != other.castAreaHeight) return false;
            if (castAreaViewOffsetY != other.castAreaViewOffsetY) return false;
            if (castAreaViewOffsetX != other.castAreaViewOffsetX) return false;
            if (!Comparator.Equals(castAreaViewPrefab, other.castAreaViewPrefab)) return false;
            if (cooldownTicks != other.cooldownTicks) return false;
            if (boostedCooldownTicks != other.boostedCooldownTicks) return false;
            if (canAim != other.canAim) return false;
            if (rank != other.rank) return false;
            if (manualAimExtraRange != other.manualAimExtraRange) return false;
            // The fields declared here are compared after the inherited ones, matching the set
            // hashed in GetHashCode.
            if (!Comparator.Equals(projectileTemplateId, other.projectileTemplateId)) return false;
            if (projectileAngleGap != other.projectileAngleGap) return false;
            if (numberOfProjectiles != other.numberOfProjectiles) return false;
            if (numberOfProjectileWaves != other.numberOfProjectileWaves) return false;
            if (waveDirectionCorrection != other.waveDirectionCorrection) return false;
            if (waveIntervalInTicks != other.waveIntervalInTicks) return false;
            if (rotateAnglePerWave != other.rotateAnglePerWave) return false;

            return true;
        }

        /// <summary>
        /// Starts at 1 and XORs in the hash of each field that is not at its default, so default
        /// fields leave the result unchanged and a null string hashes like an empty one. An Int32
        /// hashes to its own value, so equal values cancel: castAreaWidth 3 with castAreaHeight 3
        /// gives 3 ^ 3 = 0, the same as both being zero.
        /// </summary>
        public override int GetHashCode() {
            int result = 1;
            if (id != null && id.Length != 0) result ^= id.GetHashCode();
            if (spritesheet != null && spritesheet.Length != 0) result ^= spritesheet.GetHashCode();
            if (durationTicks != 0) result ^= durationTicks.GetHashCode();
            if (castDelayTicks != 0) result ^= castDelayTicks.GetHashCode();
            if (affectAreaWidth != 0) result ^= affectAreaWidth.GetHashCode();
            if (affectAreaHeight != 0) result ^= affectAreaHeight.GetHashCode();
            if (targetType != default(SpellTargetType)) result ^= targetType.GetHashCode();
            if (spellVFX != null && spellVFX.Length != 0) result ^= spellVFX.GetHashCode();
            if (spellVFXDurationMS != 0) result ^= spellVFXDurationMS.GetHashCode();
            if (spellApplyDelayInTicks != 0) result ^= spellApplyDelayInTicks.GetHashCode();
            if (castAreaWidth != 0) result ^= castAreaWidth.GetHashCode();
            if (castAreaHeight != 0) result ^= castAreaHeight.GetHashCode();
            if (castAreaViewOffsetY != 0) result ^= castAreaViewOffsetY.GetHashCode();
            if (castAreaViewOffsetX != 0) result ^= castAreaViewOffsetX.GetHashCode();
            if (castAreaViewPrefab != null && castAreaViewPrefab.Length != 0) result ^= castAreaViewPrefab.GetHashCode();
            if (cooldownTicks != 0) result ^= cooldownTicks.GetHashCode();
            if (boostedCooldownTicks != 0) result ^= boostedCooldownTicks.GetHashCode();
            if (canAim != false) result ^= canAim.GetHashCode();
            if (rank != 0) result ^= rank.GetHashCode();
            if (manualAimExtraRange != 0) result ^= manualAimExtraRange.GetHashCode();

            // XOR is commutative, so the order in which fields are folded in does not change the
            // result.
            if (projectileTemplateId != null && projectileTemplateId.Length != 0) result ^= projectileTemplateId.GetHashCode();
            if (projectileAngleGap != 0) result ^= projectileAngleGap.GetHashCode();
            if (numberOfProjectiles != 0) result ^= numberOfProjectiles.GetHashCode();
            if (numberOfProjectileWaves != 0) result ^= numberOfProjectileWaves.GetHashCode();
            if (waveDirectionCorrection != false) result ^= waveDirectionCorrection.GetHashCode();
            if (waveIntervalInTicks != 0) result ^= waveIntervalInTicks.GetHashCode();
            if (rotateAnglePerWave != 0) result ^= rotateAnglePerWave.GetHashCode();

            return result;
        }

        /// <summary>
        /// Writes only the fields declared here, not the inherited ones. Each tag is the field
        /// number shifted left by three and ORed with the wire type, e.g. field 100 with
        /// LengthDelimited gives 802.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output) {
            // Tests for null only, not length, unlike GetHashCode, which treats null and empty
            // alike.
            if (projectileTemplateId != null) {
                output.WriteTag(100, WireFormat.WireType.LengthDelimited);
                output.WriteString(projectileTemplateId);
            }
            if (projectileAngleGap != 0) {
                output.WriteTag(101, WireFormat.WireType.Varint);
                output.WriteInt32(projectileAngleGap);
            }
            if (numberOfProjectiles != 0) {
                output.WriteTag(102, WireFormat.WireType.Varint);
                output.WriteInt32(numberOfProjectiles);
            }
            if (numberOfProjectileWaves != 0) {
                output.WriteTag(103, WireFormat.WireType.Varint);
                output.WriteInt32(numberOfProjectileWaves);
            }
            if (waveDirectionCorrection != false) {
                output.WriteTag(104, WireFormat.WireType.Varint);
                output.WriteBool(waveDirectionCorrection);
            }
            if (waveIntervalInTicks != 0) {
                output.WriteTag(105, WireFormat.WireType.Varint);
                output.WriteInt32(waveIntervalInTicks);
            }
            if (rotateAnglePerWave != 0) {
                output.WriteTag(106, WireFormat.WireType.Varint);
                output.WriteInt32(rotateAnglePerWave);
            }
        }

        /// <summary>
        /// Must mirror WriteSubMessageTo condition for condition, or the computed size and the
        /// bytes actually written disagree. The 2 counts the tag: field numbers 100 to 106 give
        /// tags between 800 and 850, which take two varint bytes. For example rotateAnglePerWave 5
        /// adds 2 + 1 = 3 bytes, while a negative value adds 2 + 10 = 12, since negative int32
        /// values are sign-extended to ten bytes.
        /// </summary>
        public override int CalculateSubMessageSize() {
            int size = 0;
            if (projectileTemplateId != null) {
                // ComputeStringSize already counts the length prefix, so "hi" adds 2 tag bytes, 1
                // length byte and 2 content bytes, 5 in total.
                size += 2 + CodedOutputStream.ComputeStringSize(projectileTemplateId);
            }
            if (projectileAngleGap != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(projectileAngleGap);
            }
            if (numberOfProjectiles != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(numberOfProjectiles);
            }
            if (numberOfProjectileWaves != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(numberOfProjectileWaves);
            }
            if (waveDirectionCorrection != false) {
                size += 2 + CodedOutputStream.ComputeBoolSize(waveDirectionCorrection);
            }
            if (waveIntervalInTicks != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(waveIntervalInTicks);
            }
            if (rotateAnglePerWave != 0) {
                size += 2 + CodedOutputStream.ComputeInt32Size(rotateAnglePerWave);
            }

            return size;
        }

        /// <summary>
        /// Copies every field from other, zeros and nulls included, so afterwards this matches
        /// other field for field rather than keeping its own set values; a null other leaves this
        /// unchanged.
        /// </summary>
        public void MergeFrom(MultiProjectilesSpellTemplate other) {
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
            numberOfProjectileWaves = other.numberOfProjectileWaves;
            waveDirectionCorrection = other.waveDirectionCorrection;
            waveIntervalInTicks = other.waveIntervalInTicks;
            rotateAnglePerWave = other.rotateAnglePerWave;
        }

        public override void ReadFrom(CodedInputStream input) {
            uint tag;
            // ReadTag returns 0 at the end of input, which ends the loop. tag >> 3 drops the three
            // wire-type bits to leave the field number, e.g. tag 848 gives field 106. Fields
            // absent from the input keep their current values, so reading into a used instance
            // mixes old and new values. A field that appears twice keeps the last value read.
            while ((tag = input.ReadTag()) != 0U) {
                // Switches on the field number alone; the wire type is not checked. Numbers no
                // case handles, such as 2, 3 and 7, are skipped with SkipLastField, so input
                // carrying extra fields still parses.
                switch (tag >> 3) {
                default:
                    input.SkipLastField();
                    break;
                // Cases 1 to 23 fill the inherited fields and 100 to 106 the ones declared here;
                // case order is free, as with 4 and 5 placed after 15.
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
                    // ReadEnum yields an int, and the cast keeps numbers that SpellTargetType does
                    // not name instead of rejecting them.
                    targetType = (SpellTargetType) input.ReadEnum();
                    break;
                case 13:
                    spellVFX = input.ReadString();
                    break;
                case 14:
                    spellVFXDurationMS = input.ReadInt32();
                    break;
                case 15:
                    spellApplyDelayInTicks = input.ReadInt32();
                    break;
                case 4:
                    castAreaWidth = input.ReadInt32();
                    break;
                case 5:
                    castAreaHeight = input.ReadInt32();
                    break;
                case 16:
                    castAreaViewOffsetY = input.ReadInt32();
                    break;
                case 17:
                    castAreaViewOffsetX = input.ReadInt32();
                    break;
                case 18:
                    castAreaViewPrefab = input.ReadString();
                    break;
                case 19:
                    cooldownTicks = input.ReadInt32();
                    break;
                case 20:
                    boostedCooldownTicks = input.ReadInt32();
                    break;
                case 21:
                    canAim = input.ReadBool();
                    break;
                case 22:
                    rank = input.ReadInt32();
                    break;
                case 23:
                    manualAimExtraRange = input.ReadInt32();
                    break;
                case 100:
                    projectileTemplateId = input.ReadString();
                    break;
                case 101:
                    projectileAngleGap = input.ReadInt32();
                    break;
                case 102:
                    numberOfProjectiles = input.ReadInt32();
                    break;
                case 103:
                    numberOfProjectileWaves = input.ReadInt32();
                    break;
                case 104:
                    waveDirectionCorrection = input.ReadBool();
                    break;
                case 105:
                    waveIntervalInTicks = input.ReadInt32();
                    break;
                case 106:
                    rotateAnglePerWave = input.ReadInt32();
                    break;
                }
            }
        }

        /// <summary>
        /// Uses the stats lookup for id and level only as a check: if it finds nothing, or
        /// something other than MultiProjectilesSpellStats, the result is an empty string.
        /// Otherwise the localized description for id is returned, which does not vary with level.
        /// </summary>
        public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level) {
            var stats = config.GetSpellStats(id, level) as MultiProjectilesSpellStats;
            if (stats == null) {
                return string.Empty;
            }
            var result = localisationRepository.GetSpellDescription(id);
            return result;
        }

        /// <summary>
        /// Builds a new list on each call, so the caller owns it and may change it.
        /// </summary>
        public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
            var result = new List<SpellViewStat>();
            var stats = config.GetSpellStats(id, level) as MultiProjectilesSpellStats;
            if (stats != null) {
            }
            return result;
        }
    }
}
