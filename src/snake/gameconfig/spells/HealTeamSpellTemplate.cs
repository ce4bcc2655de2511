/*
 * Holds the settings of a team-heal spell and encodes them as a protobuf message: the fields
 * shared with SpellTemplate plus dotIntervalTicks, which this type stores under field number 102.
 * ReadFrom decodes every field, but WriteSubMessageTo and CalculateSubMessageSize handle only
 * field 102, so those two must stay in step with each other. In battle, CreateSpellTO makes a
 * fresh HealTeamSpellTO and ResetSpellTO puts its nextHealingTick back to zero. GetStats and
 * GetDescription build display text from the localisation repository and the per-level stats found
 * by id.
 */
using System.Collections.Generic;
using Google.Protobuf;
using snake.model;
using snake.model.spells;

namespace snake.gameconfig.spells
{
public class HealTeamSpellTemplate : SpellTemplate, IMessage<HealTeamSpellTemplate>
{
    /// <summary>
    /// The only field this type adds to the base template, encoded as field 102; zero means it is
    /// left out of the encoded output.
    /// </summary>
    public int dotIntervalTicks;

    public HealTeamSpellTemplate()
    {
    }

    /// <summary>
    /// Copies every field by plain assignment, so string fields end up sharing the same immutable
    /// string instances as the source.
    /// </summary>
    public HealTeamSpellTemplate(HealTeamSpellTemplate other) : this()
    {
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
    }

    /// <summary>
    /// The new HealTeamSpellTO is built without reading context, caster or aim position; its state
    /// is set later, for example by ResetSpellTO.
    /// </summary>
    public override SpellTO CreateSpellTO(BattleProcessContext context, HeroTO spellCaster, LongPosition aimPosition)
    {
        return new HealTeamSpellTO();
    }

    /// <summary>
    /// Only a HealTeamSpellTO is changed; a spell of any other type, or null, fails the pattern
    /// match and is left as it is.
    /// </summary>
    public override void ResetSpellTO(BattleProcessContext context, HeroTO spellCaster, SpellTO spell,
        LongPosition aimPosition)
    {
        if (spell is HealTeamSpellTO healTeamSpellTO)
        {
            // Zero sets the healing schedule back to its starting point so a reused spell object
            // doesn't carry its previous tick over.
            healTeamSpellTO.nextHealingTick = 0;
        }
    }

    public HealTeamSpellTemplate Clone()
    {
        return new HealTeamSpellTemplate(this);
    }

    public override object CloneMessage()
    {
        return Clone();
    }

    /// <summary>
    /// A null or non-HealTeamSpellTemplate argument becomes null through the as cast, and the typed
    /// overload then returns false.
    /// </summary>
    public override bool Equals(object other)
    {
        return Equals(other as HealTeamSpellTemplate);
    }

    public bool Equals(HealTeamSpellTemplate other)
    {
        if (ReferenceEquals(other, null))
        {
            return false;
        }

        if (ReferenceEquals(other, this))
        {
            return true;
        }

        // Fields are checked in declaration order and the first difference ends the check; strings
        // go through protobuf.Comparator, other values through !=.
        if (!protobuf.Comparator.Equals(id, other.id))
            return false;
        if (!protobuf.Comparator.Equals(spritesheet, other.spritesheet))
            return false;
        if (durationTicks != other.durationTicks)
            return false;
        if (castDelayTicks != other.castDelayTicks)
            return false;
        if (affectAreaWidth != other.affectAreaWidth)
            return false;
        if (affectAreaHeight != other.affectAreaHeight)
            return false;
        if (targetType != other.targetType)
            return false;
        if (!protobuf.Comparator.Equals(spellVFX, other.spellVFX))
            return false;
        if (spellVFXDurationMS != other.spellVFXDurationMS)
            return false;
        if (spellApplyDelayInTicks != other.spellApplyDelayInTicks)
            return false;
        if (castAreaWidth != other.castAreaWidth)
            return false;
        if (castAreaHeight != other.castAreaHeight)
            return false;
        if (castAreaViewOffsetY != other.castAreaViewOffsetY)
            return false;
        if (castAreaViewOffsetX != other.castAreaViewOffsetX)
            return false;
        if (!protobuf.Comparator.Equals(castAreaViewPrefab, other.castAreaViewPrefab))
            return false;
        if (cooldownTicks != other.cooldownTicks)
            return false;
        if (boostedCooldownTicks != other.boostedCooldownTicks)
            return false;
        if (canAim != other.canAim)
            return false;
        if (rank != other.rank)
            return false;
        if (manualAimExtraRange != other.manualAimExtraRange)
            return false;
        if (dotIntervalTicks != other.dotIntervalTicks)
            return false;

        return true;
    }

