/*
 * Carries one chat message, made up of sender, room, send time, read flag and text, and encodes it
 * by hand as protobuf fields 1 to 5 through the Google.Protobuf message interfaces. WriteTo and
 * CalculateSize test the same conditions in the same field order, and ReadFrom maps each field
 * number back to its field. GetId derives a key for the message from its sender and send time.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.model {

  public class ChatMessageTO : pb::IMessage<ChatMessageTO>
      , pb::IMessage
      , System.IEquatable<ChatMessageTO>
      , pb::IDeepCloneable<ChatMessageTO>
  {
    public string senderId;
    public string roomId;
    public long timeOfSending;
    public bool isRead;
    public string text;

    public ChatMessageTO() {
    }

    public ChatMessageTO(ChatMessageTO other) : this() {
      senderId = other.senderId;
      roomId = other.roomId;
      timeOfSending = other.timeOfSending;
      isRead = other.isRead;
      text = other.text;
    }

    public ChatMessageTO Clone() {
      return new ChatMessageTO(this);
    }

    public object CloneMessage() {
      return new ChatMessageTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ChatMessageTO);
    }

    /// <summary>
    /// Null is unequal and the same reference is equal; otherwise every field must match, and the
    /// check stops at the first difference.
    /// </summary>
    public bool Equals(ChatMessageTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals<string>(senderId, other.senderId)) return false;
      if(!protobuf.Comparator.Equals<string>(roomId, other.roomId)) return false;
      if (timeOfSending != other.timeOfSending) return false;
      if (isRead != other.isRead) return false;
      if(!protobuf.Comparator.Equals<string>(text, other.text)) return false;
      return true;
    }

    /// <summary>
    /// Empty strings, a zero time and false are skipped, so they leave the hash as an unset field
    /// would.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (senderId != null && senderId.Length != 0) hash ^= senderId.GetHashCode();
      if (roomId != null && roomId.Length != 0) hash ^= roomId.GetHashCode();
      if (timeOfSending != 0L) hash ^= timeOfSending.GetHashCode();
      if (isRead != false) hash ^= isRead.GetHashCode();
      if (text != null && text.Length != 0) hash ^= text.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Strings are written whenever non-null, so an empty text still produces a tag and a zero
    /// length byte.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (senderId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(senderId);
      }
      if (roomId != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(roomId);
      }
      if (timeOfSending != 0L) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt64(timeOfSending);
      }
      if (isRead != false) {
        output.WriteTag(4, pb::WireFormat.WireType.Varint);
        output.WriteBool(isRead);
      }
      if (text != null) {
        output.WriteTag(5, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(text);
      }
    }
    
    /// <summary>
    /// Example: isRead true costs 1 tag byte plus 1 byte for the bool, so 2; a 5-character ASCII
    /// text costs 1 + 1 + 5 = 7.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (senderId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(senderId);
      }
      if (roomId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(roomId);
      }
      if (timeOfSending != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(timeOfSending);
      }
      if (isRead != false) {
        size += 1 + pb::CodedOutputStream.ComputeBoolSize(isRead);
      }
      if (text != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(text);
      }
      return size;
    }

    /// <summary>
    /// Copies every field unconditionally, so null or zero values in other overwrite set ones here;
    /// a null other changes nothing.
    /// </summary>
    public void MergeFrom(ChatMessageTO other) {
      if (other == null) {
        return;
      }
      senderId = other.senderId;
      roomId = other.roomId;
      timeOfSending = other.timeOfSending;
      isRead = other.isRead;
      text = other.text;
    }

    /// <summary>
    /// Reads until ReadTag returns 0 at end of input; unknown field numbers are skipped, and a
    /// field seen twice keeps its last value.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            senderId = input.ReadString();
            break;
          }
          case 2: {
            roomId = input.ReadString();
            break;
          }
          case 3: {
            timeOfSending = input.ReadInt64();
            break;
          }
          case 4: {
            isRead = input.ReadBool();
            break;
          }
          case 5: {
            text = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Concatenates senderId with the decimal form of timeOfSending and no separator. Example:
    /// senderId "p7" and timeOfSending 1500 give "p71500". A null senderId contributes nothing, so
    /// the id is just the number.
    /// </summary>
    public string GetId() {
      return senderId + timeOfSending.ToString();
    }

  }

}
