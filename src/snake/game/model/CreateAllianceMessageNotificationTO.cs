/*
 * Carries a single leaderId string, encoded by hand as protobuf field 1 through the
 * Google.Protobuf message interfaces, with copy, merge, equality and hashing all reduced to that
 * one string.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.model {

  public class CreateAllianceMessageNotificationTO : pb::IMessage<CreateAllianceMessageNotificationTO>
      , pb::IMessage
      , System.IEquatable<CreateAllianceMessageNotificationTO>
      , pb::IDeepCloneable<CreateAllianceMessageNotificationTO>
  {
    public string leaderId;

    public CreateAllianceMessageNotificationTO() {
    }

    public CreateAllianceMessageNotificationTO(CreateAllianceMessageNotificationTO other) : this() {
      leaderId = other.leaderId;
    }

    public CreateAllianceMessageNotificationTO Clone() {
      return new CreateAllianceMessageNotificationTO(this);
    }

    public object CloneMessage() {
      return new CreateAllianceMessageNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as CreateAllianceMessageNotificationTO);
    }

    public bool Equals(CreateAllianceMessageNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // After the null and same-reference checks, equality rests entirely on leaderId.
      if(!protobuf.Comparator.Equals<string>(leaderId, other.leaderId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // A null or empty leaderId leaves the hash at 1.
      if (leaderId != null && leaderId.Length != 0) hash ^= leaderId.GetHashCode();
      return hash;
    }

    /// <summary>
    /// An empty but non-null leaderId is still written, as a tag byte followed by a zero length.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (leaderId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(leaderId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (leaderId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(leaderId);
      }
      return size;
    }

    public void MergeFrom(CreateAllianceMessageNotificationTO other) {
      if (other == null) {
        return;
      }
      // Overwrites leaderId even when other's is null; a null other changes nothing.
      leaderId = other.leaderId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until end of input; if field 1 appears more than once the last value wins, and other
      // field numbers are skipped.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            leaderId = input.ReadString();
            break;
          }
        }
      }
    }

  }

}
