/*
 * Records a player icon change as a protobuf message carrying the current and the new icon id on
 * fields 1 and 2, with hand-written copy, equality, hashing, size and read/write code.
 * CalculateSize counts exactly the fields WriteTo emits, each non-null string as a one-byte tag
 * plus a length-prefixed UTF-8 body.
 */
using Google.Protobuf;
using System;
namespace snake.game.audit.proto
{
    public class ChangePlayerIconAudit : IMessage<ChangePlayerIconAudit>, IEquatable<ChangePlayerIconAudit>, IDeepCloneable<ChangePlayerIconAudit>
    {
        public string currentIconId;
        public string newIconId;
        public ChangePlayerIconAudit()
        {
        }
        public ChangePlayerIconAudit(ChangePlayerIconAudit other)
            : this()
        {
            this.currentIconId = other.currentIconId;
            this.newIconId = other.newIconId;
        }
        public ChangePlayerIconAudit Clone()
        {
            return new ChangePlayerIconAudit(this);
        }
        public object CloneMessage()
        {
            return new ChangePlayerIconAudit(this);
        }
        public override bool Equals(object other)
        {
            return this.Equals(other as ChangePlayerIconAudit);
        }
        public bool Equals(ChangePlayerIconAudit other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!protobuf.Comparator.Equals<string>(this.currentIconId, other.currentIconId))
            {
                return false;
            }
            if (!protobuf.Comparator.Equals<string>(this.newIconId, other.newIconId))
            {
                return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            int hash = 1;
            // Null and empty ids leave the hash at its seed, so a message with both ids empty
            // hashes to 1.
            if (this.currentIconId != null && this.currentIconId.Length != 0)
            {
                hash ^= this.currentIconId.GetHashCode();
            }
            if (this.newIconId != null && this.newIconId.Length != 0)
            {
                hash ^= this.newIconId.GetHashCode();
            }
            return hash;
        }
        public void WriteTo(CodedOutputStream output)
        {
            // An empty id is written, unlike a null one, so a reader gets back "" rather than
            // null.
            if (this.currentIconId != null)
            {
                output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(this.currentIconId);
            }
            if (this.newIconId != null)
            {
                output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
                output.WriteString(this.newIconId);
            }
        }
        public int CalculateSize()
        {
            int size = 0;
            if (this.currentIconId != null)
            {
                size += 1 + CodedOutputStream.ComputeStringSize(this.currentIconId);
            }
            if (this.newIconId != null)
            {
                // For example, a newIconId of "icon_7" adds 1 + 1 + 6 = 8 bytes.
                size += 1 + CodedOutputStream.ComputeStringSize(this.newIconId);
            }
            return size;
        }
        public void MergeFrom(ChangePlayerIconAudit other)
        {
            if (other == null)
            {
                return;
            }
            this.currentIconId = other.currentIconId;
            this.newIconId = other.newIconId;
        }
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            // Loops until ReadTag returns 0 at the end of input; fields other than 1 and 2 are
            // skipped.
            while ((tag = input.ReadTag()) != 0u)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        this.currentIconId = input.ReadString();
                        break;
                    case 2:
                        this.newIconId = input.ReadString();
                        break;
                }
            }
        }
    }
}
