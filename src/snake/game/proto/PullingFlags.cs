/*
 * Holds four boolean pull switches and an optional battle chat room id, sent as protobuf fields 1,
 * 2, 3, 10 and 11. Booleans are written only when true, and the string whenever it is not null.
 * Every method handles the five fields in the same order. MergeFrom copies all five outright, so
 * false values in the source clear true values here.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {
  #region Messages
  public class PullingFlags : pb::IMessage<PullingFlags> {
    /// <summary>
    /// False is the wire default, so a flag that was not written reads back as false.
    /// </summary>
    public bool pullPlayerNotification = false;
    public bool pullAllianceNotification = false;
    public bool pullAllianceChat = false;
    public bool pullGlobalChat = false;
    /// <summary>
    /// Null means absent; an empty string is still sent.
    /// </summary>
    public string battleChatRoomId;

    public PullingFlags() {
    }

    public PullingFlags(PullingFlags other): this() {
      pullPlayerNotification = other.pullPlayerNotification;
      pullAllianceNotification = other.pullAllianceNotification;
      pullAllianceChat = other.pullAllianceChat;
      pullGlobalChat = other.pullGlobalChat;
      battleChatRoomId = other.battleChatRoomId;
    }

    public PullingFlags Clone() {
      return new PullingFlags(this);
    }

    public object CloneMessage() {
      return new PullingFlags(this);
    }

    public override bool Equals(object other) {
      return Equals(other as PullingFlags);
    }

    public bool Equals(PullingFlags other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (pullPlayerNotification != other.pullPlayerNotification) return false;
      if (pullAllianceNotification != other.pullAllianceNotification) return false;
      if (pullAllianceChat != other.pullAllianceChat) return false;
      if (pullGlobalChat != other.pullGlobalChat) return false;
      if (!global::protobuf.Comparator.Equals(battleChatRoomId, other.battleChatRoomId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Testing against false mirrors WriteTo, so only set flags feed into the hash.
      if (pullPlayerNotification != false) hash ^= pullPlayerNotification.GetHashCode();
      if (pullAllianceNotification != false) hash ^= pullAllianceNotification.GetHashCode();
      if (pullAllianceChat != false) hash ^= pullAllianceChat.GetHashCode();
      if (pullGlobalChat != false) hash ^= pullGlobalChat.GetHashCode();
      if (battleChatRoomId != null && battleChatRoomId.Length != 0) hash ^= battleChatRoomId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (pullPlayerNotification != false) {
        // A true flag takes a tag byte and a one-byte varint, 2 bytes in all.
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteBool(pullPlayerNotification);
      }
      if (pullAllianceNotification != false) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteBool(pullAllianceNotification);
      }
      if (pullAllianceChat != false) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteBool(pullAllianceChat);
      }
      if (pullGlobalChat != false) {
        // Field 10 still fits in a one-byte tag, (10 << 3) | 0 = 80, as do all field numbers up to
        // 15.
        output.WriteTag(10, pb::WireFormat.WireType.Varint);
        output.WriteBool(pullGlobalChat);
      }
      if (battleChatRoomId != null) {
        // The tag byte is (11 << 3) | 2 = 90, followed by the length prefix and the string bytes.
        output.WriteTag(11, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(battleChatRoomId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (pullPlayerNotification != false) {
        // ComputeBoolSize is 1, so each true flag adds 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeBoolSize(pullPlayerNotification);
      }
      if (pullAllianceNotification != false) {
        size += 1 + pb::CodedOutputStream.ComputeBoolSize(pullAllianceNotification);
      }
      if (pullAllianceChat != false) {
        size += 1 + pb::CodedOutputStream.ComputeBoolSize(pullAllianceChat);
      }
      if (pullGlobalChat != false) {
        size += 1 + pb::CodedOutputStream.ComputeBoolSize(pullGlobalChat);
      }
      if (battleChatRoomId != null) {
        // Example: all four flags true and a room id of "ab" total 4 × 2 + (1 + 1 + 2) = 12 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(battleChatRoomId);
      }
      return size;
    }

    public void MergeFrom(PullingFlags other) {
      if (other == null) {
        return;
      }
      pullPlayerNotification = other.pullPlayerNotification;
      pullAllianceNotification = other.pullAllianceNotification;
      pullAllianceChat = other.pullAllianceChat;
      pullGlobalChat = other.pullGlobalChat;
      // Overwrites even with null, which clears the room id.
      battleChatRoomId = other.battleChatRoomId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Field numbers 4 to 9 have no case here and land in this branch, where they are
          // skipped.
          default:
            input.SkipLastField();
            break;
          case 1: {
            pullPlayerNotification = input.ReadBool();
            break;
          }
          case 2: {
            pullAllianceNotification = input.ReadBool();
            break;
          }
          case 3: {
            pullAllianceChat = input.ReadBool();
            break;
          }
          case 10: {
            pullGlobalChat = input.ReadBool();
            break;
          }
          case 11: {
            battleChatRoomId = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
