/*
 * Represents a player's basic profile as a protobuf message: ints, strings, an alliance role enum,
 * a blacklist flag and a currency map, carried on field numbers 6, 12 and 15 through 22. WriteTo
 * emits set fields in ascending field-number order, and CalculateSize must add up the same bytes
 * under the same conditions. ReadFrom dispatches each tag by field number. The copy constructor
 * and MergeFrom copy every scalar straight across, while currencies is cloned or concatenated
 * through the protobuf helpers and, on read, keyed by each Currency's currencyTemplateId.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
namespace snake.game.model {
    public partial class PlayerBasicTO : IMessage<PlayerBasicTO>
    {
        /// <summary>
        /// Field 6. Because it is written with WriteInt32, a negative seed encodes as a ten-byte
        /// varint.
        /// </summary>
        public int randomSeed;
        public int level;
        /// <summary>
        /// String fields are null until set. WriteTo skips null but writes an empty string, so null
        /// and empty strings stay distinct after a round trip.
        /// </summary>
        public string pendingJoinAllianceNotificationId;
        public string allianceId;
        public string playerProfileIconId;
        /// <summary>
        /// Field 18. Only the Currency values are written; ReadFrom restores the keys from
        /// currencyTemplateId.
        /// </summary>
        public Dictionary<string, Currency> currencies = new Dictionary<string, Currency>();
        public string playerName;
        public string nameSeqId;
        /// <summary>
        /// Field 21, written as an enum varint only when it is not the zero value.
        /// </summary>
        public AllianceRole allianceRole;
        public bool blacklisted;
        public PlayerBasicTO()
        {
        }
        /// <summary>
        /// Strings and value fields are copied by assignment, which is enough because strings
        /// cannot be changed in place. Only currencies goes through the Cloner.
        /// </summary>
        public PlayerBasicTO(PlayerBasicTO other) : this()
        {
            randomSeed = other.randomSeed;
            level = other.level;
            pendingJoinAllianceNotificationId = other.pendingJoinAllianceNotificationId;
            allianceId = other.allianceId;
            playerProfileIconId = other.playerProfileIconId;
            currencies = protobuf.Cloner.Clone<string, Currency>(other.currencies);
            playerName = other.playerName;
            nameSeqId = other.nameSeqId;
            allianceRole = other.allianceRole;
            blacklisted = other.blacklisted;
        }
        public PlayerBasicTO Clone()
        {
            return new PlayerBasicTO(this);
        }
        public object CloneMessage()
        {
            return new PlayerBasicTO(this);
        }
        /// <summary>
        /// A value that is not a PlayerBasicTO becomes null through the as cast, so it compares
        /// unequal.
        /// </summary>
        public override bool Equals(object other)
        {
            return Equals(other as PlayerBasicTO);
        }
        /// <summary>
        /// Null gives false and the same reference gives true before any field is read. After that,
        /// fields are compared in field-number order and the method stops at the first difference.
        /// </summary>
        public bool Equals(PlayerBasicTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (randomSeed != other.randomSeed) return false;       // 6
            if (level != other.level) return false;       // 12
            if (!protobuf.Comparator.Equals(pendingJoinAllianceNotificationId, other.pendingJoinAllianceNotificationId)) return false;       // 15
            if (!protobuf.Comparator.Equals(allianceId, other.allianceId)) return false;       // 16
            if (!protobuf.Comparator.Equals(playerProfileIconId, other.playerProfileIconId)) return false;       // 17
            if (!protobuf.Comparator.Equals(currencies, other.currencies)) return false;       // 18
            if (!protobuf.Comparator.Equals(playerName, other.playerName)) return false;       // 19
            if (!protobuf.Comparator.Equals(nameSeqId, other.nameSeqId)) return false;       // 20
            if (allianceRole != other.allianceRole) return false;       // 21
            if (blacklisted != other.blacklisted) return false;       // 22
            return true;
        }
        /// <summary>
        /// Strings count only when non-empty, so a null name and an empty name hash alike even
        /// though WriteTo treats them differently.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if (randomSeed != 0) hash ^= randomSeed.GetHashCode();
            if (level != 0) hash ^= level.GetHashCode();
            if (pendingJoinAllianceNotificationId != null && pendingJoinAllianceNotificationId.Length > 0) hash ^= pendingJoinAllianceNotificationId.GetHashCode();
            if (allianceId != null && allianceId.Length > 0) hash ^= allianceId.GetHashCode();
            if (playerProfileIconId != null && playerProfileIconId.Length > 0) hash ^= playerProfileIconId.GetHashCode();
            // The currency entries are combined in an order-independent way, so two equal
            // instances with separate currency maps hash alike.
            hash ^= protobuf.Comparator.GetHashCode(currencies);
            if (playerName != null && playerName.Length > 0) hash ^= playerName.GetHashCode();
            if (nameSeqId != null && nameSeqId.Length > 0) hash ^= nameSeqId.GetHashCode();
            if (allianceRole != 0) hash ^= allianceRole.GetHashCode();
            if (blacklisted != false) hash ^= blacklisted.GetHashCode();
            return hash;
        }
        /// <summary>
        /// Fields numbered 16 and up need two tag bytes, since (16 &lt;&lt; 3) | 2 = 130 is above
        /// 127, the one-byte varint limit.
        /// </summary>
        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            if (randomSeed != 0)
            {
                output.WriteTag(6, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(randomSeed);
            }
            if (level != 0)
            {
                output.WriteTag(12, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt32(level);
            }
            // Example: an empty pendingJoinAllianceNotificationId writes the tag byte (15 << 3) |
            // 2 = 122 and a zero length, 2 bytes, while null writes nothing.
            if (pendingJoinAllianceNotificationId != null)
            {
                output.WriteTag(15, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(pendingJoinAllianceNotificationId);
            }
            if (allianceId != null)
            {
                output.WriteTag(16, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(allianceId);
            }
            if (playerProfileIconId != null)
            {
                output.WriteTag(17, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(playerProfileIconId);
            }
            // Each Currency is written as its own field-18 entry, in the dictionary's enumeration
            // order.
            protobuf.FieldCodec.WriteTo<Currency>(output, currenciesMeta, currencies.Values);
            if (playerName != null)
            {
                output.WriteTag(19, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(playerName);
            }
            if (nameSeqId != null)
            {
                output.WriteTag(20, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(nameSeqId);
            }
            if (allianceRole != 0)
            {
                output.WriteTag(21, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteEnum((int) allianceRole);
            }
            // Only true is written, so false and a missing field both read back as false.
            if (blacklisted != false)
            {
                output.WriteTag(22, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteBool(blacklisted);
            }
        }
        /// <summary>
        /// Must match WriteTo condition for condition, or the computed size will disagree with the
        /// bytes written. Example: level = 3 and blacklisted = true give (1 + 1) + (2 + 1) = 5
        /// bytes.
        /// </summary>
        public int CalculateSize()
        {
            int size = 0;
            if (randomSeed != 0)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(6) + Google.Protobuf.CodedOutputStream.ComputeInt32Size(randomSeed);
            }
            if (level != 0)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(12) + Google.Protobuf.CodedOutputStream.ComputeInt32Size(level);
            }
            if (pendingJoinAllianceNotificationId != null)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(15) + Google.Protobuf.CodedOutputStream.ComputeStringSize(pendingJoinAllianceNotificationId);
            }
            if (allianceId != null)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(16) + Google.Protobuf.CodedOutputStream.ComputeStringSize(allianceId);
            }
            if (playerProfileIconId != null)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(17) + Google.Protobuf.CodedOutputStream.ComputeStringSize(playerProfileIconId);
            }
            size += protobuf.FieldCodec.CalculateSize<Currency>(currenciesMeta, currencies.Values);
            if (playerName != null)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(19) + Google.Protobuf.CodedOutputStream.ComputeStringSize(playerName);
            }
            if (nameSeqId != null)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(20) + Google.Protobuf.CodedOutputStream.ComputeStringSize(nameSeqId);
            }
            if (allianceRole != 0)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(21) + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) allianceRole);
            }
            if (blacklisted != false)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(22) + Google.Protobuf.CodedOutputStream.ComputeBoolSize(blacklisted);
            }
            return size;
        }
        /// <summary>
        /// Every scalar, including null strings, zeros and false, replaces the local value. Apart
        /// from currencies, a merge therefore leaves this instance holding other's values, and
        /// currencies is reassigned to the DictionaryConcat result.
        /// </summary>
        public void MergeFrom(PlayerBasicTO other)
        {
            if (other == null)
            {
                return;
            }
            randomSeed = other.randomSeed;
            level = other.level;
            pendingJoinAllianceNotificationId = other.pendingJoinAllianceNotificationId;
            allianceId = other.allianceId;
            playerProfileIconId = other.playerProfileIconId;
            currencies = protobuf.DictionaryConcat.Concat<string, Currency>(currencies, other.currencies);
            playerName = other.playerName;
            nameSeqId = other.nameSeqId;
            allianceRole = other.allianceRole;
            blacklisted = other.blacklisted;
        }
        /// <summary>
        /// Loops until ReadTag returns 0 at the end of input. A field seen twice keeps its last
        /// value, and field numbers this class does not use, such as 7, are skipped.
        /// </summary>
        public void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
            {
                default:
                {
                    input.SkipLastField();
                    break;
                }
                case 6:
                {
                    randomSeed = input.ReadInt32();
                    break;
                }
                case 12:
                {
                    level = input.ReadInt32();
                    break;
                }
                case 15:
                {
                    pendingJoinAllianceNotificationId = input.ReadString();
                    break;
                }
                case 16:
                {
                    allianceId = input.ReadString();
                    break;
                }
                case 17:
                {
                    playerProfileIconId = input.ReadString();
                    break;
                }
                case 18:
                {
                    // Dictionary.Add throws on a currencyTemplateId already in the map, whether it
                    // came from earlier in the stream or was there before the read. A null id also
                    // throws.
                    protobuf.FieldCodec.ReadInto<Currency>(input, currenciesMeta, (v) => { currencies.Add(v.currencyTemplateId, v); });
                    break;
                }
                case 19:
                {
                    playerName = input.ReadString();
                    break;
                }
                case 20:
                {
                    nameSeqId = input.ReadString();
                    break;
                }
                case 21:
                {
                    // The cast accepts any integer, so a value with no named AllianceRole member
                    // is kept as its number.
                    allianceRole = (AllianceRole) input.ReadEnum();
                    break;
                }
                case 22:
                {
                    blacklisted = input.ReadBool();
                    break;
                }
            }
        }
    }
}
