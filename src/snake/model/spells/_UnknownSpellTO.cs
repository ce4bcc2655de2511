/*
 * Keeps a spell's subtype as an opaque type number and byte array, so the message can be read and
 * written back with those bytes unchanged. ReadFrom takes the shared spell fields plus field
 * 999999 into _inheritanceType and field 999998 into _inheritanceBytes. WriteSubMessageTo emits
 * the bytes as raw data, and CalculateSubMessageSize counts their length. In battle the spell has
 * no effect: UpdateSpell and EndSpell do nothing, and it is kept when its owner dies.
 */
using Google.Protobuf;
using System;
using UnityEngine;
using protobuf;

namespace snake.model.spells
{
    public class _UnknownSpellTO : SpellTO, IMessage<_UnknownSpellTO>
    {
        /// <summary>
        /// Type number read from field 999999, defaulting to 0.
        /// </summary>
        public int _inheritanceType = 0;
        /// <summary>
        /// Payload read from field 999998. When it is null, nothing is written and the sub-message
        /// size is 0.
        /// </summary>
        public byte[] _inheritanceBytes;

        public _UnknownSpellTO() { }

        /// <summary>
        /// Copies the array reference, so a clone shares its byte buffer with the source.
        /// </summary>
        public _UnknownSpellTO(_UnknownSpellTO other) : this()
        {
            remainingTicks = other.remainingTicks;
            templateId = other.templateId;
            mappedOwnerPlayerId = other.mappedOwnerPlayerId;
            spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
            spellCasterHeroId = other.spellCasterHeroId;
            spellCasterSnakeId = other.spellCasterSnakeId;
            spellTriggeredAtTick = other.spellTriggeredAtTick;
            spellLevel = other.spellLevel;
            _inheritanceType = other._inheritanceType;
            _inheritanceBytes = other._inheritanceBytes;
        }

        /// <summary>
        /// No per-tick battle effect for this spell.
        /// </summary>
        protected override void UpdateSpell(BattleProcessContext context)
        {
            // Do nothing
        }

        protected override void EndSpell(BattleProcessContext context)
        {
            // Do nothing
        }

        public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context)
        {
            // The spell is kept when its owner is killed.
            return false;
        }

        public _UnknownSpellTO Clone()
        {
            return new _UnknownSpellTO(this);
        }

        public override object CloneMessage()
        {
            return new _UnknownSpellTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as _UnknownSpellTO);
        }

        /// <summary>
        /// Equality also covers the type number and the payload, with the bytes compared through
        /// Comparator.Equals.
        /// </summary>
        public bool Equals(_UnknownSpellTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (remainingTicks != other.remainingTicks) return false;
            if (!Comparator.Equals(templateId, other.templateId)) return false;
            if (mappedOwnerPlayerId != other.mappedOwnerPlayerId) return false;
            if (!Comparator.Equals(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId)) return false;
            if (spellCasterHeroId != other.spellCasterHeroId) return false;
            if (spellCasterSnakeId != other.spellCasterSnakeId) return false;
            if (spellTriggeredAtTick != other.spellTriggeredAtTick) return false;
            if (spellLevel != other.spellLevel) return false;
            if (_inheritanceType != other._inheritanceType) return false;
            if (!Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Starts from 1 and XORs in each non-default field, treating the payload as present
            // only when it is non-null.
            int hash = 1;
            if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
            if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
            if (mappedOwnerPlayerId != 0) hash ^= mappedOwnerPlayerId.GetHashCode();
            if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length != 0) hash ^= spellCasterHeroTemplateId.GetHashCode();
            if (spellCasterHeroId != 0) hash ^= spellCasterHeroId.GetHashCode();
            if (spellCasterSnakeId != 0) hash ^= spellCasterSnakeId.GetHashCode();
            if (spellTriggeredAtTick != 0) hash ^= spellTriggeredAtTick.GetHashCode();
            if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
            if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode();
            if (_inheritanceBytes != null) hash ^= _inheritanceBytes.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes the kept subtype bytes as they were read; the envelope writes the type number.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output)
        {
            if (_inheritanceBytes != null)
            {
                output.WriteRawBytes(_inheritanceBytes);
            }
        }

        public override int CalculateSubMessageSize()
        {
            // Counts only the raw bytes, with no tag or length prefix, because WriteRawBytes
            // writes them that way.
            int size = 0;
            if (_inheritanceBytes != null)
            {
                size += _inheritanceBytes.Length;
            }
            return size;
        }

        public void MergeFrom(_UnknownSpellTO other)
        {
            if (other == null)
            {
                return;
            }
            // Overwrites all fields, including the payload reference, from other. A null other is
            // ignored.
            remainingTicks = other.remainingTicks;
            templateId = other.templateId;
            mappedOwnerPlayerId = other.mappedOwnerPlayerId;
            spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
            spellCasterHeroId = other.spellCasterHeroId;
            spellCasterSnakeId = other.spellCasterSnakeId;
            spellTriggeredAtTick = other.spellTriggeredAtTick;
            spellLevel = other.spellLevel;
            _inheritanceType = other._inheritanceType;
            _inheritanceBytes = other._inheritanceBytes;
        }

        public override void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Reads tags until ReadTag returns 0, skipping any field number without a case.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        {
                            remainingTicks = input.ReadInt32();
                            break;
                        }
                    case 2:
                        {
                            templateId = input.ReadString();
                            break;
                        }
                    case 3:
                        {
                            mappedOwnerPlayerId = input.ReadInt32();
                            break;
                        }
                    case 5:
                        {
                            spellCasterHeroTemplateId = input.ReadString();
                            break;
                        }
                    case 6:
                        {
                            spellCasterHeroId = input.ReadInt32();
                            break;
                        }
                    case 7:
                        {
                            spellCasterSnakeId = input.ReadInt32();
                            break;
                        }
                    case 8:
                        {
                            spellTriggeredAtTick = input.ReadInt32();
                            break;
                        }
                    case 9:
                        {
                            spellLevel = input.ReadInt32();
                            break;
                        }
                    case 999999:
                        {
                            _inheritanceType = input.ReadInt32();
                            break;
                        }
                    case 999998:
                        {
                            // The length-delimited payload is kept as a byte array and written
                            // back unchanged by WriteSubMessageTo.
                            _inheritanceBytes = input.ReadBytesArray();
                            break;
                        }
                }
            }
        }
    }
}
