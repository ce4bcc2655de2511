using System;
using protobuf;
using Google.Protobuf;

namespace snake.game.audit.proto
{
    /// <summary>
    /// Records the processing of a message notification as a protobuf message carrying one string,
    /// the notification id, under field number 1. Every member works on that one field: null leaves
    /// it off the wire and out of the hash, and reading stops at the end of input.
    /// </summary>
    public class ProcessMessageNotificationAudit : IMessage<ProcessMessageNotificationAudit>,
        IEquatable<ProcessMessageNotificationAudit>, IDeepCloneable<ProcessMessageNotificationAudit>
    {
        public ProcessMessageNotificationAudit()
        {
        }

        /// <summary>
        /// Copies the one id field. No deeper copy is needed because a string cannot change after
        /// it is created.
        /// </summary>
        public ProcessMessageNotificationAudit(ProcessMessageNotificationAudit other) : this()
        {
            notificationId = other.notificationId;
        }

        public ProcessMessageNotificationAudit Clone()
        {
            return new ProcessMessageNotificationAudit(this);
        }

        public object CloneMessage()
        {
            return new ProcessMessageNotificationAudit(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as ProcessMessageNotificationAudit);
        }

        public bool Equals(ProcessMessageNotificationAudit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            // The whole comparison is Comparator.Equals on the two ids, after the null and
            // same-reference shortcuts.
            if (!Comparator.Equals(notificationId, other.notificationId)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // The hash stays 1 when the id is null or empty.
            if (notificationId != null && notificationId.Length != 0)
            {
                hash ^= notificationId.GetHashCode();
            }

            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            // An empty id is still written, with tag 1 and a zero length, so it reads back as
            // empty rather than null.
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
                // Kept in step with WriteTo. Tag 1 fits in one byte, so an id of "abc" costs 1 + 1
                // + 3 = 5 bytes.
                size += 1 + CodedOutputStream.ComputeStringSize(notificationId);
            }

            return size;
        }

        public void MergeFrom(ProcessMessageNotificationAudit other)
        {
            if (other == null) return;
            // Overwrites the id with other's, even a null one.
            notificationId = other.notificationId;
        }

        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Keeps reading tags until ReadTag returns 0 at the end of input. Only field 1 is
            // kept, its last occurrence winning, and any other field is skipped.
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
