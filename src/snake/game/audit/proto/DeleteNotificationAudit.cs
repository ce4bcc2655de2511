/*
 * Carries one notification id as a protobuf message on field 1, with hand-written copy, equality,
 * hashing, size and read/write code.
 */
using Google.Protobuf;
using System;
namespace snake.game.audit.proto
{
    public class DeleteNotificationAudit : IMessage<DeleteNotificationAudit>, IEquatable<DeleteNotificationAudit>, IDeepCloneable<DeleteNotificationAudit>
    {
        public string notificationId;
        public DeleteNotificationAudit()
        {
        }
        public DeleteNotificationAudit(DeleteNotificationAudit other)
            : this()
        {
            this.notificationId = other.notificationId;
        }
        public DeleteNotificationAudit Clone()
        {
            return new DeleteNotificationAudit(this);
        }
        public object CloneMessage()
        {
            return new DeleteNotificationAudit(this);
        }
        public override bool Equals(object other)
        {
            return this.Equals(other as DeleteNotificationAudit);
        }
        public bool Equals(DeleteNotificationAudit other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!protobuf.Comparator.Equals<string>(this.notificationId, other.notificationId))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            int hash = 1;
            // Null and empty ids both leave the hash at 1.
            if (this.notificationId != null && this.notificationId.Length != 0)
            {
                hash ^= this.notificationId.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            // Null writes nothing and an empty id writes a zero-length field: "" costs 1 + 1 = 2
            // bytes, matching CalculateSize.
            if (this.notificationId != null)
            {
                output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(this.notificationId);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.notificationId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.notificationId);
            }
            return size;
        }
        public void MergeFrom(DeleteNotificationAudit other)
        {
            if (other == null)
            {
                return;
            }
            this.notificationId = other.notificationId;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Reads until ReadTag returns 0; other field numbers are skipped and a repeated field
            // 1 keeps the last value.
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        this.notificationId = input.ReadString();
                        break;
                }
            }
        }
    }
}
