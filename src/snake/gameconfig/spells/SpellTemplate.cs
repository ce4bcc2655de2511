/*
 * Serves as the common base for spell templates, holding the twenty serialized config fields every
 * spell shares along with the casting logic built on them. A cast goes through AddNewSpellTO,
 * where the subclass creates the spell object, or through ReuseSpellTO, where the subclass resets
 * one. Either way the shared AddSpellTO then stamps duration and caster identity onto the object
 * and registers it in context.progress.activeSpells. Serialization is split into two parts: the
 * base fields written here, plus a sub-message each subclass writes. CalculateTotalPolySize sizes
 * the polymorphic envelope, which adds a type number from the registry and the length-prefixed
 * sub-message. The view helpers turn tick counts into seconds using the battle tick interval.
 */
using System;
using System.Collections.Generic;
using snake.model;
using snake.model.spells;
using Google.Protobuf;

namespace snake.gameconfig.spells {

    /// <summary>
    /// Subclasses supply the spell object creation and reset, the sub-message read, write and size,
    /// cloning and the description text.
    /// </summary>
    public abstract class SpellTemplate : protobuf.IPolyMessage, IMessage {

        public string id;
        public string spritesheet;
        /// <summary>
        /// Fallback duration, used by GetDuration only when the level stats give no positive
        /// durationTicks.
        /// </summary>
        public int durationTicks;
        public int castDelayTicks;
        /// <summary>
        /// Both this and affectAreaHeight must be non-zero for DoesSpellHaveCastRadius to return
        /// true.
        /// </summary>
        public int affectAreaWidth;
        public int affectAreaHeight;
        public SpellTargetType targetType;
        public string spellVFX;
        public int spellVFXDurationMS;
        public int spellApplyDelayInTicks;
        public int castAreaWidth;
        public int castAreaHeight;
        public int castAreaViewOffsetY;
        public int castAreaViewOffsetX;
        public string castAreaViewPrefab;
        /// <summary>
        /// Normal cooldown. boostedCooldownTicks replaces it near the end of a battle; see
        /// GetActualCooldownTicks.
        /// </summary>
        public int cooldownTicks;
        public int boostedCooldownTicks;
        public bool canAim;
        public int rank;
        public int manualAimExtraRange;

        /// <summary>
        /// Used for a fresh cast: the subclass picks or builds the spell object, and AddSpellTO
        /// then fills it in and registers it. A subclass may return an object that is already
        /// active, as the speed boost does.
        /// </summary>
        public SpellTO AddNewSpellTO(BattleProcessContext context, HeroTO spellCaster, LongPosition aimPosition) {
            SpellTO spell = CreateSpellTO(context, spellCaster, aimPosition);
            AddSpellTO(context, spellCaster, spell);
            return spell;
        }

        /// <summary>
        /// Reset runs first so the subclass's own state is cleared before AddSpellTO overwrites the
        /// common fields and re-registers the spell.
        /// </summary>
        public void ReuseSpellTO(BattleProcessContext context, HeroTO spellCaster, SpellTO spell, LongPosition aimPosition) {
            ResetSpellTO(context, spellCaster, spell, aimPosition);
            AddSpellTO(context, spellCaster, spell);
        }

        /// <summary>
        /// Overwrites duration, template id, level, caster ids and trigger tick on every call, so a
        /// reused object carries only the latest cast. The stats come from the battle config for
        /// this id at the caster's spell level, and that level is also stored on the spell.
        /// </summary>
        private void AddSpellTO(BattleProcessContext context, HeroTO spellCaster, SpellTO spell) {
            SpellStats stats = context.GetBattleConfigHandler().config.GetSpellStats(id, spellCaster.spellLevel);

            spell.remainingTicks = GetDuration(stats);
            spell.templateId = id;
            spell.spellLevel = spellCaster.spellLevel;
            spell.spellCasterHeroId = spellCaster.heroId;
            spell.spellCasterSnakeId = spellCaster.belongsTOSnakeId;
            spell.spellCasterHeroTemplateId = spellCaster.templateId;
            spell.mappedOwnerPlayerId = spellCaster.mappedPlayerId;
            spell.spellTriggeredAtTick = context.progress.tickNum;
            AddSpellToProgress(context, spell);
        }

