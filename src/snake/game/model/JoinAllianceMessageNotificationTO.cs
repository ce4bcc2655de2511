/*
 * Announces that a player joined an alliance, carrying the player's id and name as fields 1 and 3
 * and a nested AllianceTO as field 2. The two strings are copied or overwritten outright, but the
 * alliance is handled as a message. The copy constructor clones it, MergeFrom merges it through
 * AllianceTO.MergeFrom, and ReadFrom reads into an existing instance. WriteTo and CalculateSize
 * both skip null fields, so their byte counts agree.
 */
using System;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.game.model {
  public class JoinAllianceMessageNotificationTO : pb::IMessage<JoinAllianceMessageNotificationTO>, pb::IMessage, IEquatable<JoinAllianceMessageNotificationTO>, pb::IDeepCloneable<JoinAllianceMessageNotificationTO> {
    public string playerId;

    public AllianceTO alliance;

    public string playerName;

    public JoinAllianceMessageNotificationTO() {
    }

    public JoinAllianceMessageNotificationTO(JoinAllianceMessageNotificationTO other) : this() {
      playerId = other.playerId;
      // A null alliance in the source stays null; otherwise it is passed through
      // protobuf.Cloner.Clone rather than assigned directly.
      if (other.alliance != null) {
        alliance = protobuf.Cloner.Clone(other.alliance);
      } else {
        alliance = null;
      }
      playerName = other.playerName;
    }

    public JoinAllianceMessageNotificationTO Clone() {
      return new JoinAllianceMessageNotificationTO(this);
    }

    public object CloneMessage() {
      return new JoinAllianceMessageNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as JoinAllianceMessageNotificationTO);
    }

    public bool Equals(JoinAllianceMessageNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(playerId, other.playerId)) return false;
      if (!protobuf.Comparator.Equals(alliance, other.alliance)) return false;
      if (!protobuf.Comparator.Equals(playerName, other.playerName)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (playerId != null && playerId.Length != 0) hash ^= playerId.GetHashCode();
      // The alliance contributes its own GetHashCode, so the result depends on how AllianceTO
      // hashes.
      if (alliance != null) hash ^= alliance.GetHashCode();
      if (playerName != null && playerName.Length != 0) hash ^= playerName.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (playerId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(playerId);
      }
      // WriteMessage emits the nested message behind a length prefix, which is why the tag uses
      // the length-delimited wire type.
      if (alliance != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(alliance);
      }
      if (playerName != null) {
        output.WriteTag(3, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(playerName);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (playerId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(playerId);
      }
      if (alliance != null) {
        // ComputeMessageSize covers the alliance's length prefix and body; the 1 is the tag byte.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(alliance);
      }
      if (playerName != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(playerName);
      }
      return size;
    }

    public void MergeFrom(JoinAllianceMessageNotificationTO other) {
      if (other == null) {
        return;
      }
      playerId = other.playerId;
      // A null alliance in other leaves this one untouched. The two strings, by contrast, are
      // overwritten even with null.
      if (other.alliance != null) {
        if (alliance == null) {
          alliance = new AllianceTO();
        }
        alliance.MergeFrom(other.alliance);
      }
      playerName = other.playerName;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;

          case 1: {
            playerId = input.ReadString();
            break;
          }

          case 2: {
            // An existing alliance is reused, so a second field 2 in the input is read into the
            // same object, and so is an alliance set before ReadFrom.
            if (alliance == null) {
              alliance = new AllianceTO();
            }
            input.ReadMessage(alliance);
            break;
          }

          case 3: {
            playerName = input.ReadString();
            break;
          }

        }
      }
    }

  }
}
