/*
 * Carries one optional notification id string as protobuf field 1, with null meaning absent.
 * WriteTo and CalculateSize use the same null test, so the size reported matches the bytes
 * written. ReadFrom sets the string from field 1 and skips any other field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {
  #region Messages
  public class ReqAcceptRequestJoinPrivateAlliance : pb::IMessage<ReqAcceptRequestJoinPrivateAlliance> {
    public string notificationId;

    public ReqAcceptRequestJoinPrivateAlliance() {
    }

    public ReqAcceptRequestJoinPrivateAlliance(ReqAcceptRequestJoinPrivateAlliance other): this() {
      // The string reference is shared; strings are immutable, so this is enough for a copy.
      notificationId = other.notificationId;
    }

    public ReqAcceptRequestJoinPrivateAlliance Clone() {
      return new ReqAcceptRequestJoinPrivateAlliance(this);
    }

    public object CloneMessage() {
      return new ReqAcceptRequestJoinPrivateAlliance(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqAcceptRequestJoinPrivateAlliance);
    }

    public bool Equals(ReqAcceptRequestJoinPrivateAlliance other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Comparator decides how null and empty compare, while the hash below treats them alike.
      if (!global::protobuf.Comparator.Equals(notificationId, other.notificationId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (notificationId != null && notificationId.Length != 0) hash ^= notificationId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // The id is written whenever it is not null, so an empty id still goes out as tag 10
      // followed by a zero length byte.
      if (notificationId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(notificationId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (notificationId != null) {
        // An id of 24 ASCII characters gives 1 + 1 + 24 = 26 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(notificationId);
      }
      return size;
    }

    public void MergeFrom(ReqAcceptRequestJoinPrivateAlliance other) {
      if (other == null) {
        return;
      }
      // Copies the id even when it is null, which clears this one.
      notificationId = other.notificationId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // If field 1 appears twice, the second value wins.
            notificationId = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