    /// <summary>
    /// Starts at 1 and XORs in the hash of each field that holds a non-default value; null and
    /// empty strings, zeros and false add nothing.
    /// </summary>
    public override int GetHashCode()
    {
        int hash = 1;
        if (id != null && id.Length != 0)
        {
            hash ^= (id).GetHashCode();
        }

        if (spritesheet != null && spritesheet.Length != 0)
        {
            hash ^= (spritesheet).GetHashCode();
        }

        if (durationTicks != 0)
        {
            hash ^= (durationTicks).GetHashCode();
        }

        if (castDelayTicks != 0)
        {
            hash ^= (castDelayTicks).GetHashCode();
        }

        // Because int hashes are the values themselves, equal numbers cancel under XOR: with
        // affectAreaWidth 3 and affectAreaHeight 3 the two steps together leave the hash
        // unchanged.
        if (affectAreaWidth != 0)
        {
            hash ^= (affectAreaWidth).GetHashCode();
        }

        if (affectAreaHeight != 0)
        {
            hash ^= (affectAreaHeight).GetHashCode();
        }

        if (targetType != 0)
        {
            hash ^= (targetType).GetHashCode();
        }

        if (spellVFX != null && spellVFX.Length != 0)
        {
            hash ^= (spellVFX).GetHashCode();
        }

        if (spellVFXDurationMS != 0)
        {
            hash ^= (spellVFXDurationMS).GetHashCode();
        }

        if (spellApplyDelayInTicks != 0)
        {
            hash ^= (spellApplyDelayInTicks).GetHashCode();
        }

        if (castAreaWidth != 0)
        {
            hash ^= (castAreaWidth).GetHashCode();
        }

        if (castAreaHeight != 0)
        {
            hash ^= (castAreaHeight).GetHashCode();
        }

        if (castAreaViewOffsetY != 0)
        {
            hash ^= (castAreaViewOffsetY).GetHashCode();
        }

        if (castAreaViewOffsetX != 0)
        {
            hash ^= (castAreaViewOffsetX).GetHashCode();
        }

        if (castAreaViewPrefab != null && castAreaViewPrefab.Length != 0)
        {
            hash ^= (castAreaViewPrefab).GetHashCode();
        }

        if (cooldownTicks != 0)
        {
            hash ^= (cooldownTicks).GetHashCode();
        }

        if (boostedCooldownTicks != 0)
        {
            hash ^= (boostedCooldownTicks).GetHashCode();
        }

        if (canAim != false)
        {
            hash ^= (canAim).GetHashCode();
        }

        if (rank != 0)
        {
            hash ^= (rank).GetHashCode();
        }

        if (manualAimExtraRange != 0)
        {
            hash ^= (manualAimExtraRange).GetHashCode();
        }

        if (dotIntervalTicks != 0)
        {
            hash ^= (dotIntervalTicks).GetHashCode();
        }

        return hash;
    }

    /// <summary>
    /// Writes only this type's own field; it is skipped when zero, and a reader then keeps its
    /// default of zero.
    /// </summary>
    public override void WriteSubMessageTo(CodedOutputStream output)
    {
        if (dotIntervalTicks != 0)
        {
            // Field 102 with wire type varint gives tag value 816, which takes two bytes as a
            // varint.
            output.WriteTag(102, WireFormat.WireType.Varint);
            output.WriteInt32(dotIntervalTicks);
        }
    }

    /// <summary>
    /// Must count exactly what WriteSubMessageTo writes. For example, dotIntervalTicks 30 gives 2
    /// tag bytes plus 1 value byte, so 3; a negative value takes 10 value bytes as an int32 varint.
    /// </summary>
    public override int CalculateSubMessageSize()
    {
        int size = 0;
        if (dotIntervalTicks != 0)
        {
            size += CodedOutputStream.ComputeTagSize(102) + CodedOutputStream.ComputeInt32Size(dotIntervalTicks);
        }

        return size;
    }

