/*
 * Wraps a single string, notificationId, as a protobuf message. WriteTo and CalculateSize encode
 * it as field 1, length-delimited, and ReadFrom decodes the same tag, so all three must agree on
 * the field number and wire type.
 */
using Google.Protobuf;
using System;
using pb = global::Google.Protobuf;

namespace snake.game.audit.proto
{
    public class ProcessLeaderboardRewardsAudit : pb::IMessage<ProcessLeaderboardRewardsAudit>, pb::IMessage, IEquatable<ProcessLeaderboardRewardsAudit>, pb::IDeepCloneable<ProcessLeaderboardRewardsAudit>
    {
        /// <summary>
        /// Wire field 1. When null it is neither written nor counted in the size.
        /// </summary>
        public string notificationId;

        public ProcessLeaderboardRewardsAudit() { }

        public ProcessLeaderboardRewardsAudit(ProcessLeaderboardRewardsAudit other) : this()
        {
            notificationId = other.notificationId;
        }

        public ProcessLeaderboardRewardsAudit Clone()
        {
            return new ProcessLeaderboardRewardsAudit(this);
        }

        public object CloneMessage()
        {
            return new ProcessLeaderboardRewardsAudit(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as ProcessLeaderboardRewardsAudit);
        }

        public bool Equals(ProcessLeaderboardRewardsAudit other)
        {
            if (ReferenceEquals(other, null)) return false;
            if (ReferenceEquals(other, this)) return true;
            if (!global::protobuf.Comparator.Equals(notificationId, other.notificationId)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            // Hash starts at 1, and both null and the empty string leave it at 1.
            if (notificationId != null && notificationId.Length != 0) hash ^= notificationId.GetHashCode();
            return hash;
        }

        public void WriteTo(pb::CodedOutputStream output)
        {
            // Only null is skipped. An empty string still writes the tag and a zero length.
            if (notificationId != null)
            {
                output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
                output.WriteString(notificationId);
            }
        }

        public int CalculateSize()
        {
            int size = 0;
            if (notificationId != null)
            {
                // For "abc" this is 1 tag byte plus 1 length byte plus 3 bytes, giving 5.
                size += pb::CodedOutputStream.ComputeTagSize(1) + pb::CodedOutputStream.ComputeStringSize(notificationId);
            }
            return size;
        }

        public void MergeFrom(ProcessLeaderboardRewardsAudit other)
        {
            if (other == null)
            {
                return;
            }
            // Replaces the value without checking it, so merging a message whose notificationId is
            // null clears this one.
            notificationId = other.notificationId;
        }

        public void ReadFrom(pb::CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at end of input, which ends the loop.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (pb::WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        // Fields other than 1 are skipped and dropped, so WriteTo never emits them
                        // again.
                        input.SkipLastField();
                        break;
                    case 1:
                        {
                            // If field 1 appears more than once, the last value read wins.
                            notificationId = input.ReadString();
                            break;
                        }
                }
            }
        }
    }
}
