/*
 * Protobuf reply to an alliance update, holding an optional alliance and a status. Here Success is
 * the default that is left off the wire, so a missing status field reads back as Success. WriteTo,
 * CalculateSize and GetHashCode all skip a null alliance and a Success status. ReadFrom and
 * MergeFrom merge alliance data into an existing object rather than replacing it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.proto {
  
  public class RespUpdateAlliance : pb::IMessage<RespUpdateAlliance>, pb::IMessage, global::System.IEquatable<RespUpdateAlliance>, pb::IDeepCloneable<RespUpdateAlliance> {
    public RespUpdateAlliance() {
    }

    /// <summary>
    /// The alliance goes through protobuf.Cloner.Clone; a null alliance stays null without calling
    /// it.
    /// </summary>
    public RespUpdateAlliance(RespUpdateAlliance other) : this() {
      if (other.alliance != null) {
        alliance = protobuf.Cloner.Clone<snake.game.model.AllianceTO>(other.alliance);
      } else {
        alliance = null;
      }
      status = other.status;
    }

    public RespUpdateAlliance Clone() {
      return new RespUpdateAlliance(this);
    }

    public snake.game.model.AllianceTO alliance;

    /// <summary>
    /// Success is both the initial value and the value omitted when writing, so the two must stay
    /// the same.
    /// </summary>
    public UpdateAllianceStatus status = global::snake.game.proto.UpdateAllianceStatus.Success;

    public object CloneMessage() {
      return Clone();
    }

    public override bool Equals(object other) {
      return Equals(other as RespUpdateAlliance);
    }

    public bool Equals(RespUpdateAlliance other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals<snake.game.model.AllianceTO>(alliance, other.alliance)) return false;
      if (status != other.status) return false;
      return true;
    }

    public override int GetHashCode() {
      // Like WriteTo, this leaves out a null alliance and a Success status; starting from 1 keeps
      // an empty message's hash at 1.
      int hash = 1;
      if (alliance != null) hash ^= alliance.GetHashCode();
      if (status != global::snake.game.proto.UpdateAllianceStatus.Success) hash ^= status.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      if (alliance != null) {
        // Tag (1 << 3) | 2 = 10, one byte; ComputeMessageSize in CalculateSize covers the length
        // prefix and the body.
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(alliance);
      }
      if (status != global::snake.game.proto.UpdateAllianceStatus.Success) {
        // Tag (2 << 3) | 0 = 16, one byte.
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) status);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (alliance != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(alliance);
      }
      if (status != global::snake.game.proto.UpdateAllianceStatus.Success) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) status);
      }
      return size;
    }

    public void MergeFrom(RespUpdateAlliance other) {
      if (other == null) {
        return;
      }
      // An incoming alliance is merged into the existing one, created first if null, so the
      // existing object is kept and updated.
      if (other.alliance != null) {
        if (alliance == null) {
          alliance = new snake.game.model.AllianceTO();
        }
        alliance.MergeFrom(other.alliance);
      }
      // The status is always overwritten, even by a Success value from the other message.
      status = other.status;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // The loop runs until ReadTag returns 0 at the end of input; unknown field numbers are
      // skipped.
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // Repeated occurrences of field 1 are read into the same alliance object and merge
            // together.
            if (alliance == null) {
              alliance = new snake.game.model.AllianceTO();
            }
            input.ReadMessage(alliance);
            break;
          }
          case 2: {
            // The integer is cast with no range check, so values outside the named members are
            // kept.
            status = (global::snake.game.proto.UpdateAllianceStatus) input.ReadEnum();
            break;
          }
        }
      }
    }

  }

}

#endregion Designer generated code
