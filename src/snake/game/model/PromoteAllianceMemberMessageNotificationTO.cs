using System;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace snake.game.model {
  /// <summary>
  /// Notification sent by the server when a player promotes another player in an alliance(ADMIN or LEADER).
  /// This notification can be sent to all the online members of the alliance or to the promoting player when another admin or leader promotes him.
  /// </summary>
  public class PromoteAllianceMemberMessageNotificationTO : pb::IMessage<PromoteAllianceMemberMessageNotificationTO>, pb::IMessage, IEquatable<PromoteAllianceMemberMessageNotificationTO>, pb::IDeepCloneable<PromoteAllianceMemberMessageNotificationTO> {
    
    /// <summary>
    /// Identifier of the player that promotes another player. Can be null in case an admin promotes another player to leader (he gets downgraded).
    /// </summary>
    public string leaderId;
    
    /// <summary>
    /// Identifier of the player that will be promoted.
    /// </summary>
    public string playerId;
    
    /// <summary>
    /// The new role of the player after promote.
    /// </summary>
    public AllianceRole newRole;

    /// <summary>
    /// Name of the player that promotes another player.
    /// </summary>
    public string leaderName;
    
    /// <summary>
    /// Name of the player who will be promoted.
    /// </summary>
    public string playerName;

    /// <summary>
    /// Fields start null and newRole starts at 0, so an empty notification writes no bytes at all.
    /// </summary>
    public PromoteAllianceMemberMessageNotificationTO() {
    }

    /// <summary>
    /// Strings are immutable and the enum is a value, so a field-by-field copy is enough for Clone
    /// to act as a deep copy.
    /// </summary>
    public PromoteAllianceMemberMessageNotificationTO(PromoteAllianceMemberMessageNotificationTO other) : this() {
      leaderId = other.leaderId;
      playerId = other.playerId;
      newRole = other.newRole;
      leaderName = other.leaderName;
      playerName = other.playerName;
    }

    public PromoteAllianceMemberMessageNotificationTO Clone() {
      return new PromoteAllianceMemberMessageNotificationTO(this);
    }

    public object CloneMessage() {
      return new PromoteAllianceMemberMessageNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as PromoteAllianceMemberMessageNotificationTO);
    }

    /// <summary>
    /// Null and empty strings count as different values here, but GetHashCode treats both the same.
    /// That is allowed, because equal instances still always get equal hashes.
    /// </summary>
    public bool Equals(PromoteAllianceMemberMessageNotificationTO other) {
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

    /// <summary>
    /// Starts at 1 and XORs in only the non-default fields, so an instance with every field at its
    /// default hashes to 1.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      // leaderId can legitimately be null when an admin promotes another player to leader, so it
      // is checked for null before use.
      if (leaderId != null && leaderId.Length != 0) hash ^= leaderId.GetHashCode();
      if (playerId != null && playerId.Length != 0) hash ^= playerId.GetHashCode();
      if (newRole != 0) hash ^= newRole.GetHashCode();
      if (leaderName != null && leaderName.Length != 0) hash ^= leaderName.GetHashCode();
      if (playerName != null && playerName.Length != 0) hash ^= playerName.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Field numbers 1 to 5 must match CalculateSize and ReadFrom, and the peer's schema.
    /// Renumbering any one of them breaks messages on the wire.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      // A null string is left off the wire, but an empty string is still written as a tag followed
      // by a zero length.
      if (leaderId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(leaderId);
      }
      if (playerId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(playerId);
      }
      // A role of 0 is never written, so the reader sees that field as missing and keeps its own
      // default.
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

    /// <summary>
    /// Field numbers below 16 fit their tag in a single byte, which is where the "1 +" comes from.
    /// For example, playerId "abc" costs 1 tag byte, 1 length byte and 3 data bytes, so 5 in total.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (leaderId != null) {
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
    /// Every field is copied as it stands, so a null or 0 in other replaces the current value
    /// instead of keeping it.
    /// </summary>
    public void MergeFrom(PromoteAllianceMemberMessageNotificationTO other) {
      if (other == null) {
        return;
      }
      leaderId = other.leaderId;
      playerId = other.playerId;
      newRole = other.newRole;
      leaderName = other.leaderName;
      playerName = other.playerName;
    }

    /// <summary>
    /// ReadTag returns 0 at the end of input, which ends the loop. A field that arrives twice keeps
    /// its last value.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Unknown field numbers are skipped rather than rejected, so newer senders can add
          // fields without breaking this reader.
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
            // The enum is cast without a range check, so a number this build does not know is
            // stored as it is.
            newRole = (global::snake.game.model.AllianceRole) input.ReadEnum();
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
