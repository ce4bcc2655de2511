/*
 * Records a completed quest as a protobuf message: the quest id on field 1 and two repeated
 * Currency lists, before and after, on fields 2 and 3. Each list has a static FieldMeta entry that
 * gives its field number, its wire type and a codec whose factory builds a new Currency per
 * element. WriteTo, CalculateSize and ReadFrom pass those entries to the shared FieldCodec
 * helpers. Both lists start empty, and MergeFrom and ReadFrom append to them.
 */
using Google.Protobuf;
using snake.game.model;
using System;
using System.Collections.Generic;
namespace snake.game.audit.proto
{
    public class CompleteQuestAudit : IMessage<CompleteQuestAudit>, IEquatable<CompleteQuestAudit>, IDeepCloneable<CompleteQuestAudit>
    {
        public string questId;
        public List<Currency> currenciesBefore = new List<Currency>();
        public List<Currency> currenciesAfter = new List<Currency>();
        /// <summary>
        /// The descriptor for field 2; its factory makes the empty Currency that each decoded
        /// element is read into.
        /// </summary>
        public static protobuf.FieldMeta<Currency> currenciesBeforeMeta = new protobuf.FieldMeta<Currency>(false, 2, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<Currency>(new protobuf.MessageClassCodec<Currency>.Factory(() =>
        {
            return new Currency();
        })));
        public static protobuf.FieldMeta<Currency> currenciesAfterMeta = new protobuf.FieldMeta<Currency>(false, 3, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<Currency>(new protobuf.MessageClassCodec<Currency>.Factory(() =>
        {
            return new Currency();
        })));
        public CompleteQuestAudit()
        {
        }
        public CompleteQuestAudit(CompleteQuestAudit other)
            : this()
        {
            this.questId = other.questId;
            // Lists are cloned through Cloner rather than shared, while questId, an immutable
            // string, is simply copied.
            this.currenciesBefore = protobuf.Cloner.Clone<Currency>(other.currenciesBefore);
            this.currenciesAfter = protobuf.Cloner.Clone<Currency>(other.currenciesAfter);
        }
        public CompleteQuestAudit Clone()
        {
            return new CompleteQuestAudit(this);
        }
        public object CloneMessage()
        {
            return new CompleteQuestAudit(this);
        }
        public override bool Equals(object other)
        {
            return this.Equals(other as CompleteQuestAudit);
        }
        public bool Equals(CompleteQuestAudit other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!protobuf.Comparator.Equals<string>(this.questId, other.questId))
            {
                return false;
            }
            if (!protobuf.Comparator.Equals<Currency>(this.currenciesBefore, other.currenciesBefore))
            {
                return false;
            }
            if (!protobuf.Comparator.Equals<Currency>(this.currenciesAfter, other.currenciesAfter))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            // Only a non-empty questId is mixed in; null and "" leave the seed of 1.
            int hash = 1;
            if (this.questId != null && this.questId.Length != 0)
            {
                hash ^= this.questId.GetHashCode();
            }
            // The lists hash by their contents, as Equals compares their contents.
            hash ^= protobuf.Comparator.GetHashCode(this.currenciesBefore);
            return hash ^ protobuf.Comparator.GetHashCode(this.currenciesAfter);
        }
        public void WriteTo(CodedOutputStream output)
        {
            if (this.questId != null)
            {
                output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(this.questId);
            }
            // The lists go out after questId, the before list first, through the same meta entries
            // that CalculateSize uses.
            protobuf.FieldCodec.WriteTo<Currency>(output, CompleteQuestAudit.currenciesBeforeMeta, this.currenciesBefore);
            protobuf.FieldCodec.WriteTo<Currency>(output, CompleteQuestAudit.currenciesAfterMeta, this.currenciesAfter);
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.questId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.questId);
            }
            size += protobuf.FieldCodec.CalculateSize<Currency>(CompleteQuestAudit.currenciesBeforeMeta, this.currenciesBefore);
            return size + protobuf.FieldCodec.CalculateSize<Currency>(CompleteQuestAudit.currenciesAfterMeta, this.currenciesAfter);
        }
        public void MergeFrom(CompleteQuestAudit other)
        {
            if (other == null)
            {
                return;
            }
            this.questId = other.questId;
            this.currenciesBefore.AddRange(other.currenciesBefore);
            this.currenciesAfter.AddRange(other.currenciesAfter);
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        this.questId = input.ReadString();
                        break;
                    case 2:
                        // Each occurrence of field 2 is decoded by FieldCodec and each decoded
                        // Currency is appended, so reading into an instance that already holds
                        // data adds to its list.
                        protobuf.FieldCodec.ReadInto<Currency>(input, CompleteQuestAudit.currenciesBeforeMeta, delegate (Currency v)
                        {
                            this.currenciesBefore.Add(v);
                        });
                        break;
                    case 3:
                        protobuf.FieldCodec.ReadInto<Currency>(input, CompleteQuestAudit.currenciesAfterMeta, delegate (Currency v)
                        {
                            this.currenciesAfter.Add(v);
                        });
                        break;
                }
            }
        }
    }
}
