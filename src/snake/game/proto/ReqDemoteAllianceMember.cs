/*
 * Sends one member id as field 1 of a protobuf message. It is the only field written, sized,
 * compared, hashed, merged and read.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
namespace snake.game.proto {

  public class ReqDemoteAllianceMember : pb::IMessage<ReqDemoteAllianceMember> {
    


    /// <summary>
    /// Null means absent and is not written. An empty string is still sent as a tag and a zero
    /// length prefix, two bytes in all, though null and empty hash alike.
    /// </summary>
    public string memberId;

    public ReqDemoteAllianceMember() {
    }

    public ReqDemoteAllianceMember(ReqDemoteAllianceMember other) : this() {
      memberId = other.memberId;
    }

    public ReqDemoteAllianceMember Clone() {
      return new ReqDemoteAllianceMember(this);
    }

    public object CloneMessage() {
      return new ReqDemoteAllianceMember(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ReqDemoteAllianceMember);
    }

    public bool Equals(global::snake.game.proto.ReqDemoteAllianceMember other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(memberId, other.memberId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (memberId != null && memberId.Length != 0) hash ^= memberId.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (memberId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(memberId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (memberId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(memberId);
      }
      return size;
    }

    /// <summary>
    /// A null other is ignored; otherwise memberId is replaced, even when other.memberId is null.
    /// </summary>
    public void MergeFrom(global::snake.game.proto.ReqDemoteAllianceMember other) {
      if (other == null) {
        return;
      }
      memberId = other.memberId;
    }

    /// <summary>
    /// Reads until ReadTag returns 0. If field 1 appears twice the last value wins, and any other
    /// field number is skipped.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            memberId = input.ReadString();
            break;
          }
        }
      }
    }
  }
}

#pragma warning restore 1591, 0612, 3021
