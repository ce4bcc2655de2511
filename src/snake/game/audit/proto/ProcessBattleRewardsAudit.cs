/*
 * Records the processing of a battle-rewards notification as a protobuf message with one string
 * field, the notification id, under field number 1. Writing, sizing, reading, equality, hashing,
 * cloning and merging all come down to handling that single string, and null marks it absent.
 */
using System;
using protobuf;
using Google.Protobuf;

namespace snake.game.audit.proto
{
    public class ProcessBattleRewardsAudit : IMessage<ProcessBattleRewardsAudit>,
        IEquatable<ProcessBattleRewardsAudit>, IDeepCloneable<ProcessBattleRewardsAudit>
    {
        public ProcessBattleRewardsAudit()
        {
        }

        /// <summary>
        /// Only the id needs copying, and because .NET strings are immutable, the copy can share
        /// the same instance.
        /// </summary>
        public ProcessBattleRewardsAudit(ProcessBattleRewardsAudit other) : this()
        {
            notificationId = other.notificationId;
        }

        public ProcessBattleRewardsAudit Clone()
        {
            return new ProcessBattleRewardsAudit(this);
        }

        public object CloneMessage()
        {
            return new ProcessBattleRewardsAudit(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as ProcessBattleRewardsAudit);
        }

        public bool Equals(ProcessBattleRewardsAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // Returns the result of Comparator.Equals on the two ids as the whole answer.
            if (!Comparator.Equals(notificationId, other.notificationId)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // A null or empty id leaves the hash at its starting value of 1.
            if (notificationId != null && notificationId.Length != 0)
            {
                hash ^= notificationId.GetHashCode();
            }

            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            // Only null is omitted. An empty id is still written as tag 1 followed by a zero
            // length byte, so it reads back as empty.
            if (notificationId != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteString(notificationId);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (notificationId != null)
            {
                // Must match WriteTo. An id of "n1" adds 1 tag byte, 1 length byte and 2 content
                // bytes, 4 in all.
                size += 1 + CodedOutputStream.ComputeStringSize(notificationId);
            }

            return size;
        }

        public void MergeFrom(ProcessBattleRewardsAudit other)
        {
            if (other == null) return;
            // The id is replaced even when other's id is null.
            notificationId = other.notificationId;
        }

        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Reads until ReadTag returns 0 at the end of input. Field 1 sets the id, the last one
            // read wins, and any other field is skipped.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        notificationId = input.ReadString();
                        break;
                }
            }
        }

        public string notificationId;
    }
}
