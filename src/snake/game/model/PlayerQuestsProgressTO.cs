/*
 * Holds a player's quest progress as a map of QuestsProgressTO keyed by questId, plus the time of
 * the next quest reset. It serializes these as protobuf field 1 (the map values) and field 2 (an
 * int64). Keys never travel on the wire. WriteTo sends only the values, ReadFrom re-keys each
 * decoded item by its questId, and RefreshquestsProgressMap re-keys the map in place after ids
 * change.
 */
namespace snake.game.model
{
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using protobuf;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class PlayerQuestsProgressTO : IMessage<PlayerQuestsProgressTO>, IMessage, IEquatable<PlayerQuestsProgressTO>, IDeepCloneable<PlayerQuestsProgressTO>
    {
        /// <summary>
        /// Field 1 metadata shared by WriteTo, CalculateSize and ReadFrom; the lambda gives the
        /// codec new QuestsProgressTO instances to decode into.
        /// </summary>
        public static FieldMeta<QuestsProgressTO> questsProgressMeta = new FieldMeta<QuestsProgressTO>(false, 1, WireFormat.WireType.LengthDelimited, new MessageClassCodec<QuestsProgressTO>(() => new QuestsProgressTO()));
        public long nextQuestsResetTime;
        /// <summary>
        /// ReadFrom and RefreshquestsProgressMap both key entries by the item's questId; a key set
        /// to anything else is replaced by that id after a write and read.
        /// </summary>
        public Dictionary<string, QuestsProgressTO> questsProgress = new Dictionary<string, QuestsProgressTO>();

        public PlayerQuestsProgressTO()
        {
        }

        /// <summary>
        /// The map is passed to Cloner rather than shared, and the reset time is copied as a value.
        /// </summary>
        public PlayerQuestsProgressTO(PlayerQuestsProgressTO other) : this()
        {
            this.questsProgress = Cloner.Clone<string, QuestsProgressTO>(other.questsProgress);
            this.nextQuestsResetTime = other.nextQuestsResetTime;
        }

        public PlayerQuestsProgressTO Clone()
        {
            return new PlayerQuestsProgressTO(this);
        }

        public object CloneMessage()
        {
            return new PlayerQuestsProgressTO(this);
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as PlayerQuestsProgressTO);
        }

        public bool Equals(PlayerQuestsProgressTO other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!Comparator.Equals<string, QuestsProgressTO>(this.questsProgress, other.questsProgress))
            {
                return false;
            }
            if (this.nextQuestsResetTime != other.nextQuestsResetTime)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The map hashes through Comparator; a zero reset time adds nothing, matching the value
        /// WriteTo omits.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= Comparator.GetHashCode(this.questsProgress);
            if (this.nextQuestsResetTime != 0L)
            {
                hash ^= this.nextQuestsResetTime.GetHashCode();
            }
            return hash;
        }

        public static string GetquestsProgressItemKey(QuestsProgressTO item)
        {
            return item.questId;
        }

        public static void SetquestsProgressItemKey(QuestsProgressTO item, string key)
        {
            item.questId = key;
        }

        /// <summary>
        /// Example: an empty map with nextQuestsResetTime 0 writes no bytes, and CalculateSize
        /// returns 0 for the same state.
        /// </summary>
        public void WriteTo(CodedOutputStream output)
        {
            FieldCodec.WriteTo<QuestsProgressTO>(output, questsProgressMeta, this.questsProgress.Values);
            if (this.nextQuestsResetTime != 0L)
            {
                output.WriteTag(2, WireFormat.WireType.Varint);
                output.WriteInt64(this.nextQuestsResetTime);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            size += FieldCodec.CalculateSize<QuestsProgressTO>(questsProgressMeta, this.questsProgress.Values);
            if (this.nextQuestsResetTime != 0L)
            {
                size += 1 + CodedOutputStream.ComputeInt64Size(this.nextQuestsResetTime);
            }
            return size;
        }

        /// <summary>
        /// The map is replaced by DictionaryConcat's combination of both maps, while the reset time
        /// is overwritten even when other's is 0.
        /// </summary>
        public void MergeFrom(PlayerQuestsProgressTO other)
        {
            if (other != null)
            {
                this.questsProgress = DictionaryConcat.Concat<string, QuestsProgressTO>(this.questsProgress, other.questsProgress);
                this.nextQuestsResetTime = other.nextQuestsResetTime;
            }
        }

        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                int fieldNumber = WireFormat.GetTagFieldNumber(tag);
                switch (fieldNumber)
                {
                    case 1:
                        // Dictionary.Add throws on a questId already in the map, whether it came
                        // earlier in the input or was there before ReadFrom ran, and on a null
                        // questId.
                        FieldCodec.ReadInto<QuestsProgressTO>(input, questsProgressMeta, v => this.questsProgress.Add(v.questId, v));
                        break;

                    case 2:
                        this.nextQuestsResetTime = input.ReadInt64();
                        break;

                    default:
                        input.SkipLastField();
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the indexer, so items that share a questId keep only the later one. The old value
        /// view is enumerated after the field moves to the new dictionary, so the loop does not
        /// modify what it walks.
        /// </summary>
        public void RefreshquestsProgressMap()
        {
            Dictionary<string, QuestsProgressTO>.ValueCollection values = this.questsProgress.Values;
            this.questsProgress = new Dictionary<string, QuestsProgressTO>();
            foreach (QuestsProgressTO to in values)
            {
                this.questsProgress[to.questId] = to;
            }
        }
    }
}
