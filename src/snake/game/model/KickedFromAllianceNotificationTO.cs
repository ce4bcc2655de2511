/*
 * Names the player removed from an alliance in a one-field protobuf message. The string sits under
 * field number 1, and writing, sizing and reading all key on that number.
 */
using System;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.game.model {
  public class KickedFromAllianceNotificationTO : pb::IMessage<KickedFromAllianceNotificationTO>, pb::IMessage, IEquatable<KickedFromAllianceNotificationTO>, pb::IDeepCloneable<KickedFromAllianceNotificationTO> {
    public string kickedPlayerId;

    public KickedFromAllianceNotificationTO() {
    }

    /// <summary>
    /// Only the string reference is copied, which is enough for an immutable string.
    /// </summary>
    public KickedFromAllianceNotificationTO(KickedFromAllianceNotificationTO other) : this() {
      kickedPlayerId = other.kickedPlayerId;
    }

    public KickedFromAllianceNotificationTO Clone() {
      return new KickedFromAllianceNotificationTO(this);
    }

    public object CloneMessage() {
      return new KickedFromAllianceNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as KickedFromAllianceNotificationTO);
    }

    public bool Equals(KickedFromAllianceNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(kickedPlayerId, other.kickedPlayerId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // The result is 1 for a null or empty id; otherwise it is 1 XOR the id's hash.
      if (kickedPlayerId != null && kickedPlayerId.Length != 0) hash ^= kickedPlayerId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // An empty id is written as tag 10 and a zero length, two bytes in all; only null writes
      // nothing.
      if (kickedPlayerId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(kickedPlayerId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (kickedPlayerId != null) {
        // The 1 is that tag byte; ComputeStringSize adds the length prefix and the UTF-8 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(kickedPlayerId);
      }
      return size;
    }

    public void MergeFrom(KickedFromAllianceNotificationTO other) {
      if (other == null) {
        return;
      }
      // Overwrites even with null, clearing an id set earlier.
      kickedPlayerId = other.kickedPlayerId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Any field other than 1 is skipped; a repeated field 1 keeps the last value.
            input.SkipLastField();
            break;

          case 1: {
            kickedPlayerId = input.ReadString();
            break;
          }

        }
      }
    }

  }
}