        public bool DoesSpellHaveCastRadius() {
            return affectAreaWidth != 0 && affectAreaHeight != 0;
        }

        public bool DoesSpellNeedTargetAim() {
            return targetType != 0 && targetType != SpellTargetType.ALL;
        }
        
        /// <summary>
        /// A spell not yet in the list is added with its full duration. If the list already holds
        /// it, it is not added again and one tick is taken off. For example, a duration of 51
        /// becomes 50 for a spell that is already active.
        /// </summary>
        private void AddSpellToProgress(BattleProcessContext context, SpellTO spell) {
            if (!context.progress.activeSpells.Contains(spell)) {
                context.progress.activeSpells.Add(spell);
            } else {
                spell.remainingTicks--;
            }
        }

        /// <summary>
        /// Level stats with a positive durationTicks take priority over the template field, and one
        /// tick is always added. Stats of 30 give 31. Null stats, or stats of 0, with a template
        /// value of 20 give 21.
        /// </summary>
        public int GetDuration(SpellStats stats) {
            if (stats != null && stats.durationTicks > 0) {
                return stats.durationTicks + 1;
            } else  {
                return durationTicks + 1;
            }
        }

        /// <summary>
        /// Switches to boostedCooldownTicks once fewer than numberLastTicksBoost ticks remain in
        /// the battle. With a 6000-tick battle and a window of 600, tick 5500 leaves 500 remaining,
        /// so the boosted value applies. Tick 5400 leaves exactly 600, so the normal value applies.
        /// A null mapTemplate always gives cooldownTicks.
        /// </summary>
        public int GetActualCooldownTicks(int currentTickNum, MapTemplate mapTemplate) {
            if(mapTemplate != null && mapTemplate.battleDurationInTicks - currentTickNum < mapTemplate.numberLastTicksBoost) {
                return boostedCooldownTicks;
            } else {
                return cooldownTicks;
            }
        }

        /// <summary>
        /// Must return the object AddSpellTO will fill. It may be an already active spell, in which
        /// case AddSpellToProgress will not add it again.
        /// </summary>
        public abstract SpellTO CreateSpellTO(BattleProcessContext context, HeroTO spellCaster, LongPosition aimPosition);

        public abstract void ResetSpellTO(BattleProcessContext context, HeroTO spellCaster, SpellTO spell, LongPosition aimPosition);

        /// <summary>
        /// Keeps a payload whose type number matches no known subclass as raw bytes with that
        /// number, so GetInheritanceType can still report it.
        /// </summary>
        public static SpellTemplate UnknownInstance(int polyTypeNumber, byte[] data) {
            return new _UnknownSpellTemplate {_inheritanceType = polyTypeNumber, _inheritanceBytes = data};
        }

        /// <summary>
        /// Assigns a base field by its protobuf field number, using the same numbers as
        /// WriteAbstractMessageTo. It returns false for numbers that are not base fields. A value
        /// boxed as a different type than the field makes the unboxing cast throw
        /// InvalidCastException.
        /// </summary>
        public bool SetAbstractMessageField(int fieldNumber, object value) {
            switch (fieldNumber) {
                default:
                    return false;
                case 1:
                    this.id = (System.String) value;
                    return true;
                case 6:
                    this.spritesheet = (System.String) value;
                    return true;
                case 8:
                    this.durationTicks = (System.Int32) value;
                    return true;
                case 9:
                    this.castDelayTicks = (System.Int32) value;
                    return true;
                case 10:
                    this.affectAreaWidth = (System.Int32) value;
                    return true;
                case 11:
                    this.affectAreaHeight = (System.Int32) value;
                    return true;
                case 12:
                    this.targetType = (snake.gameconfig.spells.SpellTargetType) value;
                    return true;
                case 13:
                    this.spellVFX = (System.String) value;
                    return true;
                case 14:
                    this.spellVFXDurationMS = (System.Int32) value;
                    return true;
                case 15:
                    this.spellApplyDelayInTicks = (System.Int32) value;
                    return true;
                case 4:
                    this.castAreaWidth = (System.Int32) value;
                    return true;
                case 5:
                    this.castAreaHeight = (System.Int32) value;
                    return true;
                case 16:
                    this.castAreaViewOffsetY = (System.Int32) value;
                    return true;
                case 17:
                    this.castAreaViewOffsetX = (System.Int32) value;
                    return true;
                case 18:
                    this.castAreaViewPrefab = (System.String) value;
                    return true;
                case 19:
                    this.cooldownTicks = (System.Int32) value;
                    return true;
                case 20:
                    this.boostedCooldownTicks = (System.Int32) value;
                    return true;
                case 21:
                    this.canAim = (System.Boolean) value;
                    return true;
                case 22:
                    this.rank = (System.Int32) value;
                    return true;
                case 23:
                    this.manualAimExtraRange = (System.Int32) value;
                    return true;
            }
        }

