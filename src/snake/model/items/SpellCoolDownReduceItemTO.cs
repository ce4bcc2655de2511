/*
 * Models a pickup that shortens the spell cooldowns of every hero in a snake that touches it,
 * along with protobuf-style copy, compare and read logic. On collision, each hero's next-spell
 * tick is moved earlier by boostPercentage percent of that spell's actual cooldown.
 * boostPercentage is the only field beyond the inherited ones. It is written as field 101 by
 * WriteSubMessageTo, sized by CalculateSubMessageSize and read back by ReadFrom, and it takes part
 * in copying, merging, equality and hashing.
 */
using snake.gameconfig;
using snake.gameconfig.spells;
using Google.Protobuf;
using protobuf;
using System;

namespace snake.model.items
{
    public class SpellCoolDownReduceItemTO :  ItemTO, IMessage<SpellCoolDownReduceItemTO>, IEquatable<SpellCoolDownReduceItemTO>, IDeepCloneable<SpellCoolDownReduceItemTO>
    {
        /// <summary>
        /// Percentage of a spell's actual cooldown taken off per pickup; a value of 0 leaves
        /// cooldowns unchanged and is not serialized.
        /// </summary>
        public int boostPercentage;
        
        public SpellCoolDownReduceItemTO()
        {
        }

        /// <summary>
        /// Copy constructor behind both clone methods; it copies the inherited fields plus
        /// boostPercentage, passing position through Cloner.Clone when present.
        /// </summary>
        public SpellCoolDownReduceItemTO(SpellCoolDownReduceItemTO other) : this()
        {
            id = other.id;
            templateId = other.templateId;
            position = other.position != null ? Cloner.Clone(other.position) : null;
            isInvisible = other.isInvisible;
            ngItemId = other.ngItemId;
            spawnPointName = other.spawnPointName;
            boostPercentage = other.boostPercentage;
        }

        /// <summary>
        /// Empty bodies, because this item acts only through HandleItemCollision.
        /// </summary>
        protected override void ActivateItem(BattleProcessContext context)
        {
        }

        protected override void ApplyItemAction(BattleProcessContext context)
        {
        }

        public override void HandleItemCollision(BattleProcessContext context, SnakeTO snake)
        {
            // Every hero in the snake is handled; heroes whose spell template lookup returns null
            // are skipped.
            foreach (HeroTO heroTO in snake.heroes) 
            {
                var spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(heroTO.spellTemplateId);
                if (spellTemplate != null)
                {
                    // The cooldown is computed for the current tick and map. Multiplying before
                    // dividing matters, because with an int boostPercentage, boostPercentage / 100
                    // alone would be 0 for any value under 100. E.g. an actual cooldown of 200
                    // ticks with boostPercentage 25 gives 200 * 25 / 100 = 50, so the spell
                    // becomes available 50 ticks sooner.
                    heroTO.nextSpellAvailableTick -= (spellTemplate.GetActualCooldownTicks(context.progress.tickNum, context.tickConstants.mapTemplate) * boostPercentage / 100);
                }
            }
        }

        /// <summary>
        /// Clone and CloneMessage both use the copy constructor.
        /// </summary>
        public SpellCoolDownReduceItemTO Clone()
        {
            return new SpellCoolDownReduceItemTO(this);
        }

        public override object CloneMessage()
        {
            return new SpellCoolDownReduceItemTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as SpellCoolDownReduceItemTO);
        }

        /// <summary>
        /// Field-by-field comparison of the inherited fields plus boostPercentage.
        /// </summary>
        public bool Equals(SpellCoolDownReduceItemTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (id != other.id) return false;
            if (!Comparator.Equals(templateId, other.templateId)) return false;
            if (!Comparator.Equals(position, other.position)) return false;
            if (isInvisible != other.isInvisible) return false;
            if (!Comparator.Equals(ngItemId, other.ngItemId)) return false;
            if (!Comparator.Equals(spawnPointName, other.spawnPointName)) return false;
            if (boostPercentage != other.boostPercentage) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Starts at 1 and XORs in each field that differs from its default, boostPercentage
            // included, so a value of 0 leaves the hash unchanged.
            int hash = 1;
            if (id != 0) hash ^= id.GetHashCode();
            if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
            if (position != null) hash ^= position.GetHashCode();
            if (isInvisible != false) hash ^= isInvisible.GetHashCode();
            if (ngItemId != null && ngItemId.Length != 0) hash ^= ngItemId.GetHashCode();
            if (spawnPointName != null && spawnPointName.Length != 0) hash ^= spawnPointName.GetHashCode();
            if (boostPercentage != 0) hash ^= boostPercentage.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes only boostPercentage, and only when it is non-zero, as field 101 with the varint
        /// wire type.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output)
        {
            if (boostPercentage != 0) {
                output.WriteTag(101, WireFormat.WireType.Varint);
                output.WriteInt32(boostPercentage);
            }
        }

        public override int CalculateSubMessageSize()
        {
            var size = 0;
            if (boostPercentage != 0) {
                // The 2 covers the tag: field 101 with wire type 0 encodes as (101 << 3) | 0 =
                // 808, which needs two varint bytes. ComputeInt32Size adds the length of the value
                // itself.
                size += 2 + CodedOutputStream.ComputeInt32Size(boostPercentage);
            }

            return size;
        }

        /// <summary>
        /// Null leaves this object as it is. Otherwise boostPercentage and the other scalar and
        /// string fields are overwritten even with default values, while position is merged.
        /// </summary>
        public void MergeFrom(SpellCoolDownReduceItemTO other)
        {
            if (other == null)
            {
                return;
            }
            id = other.id;
            templateId = other.templateId;
            if (other.position != null)
            {
                if (position == null)
                {
                    position = new LongPosition();
                }
                position.MergeFrom(other.position);
            }
            isInvisible = other.isInvisible;
            ngItemId = other.ngItemId;
            spawnPointName = other.spawnPointName;
            boostPercentage = other.boostPercentage;
        }

        public override void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Same loop as in HeroItemTO: tags are read until 0, unknown field numbers are
            // skipped, and field 101 fills boostPercentage.
            while ((tag = input.ReadTag()) != 0)
            {
                switch(WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                 
                    case 1: {
                        id = input.ReadInt32();
                        break;
                    }
                    case 3: {
                        templateId = input.ReadString();
                        break;
                    }
                    case 4: {
                        // Repeated field 4 data merges into the existing position.
                        if (position == null)
                        {
                            position = new LongPosition();
                        }
                        input.ReadMessage(position);
                        break;
                    }
                    case 6: {
                        isInvisible = input.ReadBool();
                        break;
                    }
                    case 7: {
                        ngItemId = input.ReadString();
                        break;
                    }
                    case 8: {
                        spawnPointName = input.ReadString();
                        break;
                    }
                    case 101: {
                        boostPercentage = input.ReadInt32();
                        break;
                    }
                }
            }
        }
    }
}
