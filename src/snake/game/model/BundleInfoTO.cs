/*
 * Describes a bundle by iapId, gachaId, a state and an availability deadline, and encodes it by
 * hand as protobuf fields 1 to 4 through the Google.Protobuf message interfaces. WriteTo and
 * CalculateSize apply the same presence rules, and cloning, merging and equality treat all four
 * fields alike. IsAvailable combines the state and deadline with a clock supplied by the caller.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.model {

  public class BundleInfoTO : pb::IMessage<BundleInfoTO>
      , pb::IMessage
      , System.IEquatable<BundleInfoTO>
      , pb::IDeepCloneable<BundleInfoTO> {
    public string iapId;
    public BundleState state;
    public long availableUntilTime;
    public string gachaId;

    public BundleInfoTO() {
    }

    public BundleInfoTO(BundleInfoTO other) : this() {
      iapId = other.iapId;
      state = other.state;
      availableUntilTime = other.availableUntilTime;
      gachaId = other.gachaId;
    }

    public BundleInfoTO Clone() {
      return new BundleInfoTO(this);
    }

    public object CloneMessage() {
      return new BundleInfoTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BundleInfoTO);
    }

    /// <summary>
    /// Null is unequal and the same reference is equal; otherwise every field must match, ids
    /// through Comparator.
    /// </summary>
    public bool Equals(BundleInfoTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if(!protobuf.Comparator.Equals<string>(iapId, other.iapId)) return false;
      if (state != other.state) return false;
      if (availableUntilTime != other.availableUntilTime) return false;
      if(!protobuf.Comparator.Equals<string>(gachaId, other.gachaId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (iapId != null && iapId.Length != 0) hash ^= iapId.GetHashCode();
      if (state != 0) hash ^= state.GetHashCode();
      if (availableUntilTime != 0L) hash ^= availableUntilTime.GetHashCode();
      if (gachaId != null && gachaId.Length != 0) hash ^= gachaId.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Strings go on the wire whenever non-null, even when empty; state and availableUntilTime are
    /// omitted at 0.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (iapId != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(iapId);
      }
      if (state != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) state);
      }
      if (availableUntilTime != 0L) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt64(availableUntilTime);
      }
      if (gachaId != null) {
        output.WriteTag(4, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(gachaId);
      }
    }

    /// <summary>
    /// Example: an iapId of 10 ASCII characters costs 1 tag byte, 1 length byte and 10 bytes of
    /// text, so 12.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (iapId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(iapId);
      }
      if (state != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) state);
      }
      if (availableUntilTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(availableUntilTime);
      }
      if (gachaId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(gachaId);
      }
      return size;
    }

    /// <summary>
    /// Copies every field unconditionally, so a null id or zero deadline in other overwrites the
    /// value here; a null other changes nothing.
    /// </summary>
    public void MergeFrom(BundleInfoTO other) {
      if (other == null) {
        return;
      }
      iapId = other.iapId;
      state = other.state;
      availableUntilTime = other.availableUntilTime;
      gachaId = other.gachaId;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            iapId = input.ReadString();
            break;
          }
          case 2: {
            // The cast keeps any number read, even one with no named member of BundleState.
            state = (BundleState) input.ReadEnum();
            break;
          }
          case 3: {
            availableUntilTime = input.ReadInt64();
            break;
          }
          case 4: {
            gachaId = input.ReadString();
            break;
          }
        }
      }
    }

    /// <summary>
    /// Both conditions must hold, and the deadline is exclusive. Example: availableUntilTime 5000
    /// against a clock reading 4999 gives true, but a reading of 5000 gives false. A bundle in any
    /// other state is never available, whatever its deadline.
    /// </summary>
    public bool IsAvailable(common.ClockTime serverTime) {
      return state == BundleState.Available && availableUntilTime > serverTime.GetCurrentTimeLongMs();
    }
  }
}
