/*
 * Pairs a spell id string with a use count as a two-field protobuf message, with the string as
 * field 1 and the int as field 2. The write, size, read, merge, equality and copy methods all
 * cover just these two fields.
 */
using System;
using Google.Protobuf;

namespace snake.model {
  public class SpellUsageTO : IMessage<SpellUsageTO>, IEquatable<SpellUsageTO>, IDeepCloneable<SpellUsageTO> {
    public string spellId;
    public int spellCount;

    public SpellUsageTO() {
    }

    public SpellUsageTO(SpellUsageTO other) {
      spellId = other.spellId;
      spellCount = other.spellCount;
    }

    public SpellUsageTO Clone() {
      return new SpellUsageTO(this);
    }

    public object CloneMessage() {
      return new SpellUsageTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as SpellUsageTO);
    }
    public bool Equals(SpellUsageTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(spellId, other.spellId)) return false;
      if (spellCount != other.spellCount) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // An empty id and a null id both leave the hash unchanged, in the same way a zero count
      // does.
      if (spellId != null && spellId.Length != 0) {
        hash ^= spellId.GetHashCode();
      }
      if (spellCount != 0) {
        hash ^= spellCount.GetHashCode();
      }
      return hash;
    }

    /// <summary>
    /// Tag 10 is field 1 length-delimited and tag 16 is field 2 varint. The string is written
    /// whenever it is not null, so an empty id still costs two bytes: the tag plus a zero length.
    /// </summary>
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (spellId != null) {
        output.WriteRawTag(10);
        output.WriteString(spellId);
      }
      if (spellCount != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(spellCount);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (spellId != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(spellId);
      }
      if (spellCount != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(spellCount);
      }
      return size;
    }

    /// <summary>
    /// Both fields are replaced outright, including with null or zero from other.
    /// </summary>
    public void MergeFrom(SpellUsageTO other) {
      if (other == null) {
        return;
      }
      spellId = other.spellId;
      spellCount = other.spellCount;
    }

    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            spellId = input.ReadString();
            break;
          }
          case 2: {
            spellCount = input.ReadInt32();
            break;
          }
        }
      }
    }
  }
}