    /// <summary>
    /// Unlike a default-skipping merge, this replaces every field, even when the other template
    /// holds zero, false or an empty string; a null argument changes nothing.
    /// </summary>
    public void MergeFrom(HealTeamSpellTemplate other)
    {
        if (other == null)
        {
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
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at end of input. A field missing from the input keeps its
    /// current value, and a repeated field number overwrites the earlier value.
    /// </summary>
    public override void ReadFrom(CodedInputStream input)
    {
        uint tag;
        while ((tag = input.ReadTag()) != 0)
        {
            switch (WireFormat.GetTagFieldNumber(tag))
            {
                // Field numbers without a case, such as 2, 3 or 7, are skipped so the rest of the
                // input still decodes.
                default:
                    input.SkipLastField();
                    break;
                case 1:
                {
                    id = input.ReadString();
                    break;
                }
                case 6:
                {
                    spritesheet = input.ReadString();
                    break;
                }
                case 8:
                {
                    durationTicks = input.ReadInt32();
                    break;
                }
                case 9:
                {
                    castDelayTicks = input.ReadInt32();
                    break;
                }
                case 10:
                {
                    affectAreaWidth = input.ReadInt32();
                    break;
                }
                case 11:
                {
                    affectAreaHeight = input.ReadInt32();
                    break;
                }
                case 12:
                {
                    // The enum number is cast without a range check, so a value with no named
                    // SpellTargetType member is still stored as it is.
                    targetType = (SpellTargetType) input.ReadEnum();
                    break;
                }
                case 13:
                {
                    spellVFX = input.ReadString();
                    break;
                }
                case 14:
                {
                    spellVFXDurationMS = input.ReadInt32();
                    break;
                }
                case 15:
                {
                    spellApplyDelayInTicks = input.ReadInt32();
                    break;
                }
                // Case order does not matter to the switch; fields 4 and 5 map to the cast-area
                // size even though they come after higher numbers here.
                case 4:
                {
                    castAreaWidth = input.ReadInt32();
                    break;
                }
                case 5:
                {
                    castAreaHeight = input.ReadInt32();
                    break;
                }
                case 16:
                {
                    castAreaViewOffsetY = input.ReadInt32();
                    break;
                }
                case 17:
                {
                    castAreaViewOffsetX = input.ReadInt32();
                    break;
                }
                case 18:
                {
                    castAreaViewPrefab = input.ReadString();
                    break;
                }
                case 19:
                {
                    cooldownTicks = input.ReadInt32();
                    break;
                }
                case 20:
                {
                    boostedCooldownTicks = input.ReadInt32();
                    break;
                }
                case 21:
                {
                    canAim = input.ReadBool();
                    break;
                }
                case 22:
                {
                    rank = input.ReadInt32();
                    break;
                }
                case 23:
                {
                    manualAimExtraRange = input.ReadInt32();
                    break;
                }
                case 102:
                {
                    dotIntervalTicks = input.ReadInt32();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Only id picks the text; config and level have no effect on the result.
    /// </summary>
    public override string GetDescription(GameConfig config, LocalisationRepository localisationRepository, int level)
    {
        return localisationRepository.GetSpellDescription(id);
    }

    public override List<SpellViewStat> GetStats(GameConfig config, LocalisationRepository localisationRepository, int level)
    {
        var stats = new List<SpellViewStat>();

        // The cooldown entry always comes first, so the list is never empty.
        stats.Add(GetCooldownStat(config, localisationRepository));

        // The as cast gives null both when no stats come back and when the stats found are of
        // another type; either way the heal entry is left out and only the cooldown entry is
        // returned.
        HealTeamSpellStats spellStat = config.GetSpellStats(id, level) as HealTeamSpellStats;
        if (spellStat != null)
        {
            var healthHealViewStat = new SpellViewStat(localisationRepository.GetTranslation("HealHealthPoints_SpellStat"),
                spellStat.healHealthPoint);
            stats.Add(healthHealViewStat);
        }

        return stats;
    }
}
}
