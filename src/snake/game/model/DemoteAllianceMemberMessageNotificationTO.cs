/*
 * Carries an alliance demotion notice as a protobuf message: leader and player ids and names, plus
 * the member's new AllianceRole, under field numbers 1 to 5. WriteTo and CalculateSize test the
 * same fields under the same conditions, so the count CalculateSize returns matches the bytes
 * WriteTo emits. ReadFrom reverses WriteTo by field number, and both MergeFrom and the copy
 * constructor copy every field across.
 */
using System;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.game.model {
  public class DemoteAllianceMemberMessageNotificationTO : pb::IMessage<DemoteAllianceMemberMessageNotificationTO>, pb::IMessage, IEquatable<DemoteAllianceMemberMessageNotificationTO>, pb::IDeepCloneable<DemoteAllianceMemberMessageNotificationTO> {
    public string leaderId;
    public string playerId;

    public AllianceRole newRole;

    public string leaderName;

    public string playerName;

    public DemoteAllianceMemberMessageNotificationTO() {
    }

    /// <summary>
    /// Copies all five fields; strings are immutable, so sharing their references leaves the two
    /// messages independent.
    /// </summary>
    public DemoteAllianceMemberMessageNotificationTO(DemoteAllianceMemberMessageNotificationTO other) : this() {
      leaderId = other.leaderId;
      playerId = other.playerId;
      newRole = other.newRole;
      leaderName = other.leaderName;
      playerName = other.playerName;
    }

    public DemoteAllianceMemberMessageNotificationTO Clone() {
      return new DemoteAllianceMemberMessageNotificationTO(this);
    }

    public object CloneMessage() {
      return new DemoteAllianceMemberMessageNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as DemoteAllianceMemberMessageNotificationTO);
    }

    public bool Equals(DemoteAllianceMemberMessageNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(leaderId, other.leaderId)) return false;
      if (!protobuf.Comparator.Equals(playerId, other.playerId)) return false;
      if (newRole != other.newRole) return false;
      if (!protobuf.Comparator.Equals(leaderName, other.leaderName)) return false;
      if (!protobuf.Comparator.Equals(playerName, other.playerName)) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in each field holding a non-default value, so a message whose fields
      // are all null, empty or zero hashes to 1. Because XOR ignores order, swapping the values of
      // leaderId and playerId gives the same hash.
      int hash = 1;
      if (leaderId != null && leaderId.Length != 0) hash ^= leaderId.GetHashCode();
      if (playerId != null && playerId.Length != 0) hash ^= playerId.GetHashCode();
      if (newRole != 0) hash ^= newRole.GetHashCode();
      if (leaderName != null && leaderName.Length != 0) hash ^= leaderName.GetHashCode();
      if (playerName != null && playerName.Length != 0) hash ^= playerName.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // Only null omits a string field: an empty string is still written, as its tag plus a zero
      // length byte.
      if (leaderId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(leaderId);
      }
      if (playerId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(playerId);
      }
      // The enum's zero value is never written, so a reader sees no field and keeps its default.
      if (newRole != 0) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) newRole);
      }
      if (leaderName != null) {
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(leaderName);
      }
      if (playerName != null) {
        output.WriteTag(5, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(playerName);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (leaderId != null) {
        // The 1 counts the tag byte, which stays one byte for field numbers up to 15.
        // ComputeStringSize adds the length prefix and the UTF-8 bytes, so leaderId "abc" gives 1
        // + (1 + 3) = 5.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(leaderId);
      }
      if (playerId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(playerId);
      }
      if (newRole != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) newRole);
      }
      if (leaderName != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(leaderName);
      }
      if (playerName != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(playerName);
      }
      return size;
    }

    /// <summary>
    /// Copies every field unconditionally, so null strings or a zero role in other overwrite values
    /// already set here.
    /// </summary>
    public void MergeFrom(DemoteAllianceMemberMessageNotificationTO other) {
      if (other == null) {
        return;
      }
      leaderId = other.leaderId;
      playerId = other.playerId;
      newRole = other.newRole;
      leaderName = other.leaderName;
      playerName = other.playerName;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 once input is exhausted, which ends the loop; a field seen twice keeps
      // its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;

          case 1: {
            leaderId = input.ReadString();
            break;
          }

          case 2: {
            playerId = input.ReadString();
            break;
          }

          case 3: {
            // The cast keeps any number read, including one with no named AllianceRole member.
            newRole = (AllianceRole) input.ReadEnum();
            break;
          }

          case 4: {
            leaderName = input.ReadString();
            break;
          }

          case 5: {
            playerName = input.ReadString();
            break;
          }

        }
      }
    }

  }
}
