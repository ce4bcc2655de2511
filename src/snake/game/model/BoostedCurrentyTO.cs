/*
 * Holds a currency type, a boost percentage and an end time, and encodes them by hand as protobuf
 * fields 1 to 3 through the Google.Protobuf message interfaces. All three fields are value types,
 * so the copy constructor behind both Clone methods and MergeFrom are plain assignments. WriteTo
 * and CalculateSize share the same skip-on-zero conditions, so the computed size matches the bytes
 * written.
 */
using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.game.model {

  public class BoostedCurrentyTO : pb::IMessage<BoostedCurrentyTO>
      , pb::IMessage
      , System.IEquatable<BoostedCurrentyTO>
      , pb::IDeepCloneable<BoostedCurrentyTO>
  {
    public snake.gameconfig.CurrencyType currencyType;
    public int boostedPercentage;
    public long endTimeMS;

    public BoostedCurrentyTO() {
    }

    public BoostedCurrentyTO(BoostedCurrentyTO other) : this() {
      currencyType = other.currencyType;
      boostedPercentage = other.boostedPercentage;
      endTimeMS = other.endTimeMS;
    }

    public BoostedCurrentyTO Clone() {
      return new BoostedCurrentyTO(this);
    }

    public object CloneMessage() {
      return new BoostedCurrentyTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as BoostedCurrentyTO);
    }

    /// <summary>
    /// Null is unequal and the same reference is equal; otherwise all three fields must match.
    /// </summary>
    public bool Equals(BoostedCurrentyTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (currencyType != other.currencyType) return false;
      if (boostedPercentage != other.boostedPercentage) return false;
      if (endTimeMS != other.endTimeMS) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (currencyType != 0) hash ^= currencyType.GetHashCode();
      if (boostedPercentage != 0) hash ^= boostedPercentage.GetHashCode();
      if (endTimeMS != 0L) hash ^= endTimeMS.GetHashCode();
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // A currencyType whose numeric value is 0 is omitted, as are a zero percentage and a zero
      // time, so decoding restores them as defaults.
      if (currencyType != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) currencyType);
      }
      if (boostedPercentage != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(boostedPercentage);
      }
      if (endTimeMS != 0L) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt64(endTimeMS);
      }
    }

    /// <summary>
    /// Example: boostedPercentage 50 costs 1 tag byte plus a 1-byte varint, so 2 bytes; a negative
    /// percentage takes a ten-byte varint, so 11.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (currencyType != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) currencyType);
      }
      if (boostedPercentage != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(boostedPercentage);
      }
      if (endTimeMS != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(endTimeMS);
      }
      return size;
    }

    /// <summary>
    /// Copies every field unconditionally, so zeros in other overwrite set values here; a null
    /// other changes nothing.
    /// </summary>
    public void MergeFrom(BoostedCurrentyTO other) {
      if (other == null) {
        return;
      }
      currencyType = other.currencyType;
      boostedPercentage = other.boostedPercentage;
      endTimeMS = other.endTimeMS;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            // The cast keeps any number read, even one with no named member of CurrencyType.
            currencyType = (snake.gameconfig.CurrencyType) input.ReadEnum();
            break;
          }
          case 2: {
            boostedPercentage = input.ReadInt32();
            break;
          }
          case 3: {
            endTimeMS = input.ReadInt64();
            break;
          }
        }
      }
    }

  }

}
