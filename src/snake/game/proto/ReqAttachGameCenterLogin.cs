/*
 * Carries one optional Game Center id string as protobuf field 1, with null meaning absent. The
 * write and size methods use the same null test. ReadFrom keeps the last field 1 value and skips
 * any other field.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {
  #region Messages
  public class ReqAttachGameCenterLogin : pb::IMessage<ReqAttachGameCenterLogin> {
    public string gameCenterId;

    public ReqAttachGameCenterLogin() {
    }

    public ReqAttachGameCenterLogin(ReqAttachGameCenterLogin other): this() {
      // Sharing the immutable string is enough for a copy.
      gameCenterId = other.gameCenterId;
    }

    public ReqAttachGameCenterLogin Clone() {
      return new ReqAttachGameCenterLogin(this);
    }

    public object CloneMessage() {
      return new ReqAttachGameCenterLogin(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqAttachGameCenterLogin);
    }

    public bool Equals(ReqAttachGameCenterLogin other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!global::protobuf.Comparator.Equals(gameCenterId, other.gameCenterId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // A null or empty id leaves the hash at 1.
      if (gameCenterId != null && gameCenterId.Length != 0) hash ^= gameCenterId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (gameCenterId != null) {
        // The tag byte is (1 << 3) | 2 = 10, followed by the length prefix and the bytes of the
        // id.
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(gameCenterId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (gameCenterId != null) {
        // A 12-character ASCII id gives 1 + 1 + 12 = 14 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(gameCenterId);
      }
      return size;
    }

    public void MergeFrom(ReqAttachGameCenterLogin other) {
      if (other == null) {
        return;
      }
      // Copies the id as it is, so a null in the other message clears it here.
      gameCenterId = other.gameCenterId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // A later field 1 overwrites an earlier one.
            gameCenterId = input.ReadString();
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