        public abstract void ReadFrom(Google.Protobuf.CodedInputStream input);

        /// <summary>
        /// Writes base fields first, then the subclass fields, into the same flat message, which is
        /// the layout subclass ReadFrom methods parse.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output) {
            WriteAbstractMessageTo(output);
            WriteSubMessageTo(output);
        }

        /// <summary>
        /// Strings are written whenever they are non-null, even when empty, while numbers, the enum
        /// and the bool are written only when non-default. Fields go out in declaration order
        /// rather than by number; readers match on the number.
        /// </summary>
        public void WriteAbstractMessageTo(Google.Protobuf.CodedOutputStream output) {
            if (id != null) {
                output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(id);
            }
            if (spritesheet != null) {
                output.WriteTag(6, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(spritesheet);
            }
            if (durationTicks != 0) {
                output.WriteTag(8, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(durationTicks);
            }
            if (castDelayTicks != 0) {
                output.WriteTag(9, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(castDelayTicks);
            }
            if (affectAreaWidth != 0) {
                output.WriteTag(10, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(affectAreaWidth);
            }
            if (affectAreaHeight != 0) {
                output.WriteTag(11, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(affectAreaHeight);
            }
            if (targetType != 0) {
                output.WriteTag(12, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteEnum((int) targetType);
            }
            if (spellVFX != null) {
                output.WriteTag(13, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(spellVFX);
            }
            if (spellVFXDurationMS != 0) {
                output.WriteTag(14, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(spellVFXDurationMS);
            }
            if (spellApplyDelayInTicks != 0) {
                output.WriteTag(15, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(spellApplyDelayInTicks);
            }
            if (castAreaWidth != 0) {
                output.WriteTag(4, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(castAreaWidth);
            }
            if (castAreaHeight != 0) {
                output.WriteTag(5, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(castAreaHeight);
            }
            if (castAreaViewOffsetY != 0) {
                output.WriteTag(16, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(castAreaViewOffsetY);
            }
            if (castAreaViewOffsetX != 0) {
                output.WriteTag(17, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(castAreaViewOffsetX);
            }
            if (castAreaViewPrefab != null) {
                output.WriteTag(18, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(castAreaViewPrefab);
            }
            if (cooldownTicks != 0) {
                output.WriteTag(19, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(cooldownTicks);
            }
            if (boostedCooldownTicks != 0) {
                output.WriteTag(20, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(boostedCooldownTicks);
            }
            // Since only true is ever written, a missing field 21 reads back as false.
            if (canAim) {
                output.WriteTag(21, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteBool(canAim);
            }
            if (rank != 0) {
                output.WriteTag(22, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(rank);
            }
            if (manualAimExtraRange != 0) {
                output.WriteTag(23, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(manualAimExtraRange);
            }
        }

        public abstract void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output);

        /// <summary>
        /// Must agree byte for byte with what WriteTo emits, so any field added to the write
        /// methods needs a matching size entry.
        /// </summary>
        public int CalculateSize() {
            return CalculateAbstractMessageSize() + CalculateSubMessageSize();
        }

        /// <summary>
        /// Each size is the tag size plus the value size. Field numbers 1 to 15 fit in a one-byte
        /// tag, hence the 1 added above.
        /// </summary>
        public int CalculateAbstractMessageSize() {
            int size = 0;
            if (id != null) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(id);
            }
            if (spritesheet != null) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(spritesheet);
            }
            if (durationTicks != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(durationTicks);
            }
            if (castDelayTicks != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(castDelayTicks);
            }
            if (affectAreaWidth != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(affectAreaWidth);
            }
            if (affectAreaHeight != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(affectAreaHeight);
            }
            if (targetType != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) targetType);
            }
            if (spellVFX != null) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(spellVFX);
            }
            if (spellVFXDurationMS != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(spellVFXDurationMS);
            }
            if (spellApplyDelayInTicks != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(spellApplyDelayInTicks);
            }
            if (castAreaWidth != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(castAreaWidth);
            }
            if (castAreaHeight != 0) {
                size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(castAreaHeight);
            }
            // From field 16 on, the tag takes two bytes, so 2 is added instead of 1. A new field
            // needs the prefix that matches its number.
            if (castAreaViewOffsetY != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(castAreaViewOffsetY);
            }
            if (castAreaViewOffsetX != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(castAreaViewOffsetX);
            }
            if (castAreaViewPrefab != null) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeStringSize(castAreaViewPrefab);
            }
            if (cooldownTicks != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(cooldownTicks);
            }
            if (boostedCooldownTicks != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(boostedCooldownTicks);
            }
            if (canAim) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeBoolSize(canAim);
            }
            if (rank != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(rank);
            }
            if (manualAimExtraRange != 0) {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(manualAimExtraRange);
            }

            return size;
        }

        public abstract int CalculateSubMessageSize();

        /// <summary>
        /// An unknown instance reports the type number it was read with. Every other instance looks
        /// up its runtime type in the polymorphism registry.
        /// </summary>
        public int GetInheritanceType() {
            if (this is _UnknownSpellTemplate) {
                return ((_UnknownSpellTemplate) this)._inheritanceType;
            }
            return protobuf.PolymorphismRegistry.GetInstance().GetPolymorphism(this.GetType()).id.typeNumber;
        }

        /// <summary>
        /// Adds up the polymorphic form. That is the tag for field 999999 plus the varint type
        /// number, then the tag for field 999998 plus a varint length prefix and the sub-message
        /// bytes, then the base fields, which are counted outside that sub-message.
        /// </summary>
        public virtual int CalculateTotalPolySize() {
            int size = 0;
            int inheritanceType = GetInheritanceType();
            size += Google.Protobuf.CodedOutputStream.ComputeTagSize(999999) + Google.Protobuf.CodedOutputStream.ComputeInt32Size(inheritanceType);
            size += Google.Protobuf.CodedOutputStream.ComputeTagSize(999998);
            int submsgSize = CalculateSubMessageSize();
            size += Google.Protobuf.CodedOutputStream.ComputeInt32Size(submsgSize) + submsgSize;
            size += CalculateAbstractMessageSize();
            return size;
        }

        public abstract object CloneMessage();

        public abstract string GetDescription(GameConfig config, LocalisationRepository localisationRepository,
                                              int level);

        /// <summary>
        /// Default is an empty list; subclasses such as the speed boost template add their own
        /// rows.
        /// </summary>
        public virtual List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level) {
            return new List<SpellViewStat>();
        }

        /// <summary>
        /// Uses the same GetDuration as battles, so the shown time includes the extra tick. For
        /// example, 31 ticks at a 100 ms interval give 3100 / 1000f = 3.1, shown as "3.1" followed
        /// by the seconds text.
        /// </summary>
        protected SpellViewStat GetDurationStat(GameConfig config, LocalisationRepository localisationRepository, int level) {
            SpellStats stats = config.GetSpellStats(id, level);
            float duration = GetDuration(stats) * config.root.battleConfig.battleTickIntervalMs / 1000f;
            SpellViewStat durationStat = new SpellViewStat(
                localisationRepository.GetTranslation("Duration_SpellStat"), duration.ToString("0.0") + localisationRepository.GetTranslation("Seconds_SpellStat"), duration);
            return durationStat;
        }
        
        /// <summary>
        /// Converts cooldownTicks to seconds the same way as the duration. It always shows the
        /// normal cooldown, never boostedCooldownTicks, and uses the constructor that takes no
        /// formatted text.
        /// </summary>
        protected SpellViewStat GetCooldownStat(GameConfig config, LocalisationRepository localisationRepository) {
            float cooldown = cooldownTicks * config.root.battleConfig.battleTickIntervalMs / 1000f;
            SpellViewStat durationStat = new SpellViewStat(
                localisationRepository.GetTranslation("Cooldown_SpellStat"), cooldown);
            return durationStat;
        }
    }

}
