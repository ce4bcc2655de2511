/*
 * Protobuf reply to an alliance ownership transfer, holding one status field. A NoError status is
 * never written, so an empty payload reads back as NoError. CalculateSize mirrors that rule, and
 * ReadFrom fills the field from a stream, skipping unknown field numbers.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {

  public class RespTransferAllianceOwnership : pb::IMessage<RespTransferAllianceOwnership>, pb::IMessage, global::System.IEquatable<RespTransferAllianceOwnership>, pb::IDeepCloneable<RespTransferAllianceOwnership> {
    public RespTransferAllianceOwnership() {
    }

    /// <summary>
    /// The only field is a value-type enum, so copying it is enough to make the clone independent.
    /// </summary>
    public RespTransferAllianceOwnership(RespTransferAllianceOwnership other) : this() {
      status = other.status;
    }

    public RespTransferAllianceOwnership Clone() {
      return new RespTransferAllianceOwnership(this);
    }

    public EditAllianceMemberRespStatus status = global::snake.game.proto.EditAllianceMemberRespStatus.NoError;

    public object CloneMessage() {
      return Clone();
    }

    public override bool Equals(object other) {
      return Equals(other as RespTransferAllianceOwnership);
    }

    public bool Equals(RespTransferAllianceOwnership other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (status != other.status) return false;
      return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in the status only when it is not NoError, which matches what WriteTo
      // emits.
      int hash = 1;
      if (status != global::snake.game.proto.EditAllianceMemberRespStatus.NoError) hash ^= status.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (status != global::snake.game.proto.EditAllianceMemberRespStatus.NoError) {
        // Tag (1 << 3) | 0 = 8 fits in one byte, the 1 added in CalculateSize.
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) status);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (status != global::snake.game.proto.EditAllianceMemberRespStatus.NoError) {
        // Example: a status with integer value 2 gives 1 tag byte plus 1 varint byte, 2 bytes in
        // all; NoError gives 0.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) status);
      }
      return size;
    }

    public void MergeFrom(RespTransferAllianceOwnership other) {
      if (other == null) {
        return;
      }
      // The status is copied even when the other holds NoError, so merging always takes the
      // other's status.
      status = other.status;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // A tag of 0 marks the end of input; fields are matched by number only.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // The value is cast without a range check, so an integer outside the named members is
            // kept unchanged.
            status = (global::snake.game.proto.EditAllianceMemberRespStatus) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
